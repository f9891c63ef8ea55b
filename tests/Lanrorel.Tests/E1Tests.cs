using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrorel.ContractsWCF;
using Xunit;

namespace Lanrorel.Tests
{
    // The client's E1 window (frmE1) against the service and the board stand-in as an E1 board ("MCE1").
    // Needs a display (Xvfb).
    public class E1Fixture : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the board and service exist
        /// before the window thread reads their ports.
        /// </summary>
        public readonly BoardStub Board = new BoardStub("E1");
        internal readonly ServiceTests.Service Service = new ServiceTests.Service();
        public frmE1 Form;

        public E1Fixture()
        {
            // The window connects the board at IP (App.config) itself, as on its first start: the service does not hold it yet.
            var ready = new ManualResetEvent(false);
            // The window gets its own message loop on its own thread. Its private connection
            // fields are set by reflection before Application.Run starts it.
            new Thread(() =>
            {
                Form = new frmE1();
                Set("_ipToConnect", "127.0.0.1");
                Set("_portToConnect", Board.Port);
                Set("_portToService", Service._portToConnect);
                Form.Shown += (s, e) => ready.Set();
                Application.Run(Form);
            }) { IsBackground = true }.Start();
            // The result of the wait is not checked; if Shown never fires within 30 s, the first
            // Invoke in a test fails instead.
            ready.WaitOne(30000);
        }

        void Set(string field, object value) { typeof(frmE1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value); }

