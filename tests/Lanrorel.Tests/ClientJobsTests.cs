/*
 * Drives frmInterface the way a user would, against a real Service and a BoardStub. A nested
 * Client owns the stub board, the service connected to it and the opened form. It reaches the
 * form's private fields through reflection and runs every UI step on the form's thread. Clicks are
 * queued with BeginInvoke so that a dialog a handler opens can be answered later with Press or
 * Choose, and the test thread then waits on that same click. Board requests are checked by
 * consuming the stub's output lines in order. Firmware builds Intel HEX files for the boot-loader
 * tests, and Memory reads the board's I2C memory back through a separate WCF channel once the form
 * is closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrorel.ContractsWCF;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.ProtocolControl;
using Xunit;
using static Lanrorel.Tests.ClientTests;
using static Lanrorel.Tests.ServiceTests;

namespace Lanrorel.Tests
{
    // frmInterface's board jobs, run from its buttons, menus and dialogs against the service and the board stand-in.
    // Needs a display (Xvfb).
    [Collection("configService.xml")]
    public class ClientJobsTests
    {
        /// <summary>
        /// A folder under the temp path, created once for the class, holds the exported lists,
        /// saved configurations and generated firmware files.
        /// </summary>
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ClientJobsTests")).FullName;

        /// <summary>
        /// Owns the board stub, the service and the form for one test, and Dispose tears them down
        /// in that order.
        /// </summary>
        sealed class Client : IDisposable
        {
            public readonly BoardStub Board;
            public readonly Service Service;
            public readonly frmInterface Form;

            /// <summary>
            /// Lines in board are typed into the stub before the service connects, so the first
            /// status the service reads already reflects them.
            /// </summary>
            public Client(string type = "GSM", params string[] board)
            {
                Board = new BoardStub(type);
                foreach (var line in board) Board.Type(line);
                Service = new Service();
                Call(Service, c => c.Connect("127.0.0.1", Board.Port, 5, type));
                Assert.True(WaitFor(() => Call(Service, c => c.GetAllDevices()[0].Info.TypeDevice) != DeviceType.Unknown));   // the form takes it at start
                Form = Open(Service._portToConnect);
            }

            /// <summary>
            /// Reads a private instance field of the form by name. A misspelt name makes GetField
            /// return null, and the call then throws.
            /// </summary>
            public T F<T>(string field) => (T)typeof(frmInterface).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            public T Ui<T>(Func<T> f) => ClientTests.Ui(Form, f);
            public void Ui(Action a) => ClientTests.Ui(Form, () => { a(); return 0; });
            public string Text(string field) => Ui(() => F<Control>(field).Text);
            public void Set(string field, string text) => Ui(() => F<Control>(field).Text = text);
            public string Message => Ui(() => F<StatusStrip>("statusStrip1").Items["mensagemTexto"].Text);

            /// <summary>
            /// The pending click, kept so that Press can wait for the handler that opened the
            /// dialog.
            /// </summary>
            IAsyncResult _click;

            // Clicks a button (bringing its tabs to the front, as the user does), a check box or a menu item; a
            // dialog it opens stays open for Dialog / Choose / Press.
            public void Click(string field)
            {
                // The field is read on the test thread; only the click itself runs on the form's
                // thread.
                var c = F<object>(field);
                _click = Form.BeginInvoke((MethodInvoker)(() =>
                {
                    if (c is ToolStripItem item) { item.PerformClick(); return; }
                    for (var p = ((Control)c).Parent; p != null; p = p.Parent)
                        if (p is TabPage t && t.Parent is TabControl tc) tc.SelectedTab = t;
                    if (c is Button b) b.PerformClick();
                    else typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
                }));
                // An empty round trip to the form's thread, so Click returns only once the queued
                // click has run or is waiting inside a dialog's message loop.
                Ui(() => 0);
            }

            // The board received a request whose text holds what (its stand-in prints each one).
            public void Seen(string what)
            {
                // The wait shrinks as time passes. Once the deadline is gone, the timeout is zero,
                // so the loop ends as soon as the output is empty. Non-matching lines are
                // consumed, so successive Seen calls must follow the order in which the board
                // receives requests.
                var deadline = DateTime.Now.AddSeconds(60);
                while (Board.Output.TryTake(out var line, deadline - DateTime.Now > TimeSpan.Zero ? deadline - DateTime.Now : TimeSpan.Zero))
                    if (line.Contains(what)) return;
                throw new TimeoutException(what);
            }

            // The job has released the form.
            public void Done() => Assert.True(WaitFor(() => Ui(() => F<TabPage>("tabGSM").Enabled && F<TabPage>("tabFXS").Enabled)));

            // The window the form opened over itself (dialog, message box, file dialog).
            public Form Dialog() { Form d = null; Assert.True(WaitFor(() => (d = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && !f.InvokeRequired))) != null)); return d; }

            // Presses a button of the dialog the last click opened; returns once that click's handler has ended.
            public void Press(Form dialog, string button)
            {
                // A null button means the first visible button not labelled Cancel, which is how
                // Choose presses a file dialog's Open or Save.
                Ui(() => dialog.Controls.OfType<Button>().First(b => b.Visible && (b.Text == button || button == null && b.Text != "Cancel")).PerformClick());
                // EndInvoke blocks until the click handler that opened the dialog has returned, so
                // Press must follow the Click that opened this dialog.
                Form.EndInvoke(_click);
            }

            // Types path into the file dialog the form opened and presses Open or Save.
            public void Choose(string path)
            {
                var d = Dialog();
                // Only a plain ComboBox (not a subclass) with the DropDown style is taken to be
                // the dialog's file-name box.
                Ui(() => d.Controls.OfType<ComboBox>().First(b => b.GetType() == typeof(ComboBox) && b.DropDownStyle == ComboBoxStyle.DropDown).Text = path);
                Press(d, null);
            }

            // What the board's I2C memory holds, read through the service once the form is closed.
            public byte[] Memory(byte slave, uint address, byte count)
            {
                // Also closes any dialog left open. Close does nothing on a second call, so Memory
                // can be called more than once.
                Close();
                var factory = UtilWCF<IServiceWCF>.CreateService("localhost", Service._portToConnect);
                try
                {
                    var service = factory.CreateChannel();
                    service.SendData("127.0.0.1", MCRequestCommands.IICRead, new I2CReadPacket(slave, address, count).GetData());
                    DataStruct reply = null;
                    // reply ?? keeps the first RetIICRead found, so later polls can't replace it.
                    Assert.True(WaitFor(() => (reply = reply ?? service.GetData().FirstOrDefault(d => d.Identifier == MCRequestCommands.RetIICRead)) != null));
                    // Two leading bytes of the reply come before the memory contents, and count
                    // bytes are taken after them.
                    return reply.Data.Skip(2).Take(count).ToArray();
                }
                finally { factory.Abort(); }
            }

            // Closes the form and any dialog a failed step left open over it.
            void Close()
            {
                // A form that is already closed is left alone, so Dispose after Memory doesn't
                // close it twice.
                if (!Form.Visible) return;
                // Dialogs are closed first, from a copied list, because closing a form changes
                // Application.OpenForms.
                Ui(() => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != Form && !f.InvokeRequired).ToList()) f.Close(); });
                Form.Invoke((MethodInvoker)Form.Close);
            }

            public void Dispose()
            {
                Close();
                Service.Stop();
                Board.Dispose();
            }
        }

        // A firmware file (.pin, Intel HEX): the type byte at 0x0FFF, then data from 0x2000.
        static string Firmware(string name, byte type, byte[] data)
        {
            string Record(int address, byte[] bytes)
            {
                var b = new[] { (byte)bytes.Length, (byte)(address >> 8), (byte)address, (byte)0 }.Concat(bytes).ToArray();
                // A record holds the length, two address bytes, type 0 and the data, followed by
                // the two's complement of their byte sum. For address 0x0FFF with type 0x5E the
                // bytes 01 0F FF 00 5E sum to 365, and (byte)-365 is 0x93, which gives
                // ":010FFF005E93".
                return ":" + BitConverter.ToString(b).Replace("-", "") + ((byte)-b.Sum(x => x)).ToString("X2");
            }
            var file = Path.Combine(Dir, name);
            // Only whole 16-byte blocks are written, so 48 bytes make three records at 0x2000,
            // 0x2010 and 0x2020, and a remainder would be dropped. The file ends with the standard
            // end-of-file record.
            File.WriteAllLines(file, new[] { Record(0x0FFF, new[] { type }) }
                .Concat(Enumerable.Range(0, data.Length / 16).Select(i => Record(0x2000 + 16 * i, data.Skip(16 * i).Take(16).ToArray()))).Concat(new[] { ":00000001FF" }));
            return file;
        }

        /// <summary>
        /// 48 bytes of i*7 that wrap past 255, so the data is neither constant nor a plain count.
        /// </summary>
        static readonly byte[] Data = Enumerable.Range(0, 48).Select(i => (byte)(i * 7)).ToArray();

        [Fact]
        public void GsmChannelConfigurationSentIsWhatTheNextLoadShowsAndDefaultAndResetReachTheBoard()
        {
            using (var c = new Client())
            {
                // The combo fills from the board's status; 30 entries means every channel has been
                // listed.
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbChannelNumber").Items.Count) == 30));
                c.Ui(() => c.F<ComboBox>("cbChannelNumber").SelectedItem = 1);   // loads the channel (Carregar automaticamente)
                c.Seen("PCO 43 [01 3D");
                c.Done();
                Assert.Equal("M3C-GSM M1.0", c.Text("txtVersao"));

                c.Ui(() =>
                {
                    foreach (var n in new[] { "chCallBack", "chFidelizador", "chBloqueioID", "chWhitelist", "chBloqueioEntrante", "chUnableChannel", "chEnablePrior", "chenableMinuteCtrl" })
                        c.F<CheckBox>(n).Checked = n == "chBloqueioID" || n == "chenableMinuteCtrl";
                    c.F<RadioButton>("rdOPSim2").Checked = true;
                });
                foreach (var (field, text) in new[] { ("txtDigiLocal", "08"), ("DigitosDDD", "11"), ("CodigoLocal", "41"), ("txtPIN1", "0123"), ("txtLimitMinSIM1", "120"),
                    ("txtAddL1", "1198765432"), ("txtAddL2", "5133334444") })
                    c.Set(field, text);
                // button15 adds txtAddL1 to the callback list and button9 adds txtAddL2 to the
                // blacklist, as the lists checked after the load show.
                c.Click("button15");
                c.Click("button9");
                c.Click("btEnviar");
                c.Seen("PCO 43 [01 3C");   // the last step: minute count reset
                c.Done();
                // An empty status message means the send ended without an error.
                Assert.Equal("", c.Message);

                foreach (var field in new[] { "txtDigiLocal", "DigitosDDD", "CodigoLocal", "txtPIN1", "txtLimitMinSIM1" }) c.Set(field, "");
                c.Ui(() => { c.F<CheckBox>("chBloqueioID").Checked = false; c.F<RadioButton>("rdOPSim1").Checked = true; });
                // button7 and button11 empty both lists, so only the load can bring the numbers
                // back.
                c.Click("button7");
                c.Click("button11");
                c.Click("btCarregar");
                c.Seen("PCO 43 [01 3D");
                c.Done();
                Assert.Equal(new[] { "08", "11", "41", "0123", "120" }, new[] { "txtDigiLocal", "DigitosDDD", "CodigoLocal", "txtPIN1", "txtLimitMinSIM1" }.Select(c.Text));
                Assert.True(c.Ui(() => c.F<CheckBox>("chBloqueioID").Checked && !c.F<CheckBox>("chCallBack").Checked && c.F<RadioButton>("rdOPSim2").Checked));
                Assert.Equal(new[] { "1198765432", "5133334444" }, c.Ui(() => c.F<ListBox>("lstCallback").Items.Cast<string>().Concat(c.F<ListBox>("lstBlacklist").Items.Cast<string>()).ToArray()));

                c.Click("btResetGSM");
                c.Seen("PCO 43 [01 28");
                c.Click("btDefault");       // then loads the channel again, without its lists
                c.Seen("PCO 43 [01 08");
                c.Seen("PCO 43 [01 3D");
                c.Done();
                // After Default, the board's own value 51 replaces the 41 that was sent.
                Assert.Equal("51", c.Text("CodigoLocal"));
            }
        }

        [Fact]
        public void ConfiguracoesSendOneConfigurationToTheChosenChannelsAndAskBeforeASend()
        {
            using (var c = new Client())
            {
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbChannelNumber").Items.Count) == 30));
                c.Click("configuraçõesToolStripMenuItem");
                var config = c.Dialog();
                // With several channels to configure, the check boxes chGSM1 and chGSM2 choose
                // where the send goes.
                c.Ui(() => config.Controls.OfType<CheckBox>().First(b => b.Text == "Configurar vários canais").Checked = true);
                c.Press(config, "OK");
                c.Set("CodigoLocal", "33");
                c.Click("chGSM1");
                c.Click("chGSM2");
                c.Click("btEnviar");
                // The send writes to slave 02 and then 03. Seen consumes lines in order, so it
                // also checks that order.
                c.Seen("PCO 45 [02 0B FC 00");
                c.Seen("PCO 45 [03 0B FC 00");
                c.Seen("PCO 44 [03 0A F8 00");   // the last step: the lists' last block erased
                c.Done();
                c.Board.Type("status 5 3");         // the status tab follows the board again
                // Olive is the colour the status tab gives channel 5 after the typed status 3.
                Assert.True(WaitFor(() => c.Ui(() => c.F<CheckBox>("chGSM5").ForeColor) == System.Drawing.Color.Olive));

                c.Click("configuraçõesToolStripMenuItem");
                config = c.Dialog();
                c.Ui(() => config.Controls.OfType<CheckBox>().First(b => b.Text == "Configurar vários canais").Checked = false);
                c.Press(config, "OK");
                c.Set("CodigoLocal", "");
                // Back in single-channel mode, selecting channel 3 loads it. The 33 shown next
                // comes from the board, since the field was just cleared.
                c.Ui(() => c.F<ComboBox>("cbChannelNumber").SelectedItem = 3);
                c.Seen("PCO 43 [03 3D");
                c.Done();
                Assert.Equal("33", c.Text("CodigoLocal"));

                // With notifications on (Configurações' "Não mostrar avisos" left off) a send asks first; No sends nothing.
                c.Click("btEnviar");
                var ask = c.Dialog();
                // The prompt's text is read from the message box's private msgbox_text field.
                Assert.Equal("Todos os numeros da lista de CallBack serão substituidos. Deseja Continuar?", c.Ui(() => ask.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ask)));
                c.Press(ask, "No");
                Thread.Sleep(2000);
                // ToArray snapshots only the lines not yet taken by Seen, which after two seconds
                // would include any list write started by the send.
                Assert.DoesNotContain(c.Board.Output.ToArray(), l => l.Contains("PCO 44"));

                c.Click("aboutToolStripMenuItem");
                var about = c.Dialog();
                Assert.Equal("Sobre", about.Text);
                c.Ui(() => about.Close());
            }
        }

        [Fact]
        public void ListsAndConfigurationFilesGoToAndComeFromDisk()
        {
            using (var c = new Client())
            {
                string[] Lists() => c.Ui(() => c.F<ListBox>("lstCallback").Items.Cast<string>().Concat(new[] { "|" }).Concat(c.F<ListBox>("lstBlacklist").Items.Cast<string>()).ToArray());
                // The second 1133334444 is not added, and the three-digit 123 is refused with the
                // message checked next.
                foreach (var n in new[] { "1198765432", "1133334444", "1133334444", "123" }) { c.Set("txtAddL1", n); c.Click("button15"); }
                Assert.Equal("Numero de caracteres invalidos", c.Text("label1"));
                c.Set("txtAddL2", "5122223333");
                c.Click("button9");
                c.Ui(() => c.F<ListBox>("lstCallback").SelectedItem = "1198765432");
                c.Click("button6");
                Assert.Equal(new[] { "1133334444", "|", "5122223333" }, Lists());

                var lst = Path.Combine(Dir, "listas.lst");
                File.Delete(lst);
                c.Click("exportarToolStripMenuItem");
                c.Choose(lst);
                // The exported file separates the two lists with a "split" line.
                Assert.Equal(new[] { "1133334444", "split", "5122223333" }, File.ReadAllLines(lst));
                c.Click("button7");
                c.Click("button11");
                Assert.Equal(new[] { "|" }, Lists());
                c.Click("importarToolStripMenuItem");
                c.Choose(lst);
                Assert.Equal(new[] { "1133334444", "|", "5122223333" }, Lists());

                var mce = Path.Combine(Dir, "canal.mce");
                File.Delete(mce);
                c.Set("CodigoLocal", "33");
                c.Click("menuSalvarComo");
                c.Choose(mce);
                c.Set("CodigoLocal", "44");
                // menuSalvar writes to the last file chosen in Save As.
                c.Click("menuSalvar");      // to the file saved last, no dialog
                Assert.Contains("44", File.ReadAllLines(mce));
                c.Set("CodigoLocal", "55");
                c.Click("menuAbrir");
                c.Choose(mce);
                Assert.Equal("44", c.Text("CodigoLocal"));

                // Edits the saved file on disk, so 66 can only reach the form through the drop
                // below.
                File.WriteAllLines(mce, File.ReadAllLines(mce).Select(l => l == "44" ? "66" : l));
                void Drop(string file) => c.Ui(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(c.Form, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All) }));
                Drop(mce);
                Assert.Equal("66", c.Text("CodigoLocal"));
                c.Click("button7");
                // Dropping a list file appends to the blacklist rather than replacing it, so
                // 5122223333 appears twice, while the callback list, just emptied, gets its one
                // number back.
                Drop(lst);
                Assert.Equal(new[] { "1133334444", "|", "5122223333", "5122223333" }, Lists());
            }
        }

        [Fact]
        public void GsmFirmwareOfTheRightTypeGoesToTheBoardThroughItsBootLoader()
        {
            using (var c = new Client())
            {
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbChannelNumber").Items.Count) == 30));
                c.Ui(() => c.F<ComboBox>("cbChannelNumber").SelectedItem = 1);
                c.Seen("PCO 43 [01 3D");
                c.Done();

                c.Click("btArquivo");
                c.Choose(Firmware("fxs.pin", 0xD2, Data));
                // A type byte of 0xD2 makes the GSM firmware file invalid, and the boot loader
                // stays disabled.
                Assert.Equal("Arquivo Carregado Inválido", c.Text("lblFirmwareGSM"));
                Assert.False(c.Ui(() => c.F<Button>("btBootLoader").Enabled));
                c.Click("btArquivo");
                c.Choose(Firmware("gsm.pin", 0x5E, Data));
                c.Click("btBootLoader");
                Assert.True(WaitFor(() => c.Ui(() => c.F<Button>("btEnviarFirmware").Enabled)));
                Assert.True(c.Ui(() => c.F<ProtocolControl.M3C.M3CGSM>("_m3cGSM").IsBoot));   // shown as "BootLoader" until the connection timer clears the message
                c.Click("btEnviarFirmware");
                c.Seen("PCO 43 [01 0E");       // erase
                c.Seen("PCO 43 [01 0F");       // leave the boot loader
                c.Done();
                Assert.True(WaitFor(() => !c.Ui(() => c.F<Button>("btEnviarFirmware").Enabled)));
                Assert.Equal("", c.Message);
                // The board's memory from 0x2000 must hold exactly the three records written by
                // Firmware.
                Assert.Equal(Data, c.Memory(1, 0x2000, 48));
            }
        }

        [Fact]
        public void TheBoardListKeepsTheChannelsItHoldsOverStatusPolls()
        {
            using (var c = new Client("GSM", "status 2 0"))
            {
                // status 2 0, typed before connecting, leaves one channel out of the combo's 30.
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbChannelNumber").Items.Count) == 29));
                c.Board.Type("status 2 1");     // a later poll adds channel 3 to the 29 the combo holds
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbChannelNumber").Items.Count) == 30));
                // The board list must hold indices 1 to 30 once, with no entry dropped or repeated
                // by the later poll.
                Assert.Equal(Enumerable.Range(1, 30), c.Ui(() => c.F<List<ProtocolControl.M3C.M3CGSM>>("_listGSMBoards").Select(b => (int)b.Index).OrderBy(i => i).ToArray()));
            }
        }

        [Fact]
        public void ALoadOfAChannelWhoseFirmwareIsNoGsmFirmwareEnds()
        {
            using (var c = new Client("M60C"))     // its boards answer the status with the FXS firmware type
            {
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbChannelNumber").Items.Count) == 30));
                c.Ui(() => c.F<ComboBox>("cbChannelNumber").SelectedItem = 1);
                // The load stops after request 05 and leaves the version empty, because the
                // firmware type does not match a GSM board.
                c.Seen("PCO 43 [01 05");
                c.Done();
                Assert.Equal("", c.Text("txtVersao"));
            }
        }

        [Fact]
        public void DeletingTheSelectedCopiesOfANumberListedTwiceKeepsTheOthers()
        {
            using (var c = new Client())
            {
                var lst = Path.Combine(Dir, "duplicados.lst");
                File.WriteAllLines(lst, new[] { "1133334444", "1198765432", "1133334444" });
                // Unlike button15, a dropped list file keeps the repeated 1133334444.
                c.Ui(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(c.Form, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { lst }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All) }));
                c.Ui(() => { var l = c.F<ListBox>("lstCallback"); l.SetSelected(0, true); l.SetSelected(1, true); });   // the list is sorted: both copies
                c.Click("button6");
                Assert.Equal(new[] { "1198765432" }, c.Ui(() => c.F<ListBox>("lstCallback").Items.Cast<string>().ToArray()));
            }
        }

        [Fact]
        public void GsmFirmwareUpdateReportsItsSuccessAndAfterASendTheStatusTabFollowsTheBoard()
        {
            using (var c = new Client())
            {
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbChannelNumber").Items.Count) == 30));
                c.Ui(() => c.F<ComboBox>("cbChannelNumber").SelectedItem = 1);
                c.Seen("PCO 43 [01 3D");
                c.Done();
                c.Click("btArquivo");
                c.Choose(Firmware("gsm.pin", 0x5E, Data));
                c.Click("btBootLoader");
                Assert.True(WaitFor(() => c.Ui(() => c.F<ProtocolControl.M3C.M3CGSM>("_m3cGSM").IsBoot)));
                c.Done();
                var timer = c.F<Constants.TimerRequest>("timerRequest");
                timer.Pause();                    // as the send button does
                // Called directly on the test thread rather than through a button, so that its
                // returned status can be checked.
                var status = c.Form.UpdateFirmwareGSM();
                timer.Resume();
                Assert.Equal((ProtocolControl.M3C.I2CDataStructs.Returns.SUCCESS, "Processo de Atualização de firmware finalizado com sucesso"), (status.Returns, status.Reason));

                // After the direct update, a second pass through the boot loader and the send
                // button sends only the request that leaves the boot loader.
                c.Click("btBootLoader");
                Assert.True(WaitFor(() => c.Ui(() => c.F<ProtocolControl.M3C.M3CGSM>("_m3cGSM").IsBoot)));
                c.Done();
                c.Click("btEnviarFirmware");
                c.Seen("PCO 43 [01 0F");       // leave the boot loader
                c.Done();
                Assert.True(WaitFor(() => !c.Ui(() => c.F<Button>("btEnviarFirmware").Enabled)));
                c.Board.Type("status 5 3");
                Assert.True(WaitFor(() => c.Ui(() => c.F<CheckBox>("chGSM5").ForeColor) == System.Drawing.Color.Olive));
            }
        }

        [Fact]
        public void FxsChannelConfigurationAndFirmwareGoToTheBoard()
        {
            using (var c = new Client("M60C", "pct 92 0 1", "pct 92 1 1"))   // FXS channels 1 and 2: the two halves of slave 1
            {
                // Two entries match the two FXS channels typed into the board before connecting.
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbFXSChannels").Items.Count) == 2));
                c.Ui(() => { c.F<TabControl>("tabControl").SelectedTab = c.F<TabPage>("tabFXS"); c.F<ComboBox>("cbFXSChannels").SelectedItem = 2; });
                // Channel 2 is the second half of slave 1, so its load still goes to slave 01.
                c.Seen("PCO 43 [01 0C FC 20 40");
                c.Done();
                Assert.Equal("M5C-FXS 1.0", c.Text("txtEquipFirmwareFXS"));

                foreach (var (field, text) in new[] { ("mskDigitsLocalFXS", "08"), ("mskDigitsDDDFXS", "11"), ("mskFlashTimeFXS", "30") }) c.Set(field, text);
                c.Ui(() => { c.F<ComboBox>("cbBinaTypeFXS").SelectedIndex = 1; c.F<CheckBox>("chDisableFXSChannel").Checked = false; });
                c.Click("btEnviarFXS");
                c.Seen("PCO 45 [01 0B FC 00");
                c.Done();
                c.Set("mskDigitsLocalFXS", "");
                c.Click("carregarToolStripMenuItem");     // Dados > Carregar on the FXS tab
                c.Seen("PCO 43 [01 0C FC 20 40");
                c.Done();
                Assert.Equal(new[] { "08", "11", "30" }, new[] { "mskDigitsLocalFXS", "mskDigitsDDDFXS", "mskFlashTimeFXS" }.Select(c.Text));
                c.Click("btDefaultFXS");
                c.Seen("PCO 43 [01 08 FC 20 40");

                // The slot list fills later than the channel combo, hence the 60-second waits in
                // the FXS firmware steps.
                Assert.True(WaitFor(() => c.Ui(() => c.F<ComboBox>("cbSlotsFXS").Items.Contains("01/02")), 60));
                c.Ui(() => c.F<ComboBox>("cbSlotsFXS").SelectedItem = "01/02");
                c.Click("btFirmwareArquivoFXS");
                c.Choose(Firmware("fxs.pin", 0xD2, Data));
                c.Click("btBootLoaderFXS");
                Assert.True(WaitFor(() => c.Ui(() => c.F<Button>("btEnviarFirmwareFXS").Enabled), 60));
                c.Click("btEnviarFirmwareFXS");
                c.Seen("PCO 43 [01 0F");
                c.Done();
                Assert.True(WaitFor(() => !c.Ui(() => c.F<Button>("btEnviarFirmwareFXS").Enabled), 60));
                // The left Memory call closes the form, and the right one skips the close.
                // Together they check that the type byte 0xD2 went to 0x0FFF and the data went to
                // 0x2000.
                Assert.Equal(new byte[] { 0xD2 }.Concat(Data), c.Memory(1, 0x0FFF, 1).Concat(c.Memory(1, 0x2000, 48)));
            }
        }
    }
}