        public void Dispose()
        {
            Form.Invoke((MethodInvoker)Form.Close);
            Service.Stop();
            Board.Dispose();
        }
    }

    // Runs alone, after the others: its window, service and board would slow their connects.
    [CollectionDefinition("E1", DisableParallelization = true)]
    public class E1Collection { }

    [Collection("E1")]
    public class E1Tests : IClassFixture<E1Fixture>
    {
        readonly E1Fixture e1;
        public E1Tests(E1Fixture e1) { this.e1 = e1; }

        /// <summary>
        /// Reads a field of the window by name, public or not; designer controls are such fields.
        /// </summary>
        T C<T>(string name) { return (T)typeof(frmE1).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(e1.Form); }
        /// <summary>
        /// Invoke runs the delegate on the window's thread and returns only when the delegate has
        /// finished, including any modal dialog it opened.
        /// </summary>
        T Ui<T>(Func<T> read) { return (T)e1.Form.Invoke(read); }
        void Ui(Action act) { e1.Form.Invoke(act); }
        string Text(string name) { return Ui(() => C<Control>(name).Text); }
        void Click(string name) { Ui(() => C<Button>(name).PerformClick()); }
        void Tab(string name) { Ui(() => C<TabControl>("tabControl").SelectedTab = C<TabPage>(name)); }
        int Frames(string start) { return e1.Board.Output.ToArray().Count(l => l.StartsWith(start)); }

        static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < deadline) Thread.Sleep(200);
            return condition();
        }

        /// <summary>
        /// Lists every descendant control, depth first, with each parent before its children.
        /// </summary>
        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

        // Answers the next dialog the form opens (file dialogs: file name, then Open/Save).
        void Answer(Action<Form> fill)
        {
            new Thread(() =>
            {
                Form d = null;
                while (d == null) { Thread.Sleep(100); d = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(o => o != e1.Form && o.Visible)); }
                Ui(() => fill(d));
            }) { IsBackground = true }.Start();
        }

        static Action<Form> FileName(string path)
        {
            return d =>
            {
                // The file-name box is the first control whose exact type is ComboBox with the
                // DropDown style; types derived from ComboBox are skipped.
                All(d).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(d).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        [Fact]
        public void SendsTheConfigurationAndLoadsItBackAfterRefusingAShortNumber()
        {
            Tab("tabConfig");
            Ui(() =>
            {
                C<TextBox>("txtDDD").Text = "11"; C<TextBox>("txtRamalPadrao").Text = "200"; C<TextBox>("txtBaseRamal").Text = "300";
                C<TextBox>("txtNumLocais").Text = "8"; C<TextBox>("txtNumDDD").Text = "2";
                C<CheckBox>("chHabilitaCRC").Checked = C<CheckBox>("cbDisableCallListening").Checked = true;
                C<ListBox>("lstArea9Dig").Items.Add("21");
                C<TrackBar>("trLevelTXE1").Value = 5; C<TrackBar>("trLevelGainRX").Value = 3;
                C<ComboBox>("cbSignatureType").SelectedIndex = 2;
                C<TextBox>("txtExterno").Text = "123";
            });
            int sent = Frames("<- PCO C5"), updates = Frames("<- PCO 42");
            // The click and the read run in one Invoke, so the message is the one set by this
            // refused send.
            Assert.Equal("Verifique o conteudo dos campos de texto", Ui(() => { C<Button>("btEnviar").PerformClick(); return C<ToolStripStatusLabel>("mensagemTexto").Text; }));

            Ui(() => C<TextBox>("txtExterno").Text = "12345678");
            Click("btEnviar");
            Assert.True(WaitFor(() => Frames("<- PCO 42") > updates));
            // Exactly one more C5 frame than before means the refused send wrote none and the
            // accepted send wrote one.
            Assert.Equal(sent + 1, Frames("<- PCO C5"));

            Ui(() =>
            {
                // Every field is cleared, so values seen after loading can only have come from the
                // board.
                foreach (var t in new[] { "txtDDD", "txtExterno", "txtRamalPadrao", "txtBaseRamal", "txtNumLocais", "txtNumDDD" }) C<TextBox>(t).Text = "";
                C<CheckBox>("chHabilitaCRC").Checked = C<CheckBox>("cbDisableCallListening").Checked = false;
                C<ListBox>("lstArea9Dig").Items.Clear();
                C<TrackBar>("trLevelTXE1").Value = C<TrackBar>("trLevelGainRX").Value = 0;
                C<ComboBox>("cbSignatureType").SelectedIndex = 0;
            });
            Click("btCarregar");
            // The TX/RX levels come in a reply of their own, after the others.
            Assert.True(WaitFor(() => Text("txtExterno") == "12345678" && Text("txtNumDDD") == "2" && Ui(() => C<CheckBox>("cbDisableCallListening").Checked && C<TrackBar>("trLevelTXE1").Value == 5)));
            Assert.Equal(new[] { "11", "200", "300", "8" }, new[] { Text("txtDDD"), Text("txtRamalPadrao"), Text("txtBaseRamal"), Text("txtNumLocais") });
            Assert.True(Ui(() => C<CheckBox>("chHabilitaCRC").Checked && C<ListBox>("lstArea9Dig").Items.Contains("21")));
            Assert.Equal(new[] { 5, 3, 2 }, Ui(() => new[] { C<TrackBar>("trLevelTXE1").Value, C<TrackBar>("trLevelGainRX").Value, C<ComboBox>("cbSignatureType").SelectedIndex }));
        }

        [Fact]
        public void EditsTheAreaCodeListByCodeAndByInterval()
        {
            Tab("tabConfig");
            Func<string> list = () => Ui(() => string.Join(",", C<ListBox>("lstArea9Dig").Items.Cast<string>()));
            Ui(() =>
            {
                C<ListBox>("lstArea9Dig").Items.Clear();
                C<TextBox>("txtOP").Text = "11"; C<Button>("btAdd").PerformClick();
                C<TextBox>("txtOP").Text = "10"; C<Button>("btAdd").PerformClick();
            });
            Assert.Equal("11", list());
            // A second code that is refused leaves the list at "11" and keeps "10" in the text
            // box.
            Assert.Equal("10", Text("txtOP"));

            // Answers the interval dialog with the first and last codes, then confirms it.
            Action<string, string> interval = (from, to) => Answer(d =>
            {
                d.Controls.Find("txtInicio", true)[0].Text = from;
                d.Controls.Find("txtFim", true)[0].Text = to;
                ((Button)d.Controls.Find("btOK", true)[0]).PerformClick();
            });
            interval("19", "24");
            Click("btIncludeInterval");
            // Including 19 to 24 adds every code in the range except 20.
            Assert.Equal("11,19,21,22,23,24", list());
            interval("22", "23");
            Click("btExludeInterval");
            // Excluding 22 to 23 removes both ends of that range as well.
            Assert.Equal("11,19,21,24", list());

            Ui(() => C<ListBox>("lstArea9Dig").SelectedItem = "19");
            Click("btRemove");
            Assert.Equal("11,21,24", list());
            Click("btClear");
            Assert.Equal("", list());
        }

        /// <summary>
        /// Builds an Intel HEX record: a colon, then the byte count, the address high and low, the
        /// record type, the data, and a checksum byte that brings the sum of all bytes to zero. For
        /// example, Hex(1, 0) gives bytes 00 00 00 01, sum 1, checksum 0xFF, so ":00000001FF".
        /// </summary>
        static string Hex(int type, int address, params byte[] data)
        {
            var b = new List<byte> { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type };
            b.AddRange(data);
            b.Add((byte)-b.Sum(x => x));
            return ":" + BitConverter.ToString(b.ToArray()).Replace("-", "");
        }

        [Fact]
        public void WritesTheFirmwareThroughTheBootLoaderAndUsesTheFpgaAndReset()
        {
            // Appending ".pin" names a new file beside the empty one GetTempFileName creates.
            var pin = Path.GetTempFileName() + ".pin";
            // The file is an address record with data 0, four 16-byte data records at 0x8000
            // holding the values 0 to 63, one 4-byte record at 0x81FC, and the end record.
            File.WriteAllLines(pin, new[] { Hex(4, 0, 0, 0) }
                .Concat(Enumerable.Range(0, 4).Select(i => Hex(0, 0x8000 + 16 * i, Enumerable.Range(16 * i, 16).Select(x => (byte)x).ToArray())))
                .Concat(new[] { Hex(0, 0x81FC, 0x7E, 0x5F, 1, 0), Hex(1, 0) }));
            Tab("tabFirmware");
            Answer(FileName(pin));
            Click("btArquivo");
            // Choosing a file enables the boot loader button.
            Assert.True(Ui(() => C<Button>("btBootLoader").Enabled));

            Click("btBootLoader");
            Assert.True(WaitFor(() => Ui(() => C<Button>("btEnviarFirmware").Enabled)));
            // The boot loader click must enable the send button and write the 41 [00] frame.
            Assert.Contains("<- PCO 41 [00]", e1.Board.Output.ToArray());
            Click("btEnviarFirmware");
            // The upload can take a while, hence 40 s for the 41 [01] frame.
            Assert.True(WaitFor(() => Frames("<- PCO 41 [01]") > 0, 40));
            // At least one PFI C0 frame must start with exactly this byte sequence.
            Assert.Contains(e1.Board.Output.ToArray(), l => l.StartsWith("<- PFI C0 [00 00 80 00 00 30 00 01 02"));
            // After the upload the status message is cleared and the send button is disabled
            // again.
            Assert.True(WaitFor(() => Ui(() => C<ToolStripStatusLabel>("mensagemTexto").Text) == "" && !Ui(() => C<Button>("btEnviarFirmware").Enabled)));

            Click("btReset");
            Assert.True(WaitFor(() => Frames("<- PCO 40") > 0));

            Tab("tabFPGA");
            Ui(() =>
            {
                C<TextBox>("txtAddressSendFPGA").Text = "20"; C<TextBox>("txtDataToWriteFPGA").Text = "01 02 0A";
                C<TextBox>("txtReadAddressFPGA").Text = "20"; C<TextBox>("txtQtdReadFPGA").Text = "3";
                // Both clicks run in one Invoke, so the write is sent before the read. The
                // read-back text shows the address as four digits.
                C<Button>("btSendFPGA").PerformClick();
                C<Button>("btReadFPGA").PerformClick();
            });
            Assert.True(WaitFor(() => Text("txtDataReadedFromFPGA").Contains("Readed 3 bytes from 0020 - 01 02 0A")));
        }

        [Fact]
        public void ShowsStatusLogAndDiagnosticsAndSavesAndOpensItsFile()
        {
            e1.Board.Type("pct 90 0 1");
            e1.Board.Type("pct 93 2 7");
            Tab("tabStatusGSM");
            Assert.True(WaitFor(() => Text("lblGSM03") == "GSM03 -->  E1 07" && Ui(() => C<Label>("lblChannelE101").ForeColor) == System.Drawing.Color.Goldenrod));

            Click("btCarregar");
            Assert.True(WaitFor(() => Ui(() => C<ListBox>("listLog").Items.Contains("MCE1 - 1.00") && C<ListBox>("listLog").Items.Contains("BOOT - 1.00"))));

            e1.Board.Type("event Perda de sinal");
            Assert.True(WaitFor(() => Text("txtDiag").Contains("Perda de sinal")));
            var diag = Path.GetTempFileName() + ".txt";
            Answer(FileName(diag));
            // Ui waits for the click handler, including the save dialog and the write, so the file
            // can be read straight after.
            Ui(() => C<ToolStripMenuItem>("exportarDiagnósticoToolStripMenuItem").PerformClick());
            Assert.Contains("Perda de sinal", File.ReadAllText(diag));

            var mce1 = Path.GetTempFileName() + ".mce1";
            Ui(() => { C<TextBox>("txtDDD").Text = "31"; C<TrackBar>("trLevelTXE1").Value = 5; });
            Answer(FileName(mce1));
            Ui(() => C<ToolStripMenuItem>("menuSalvarComo").PerformClick());
            // These values are changed after saving, so after opening the file only the saved
            // values can bring back 31 and the level text.
            Ui(() => { C<TextBox>("txtDDD").Text = "41"; C<TrackBar>("trLevelTXE1").Value = 0; });
            Answer(FileName(mce1));
            Ui(() => C<ToolStripMenuItem>("menuAbrir").PerformClick());
            Assert.Equal("31", Text("txtDDD"));
            // The level text is not set directly; it must follow the trackbar value restored from
            // the file.
            Assert.Equal("-33dBm", Text("txtLevelE1"));
        }
    }
}
