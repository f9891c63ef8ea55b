/*
 * Drives the client's settings window end to end. A fixture copies the Lanrorel assemblies into a
 * temp folder, writes the service config with free ports and an admin password hash, starts the
 * service under mono-service and waits until its port accepts connections, while BoardStub plays
 * the GSM board. Each test opens FrmProviderDetails on its own UI thread, fills private controls
 * found by reflection and invokes private click handlers. It then checks the window's messages,
 * the frames BoardStub logs, or the service over WCF.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrorel.ContractsWCF;
using Lanrorel.Portabilidade;
using Lanrorel.RecServer;
using Lanrorel.RecServer.SubForm;
using Lanrorel.RecUtils;
using Xunit;
using static Lanrorel.Tests.ClientTests;

namespace Lanrorel.Tests
{
    // The client's settings window (FrmProviderDetails) and its sub-forms, run from their handlers against the
    // service under mono-service in a folder of its own (configService.xml, logs) and the GSM board stand-in.
    public class ProviderDetailsTests : IClassFixture<ProviderDetailsTests.Setup>
    {
        /// <summary>
        /// Shared by every test in the class: one service process, one BoardStub and one folder.
        /// Anything a test saves to the service or the board is still there for the next test.
        /// </summary>
        public sealed class Setup : IDisposable
        {
            public readonly BoardStub Board = new BoardStub();
            /// <summary>
            /// The service's WCF endpoint listens on this port; Open and Call connect to it.
            /// </summary>
            public readonly int Port = BoardStub.FreePort();
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "providerdetails-" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// Frames already drained from Board.Output, kept so that Saw can match a line that
            /// arrived earlier, even in an earlier test.
            /// </summary>
            readonly List<string> _seen = new List<string>();

            public Setup()
            {
                Directory.CreateDirectory(Dir);
                // The service runs from this copy, so the files and logs it writes land in Dir,
                // which Dispose deletes.
                foreach (var f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Lanrorel.*"))
                    File.Copy(f, Path.Combine(Dir, Path.GetFileName(f)));
                File.WriteAllText(Path.Combine(Dir, "Lanrorel.InterfaceService.exe.config"), "<configuration><appSettings>" +
                    $"<add key=\"Port\" value=\"{Port}\"/><add key=\"PortSMS\" value=\"{BoardStub.FreePort()}\"/>" +
                    "<add key=\"AdminPassword\" value=\"da33898f0746fbdb8ec42c92a6f36f9820888416\"/></appSettings></configuration>");
                // mono-service exits once the service runs in the background. Dispose reads the
                // service's process id from the lock file given with -l.
                Process.Start(new ProcessStartInfo("mono-service", $"-l:\"{Dir}/lock\" -d:\"{Dir}\" Lanrorel.InterfaceService.exe") { UseShellExecute = false }).WaitForExit();
                // Polls until a TCP connection to Port succeeds, so no test talks to the service
                // before it listens.
                Assert.True(WaitFor(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } }));
            }

            // The board stand-in printed this received frame.
            public bool Saw(string line) => WaitFor(() => { while (Board.Output.TryTake(out var l)) _seen.Add(l); return _seen.Contains(line); });

            public T Call<T>(Func<IServiceWCF, T> f)
            {
                var factory = UtilWCF<IServiceWCF>.CreateService("127.0.0.1", Port);
                // Each call gets a new channel factory, aborted afterwards even if f throws, so no
                // WCF session stays open between calls.
                try { return f(factory.CreateChannel()); } finally { factory.Abort(); }
            }

            public void Dispose()
            {
                // Kills the service by the id read from its lock file, then disposes the board and
                // deletes the folder.
                Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(Dir, "lock")))).Kill();
                Board.Dispose();
                Directory.Delete(Dir, true);
            }
        }

        readonly Setup s;
        public ProviderDetailsTests(Setup s) { this.s = s; }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null and
        /// GetValue throw.
        /// </summary>
        static T F<T>(Form f, string field) => (T)f.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        static string Text(Form f, string field) => Ui(f, () => F<Control>(f, field).Text);
        static void Set(Form f, Action a) => Ui(f, () => { a(); return 0; });

        // Runs a handler on the form's thread; later: without waiting, for one that opens a dialog.
        static void Do(Form f, string handler, bool later = false)
        {
            // Click handlers take (sender, EventArgs), so the form is passed as sender and null as
            // the args.
            var r = f.BeginInvoke((MethodInvoker)(() => f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, null })));
            // Waits up to 30 seconds. EndInvoke rethrows any exception the handler threw, so a
            // failing handler fails the test.
            if (!later) { Assert.True(r.AsyncWaitHandle.WaitOne(30000), handler + " still runs (a message box?)"); f.EndInvoke(r); }
        }

        // The window, opened on the owner's thread over it, that matches.
        static T Sub<T>(Form owner, Func<T, bool> which = null) where T : Form
        {
            T d = null;
            // d is assigned inside the predicate, so when WaitFor stops it holds the first
            // matching form other than the owner.
            Assert.True(WaitFor(() => (d = Ui(owner, () => Application.OpenForms.OfType<T>().FirstOrDefault(f => f != owner && !f.InvokeRequired && (which == null || which(f))))) != null));
            return d;
        }

        // Opens the window on its own thread and connects it to the service as "Conectar" does.
        FrmProviderDetails Open()
        {
            FrmProviderDetails form = null;
            var ready = new ManualResetEvent(false);
            // A background thread cannot keep the test process alive if the window stays open.
            // ready is set only once the form is shown, so later invokes find a created handle.
            new Thread(() => { form = new FrmProviderDetails(); form.Shown += (o, e) => ready.Set(); Application.Run(form); }) { IsBackground = true }.Start();
            Assert.True(ready.WaitOne(30000));
            // Room for every message: scrolling a text box can hang Mono's X11 driver while the suite's other forms run.
            Set(form, () => { F<TextBox>(form, "txtMessages").Height = 400; F<TextBox>(form, "txtServiceDNS").Text = "127.0.0.1"; F<TextBox>(form, "txtServicePort").Text = s.Port.ToString(); });
            Do(form, "btConnectToService_Click");
            // This text is expected once btConnectToService_Click has connected.
            Assert.Equal("Conectado", Text(form, "lblMessageService"));
            return form;
        }

        // Closes the dialogs left open over the window, then the window: its channel (the service's one session) closes with it.
        static void Close(Form form)
        {
            // Exceptions while closing are swallowed, so a finally block never replaces the test's
            // own assertion failure.
            try
            {
                // The array is taken first, so closing dialogs does not change the collection
                // being enumerated.
                foreach (var d in Ui(form, () => Application.OpenForms.Cast<Form>().Where(f => f != form && !f.InvokeRequired).ToArray()))
                    Set(form, d.Close);
                form.Invoke((MethodInvoker)form.Close);
            }
            catch (Exception) { }
        }

        // "Adicionar" on the stand-in; the test host's config has no IP/Port keys to save, so its warning is closed.
        void Add(FrmProviderDetails form)
        {
            Set(form, () => { F<TextBox>(form, "txtNome").Text = "GSM"; F<TextBox>(form, "txtIP").Text = "127.0.0.1"; F<MaskedTextBox>(form, "mskTxtPort").Text = s.Board.Port.ToString(); });
            Do(form, "btnTestConnection_Click");
            // The result reaches txtMessages later, so the text is polled.
            Assert.True(WaitFor(() => Text(form, "txtMessages").Contains("'Adicionar' foi realizada com sucesso")));
            // The "Aviso" box is closed so it cannot block the next handler.
            Set(form, Sub<Form>(form, f => f.Text == "Aviso").Close);
        }

        [Fact]
        public void AddReadsTheBoardSendWritesItsNetworkSettingsAndRemoveDropsIt()
        {
            var form = Open();
            try
            {
                Add(form);
                // The board's MAC ends in the two bytes of its port. For port 40000 (0x9C40) that
                // is 00-1A-4C-00-9C-40.
                Assert.Equal($"00-1A-4C-00-{s.Board.Port >> 8:X2}-{s.Board.Port & 0xFF:X2}", Text(form, "txtMac"));
                Assert.Equal(new[] { "255.0.0.0", s.Board.Port.ToString() }, new[] { Text(form, "txtMask"), Text(form, "mskTxtPort") });
                Assert.StartsWith("MCAP", Text(form, "txtFirmware"));
                // Only the last four hex digits vary: they are the board's port, for example 9C40
                // for 40000.
                Assert.Equal($"4C5242530001{s.Board.Port:X4}", Text(form, "txtVersion"));

                Set(form, () => { F<TextBox>(form, "txtMask").Text = "255.255.255.0"; F<MaskedTextBox>(form, "mskTxtPort").Text = "10000"; });
                Do(form, "btnSendSettings_Click");
                Assert.True(s.Saw("<- PCO C1 [7F 00 00 01 FF FF FF 00 7F 00 00 01]"));
                // Port 10000 is 0x2710, sent high byte first.
                Assert.True(s.Saw("<- PCO C2 [27 10]"));
                Assert.True(WaitFor(() => Text(form, "txtMessages").Contains("'Enviar' foi realizada com sucesso")));
                // This frame is expected only after the success message.
                Assert.True(s.Saw("<- PCO 40 []"));

                var items = F<ComboBox>(form, "cbItems").Items;
                Do(form, "cbItems_DropDown");
                // The dropdown refresh lists each board as its name, then " - ", then its IP.
                Assert.Equal(new object[] { "GSM - 127.0.0.1" }, Ui(form, () => items.Cast<object>().ToArray()));
                Do(form, "btRemoveChannel_Click");
                Do(form, "cbItems_DropDown");
                // After removal the refreshed list is empty.
                Assert.Equal(0, Ui(form, () => items.Count));
            }
            finally { Close(form); }
        }

        // The window's config file is the test host's: given the client's other keys, then put back.
        [Fact]
        public void AddAndSaveWriteTheAddressAndAPortAbove32767ToTheConfigFile()
        {
            // This is the test host's own config file. Its text is kept so it can be written back
            // in finally.
            var file = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            var before = File.ReadAllText(file);
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Empty keys are added so the window has entries to save into. Modified writes only
            // the changes.
            foreach (var k in new[] { "Port", "ServiceDNS", "ServicePort" }) config.AppSettings.Settings.Add(k, "");
            config.Save(ConfigurationSaveMode.Modified);
            // Each read opens the configuration again, so it sees what is on disk now.
            Func<string, string> saved = k => ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[k].Value;
            var form = Open();
            try
            {
                Set(form, () => { F<TextBox>(form, "txtNome").Text = "GSM"; F<TextBox>(form, "txtIP").Text = "127.0.0.1"; F<MaskedTextBox>(form, "mskTxtPort").Text = s.Board.Port.ToString(); });
                Do(form, "btnTestConnection_Click");
                // btnTestConnection_Click is expected to save both the board's port and the port
                // of the service it is connected to.
                Assert.True(WaitFor(() => saved("Port") == s.Board.Port.ToString()));
                Assert.Equal(s.Port.ToString(), saved("ServicePort"));

                // 40000 is above 32767, the largest signed 16-bit value, and is expected to be
                // saved exactly as typed.
                Set(form, () => F<MaskedTextBox>(form, "mskTxtPort").Text = "40000");
                Do(form, "btnSave_Click");
                Assert.Equal(new[] { "127.0.0.1", "40000" }, new[] { saved("IP"), saved("Port") });
                Assert.Contains("Dados salvos com sucesso", Text(form, "txtMessages"));
            }
            finally { Close(form); File.WriteAllText(file, before); }
        }

        [Fact]
        public void ABlankPortIsRefused()
        {
            var form = Open();
            try
            {
                // Every other field holds a valid value, so the blank port is the only thing left
                // to refuse.
                Set(form, () => { F<TextBox>(form, "txtMask").Text = "255.0.0.0"; F<TextBox>(form, "txtGateway").Text = "127.0.0.1"; F<TextBox>(form, "txtMac").Text = "00-1A-4C-00-00-01"; F<MaskedTextBox>(form, "mskTxtPort").Text = ""; });
                // The refusal opens a modal box, so the handler runs without waiting.
                Do(form, "btnSave_Click", true);
                Set(form, Sub<Form>(form, f => f.Text == "Lanrorel - Porta Inválida").Close);
            }
            finally { Close(form); }
        }

        // The window gives a board with the factory MAC the next MAC it has not given yet; the board's MAC is put back.
        [Fact]
        public void EachLookupOfTheFactoryMacGetsAMacNotGivenBefore()
        {
            var form = Open();
            // Counts successful 'Enviar' sends. Each send waits for one more such line than
            // before, so an earlier message cannot satisfy it.
            var sent = 0;
            Action<string> sendMac = mac =>
            {
                Set(form, () => F<TextBox>(form, "txtMac").Text = mac);
                Do(form, "btnSendSettings_Click");
                Assert.True(WaitFor(() => Text(form, "txtMessages").Split('\n').Count(l => l.Contains("'Enviar' foi realizada com sucesso")) == sent + 1));
                sent++;
            };
            try
            {
                Add(form);
                // The board's own MAC is sent back in the inner finally, so later tests see the
                // board as it was.
                var own = Text(form, "txtMac");
                // Puts the factory MAC on the board.
                sendMac("00-04-9F-00-AB-2D");
                try
                {
                    Add(form);
                    // Each Add is expected to give the next MAC, stepping the last byte from 0x2D
                    // to 0x2E and then to 0x2F.
                    Assert.Equal("00-04-9F-00-AB-2E", Text(form, "txtMac"));
                    Add(form);
                    Assert.Equal("00-04-9F-00-AB-2F", Text(form, "txtMac"));
                }
                finally { sendMac(own); }
            }
            finally { Close(form); }
        }

        [Fact]
        public void PortabilitySmsNumberTicketsAndCallLogReachTheBoardAndTheService()
        {
            var form = Open();
            try
            {
                Add(form);
                Set(form, () => F<CheckBox>(form, "chEnablePortabilidade").Checked = true);
                // Checking the box is expected to send this frame with no button press.
                Assert.True(s.Saw("<- PCO D2 [01]"));
                Set(form, () => F<TextBox>(form, "txtSMSNumber").Text = "11987654321");
                Do(form, "btAltSMSNumber_Click");
                // The 11 digits are packed two per byte as 11 98 76 54 32. The last 1 follows with
                // F as a filler nibble, and FF FF fill the frame to eight bytes.
                Assert.True(s.Saw("<- PCO C9 [11 98 76 54 32 1F FF FF]"));
                Set(form, () => F<TextBox>(form, "txtSMSNumber").Text = "");
                Do(form, "btLoadSMSNumber_Click");
                // The field was emptied first, so this text can only have come back from the
                // board.
                Assert.True(WaitFor(() => Text(form, "txtSMSNumber") == "11987654321"));
                Set(form, () => { F<CheckBox>(form, "cbBilhetagem").Checked = true; F<CheckBox>(form, "cbCallLog").Checked = true; });
            }
            finally { Close(form); }
            // Checked after the window closes: both settings are expected to be on the service.
            Assert.True(s.Call(c => c.GetEnableBilhetagem("127.0.0.1") && c.GetEnableCallLog()));
        }

        [Fact]
        public void PriorityIsReadFromTheBoardsOperatorsAndSavedToIt()
        {
            var form = Open();
            try
            {
                Add(form);
                // Two lines are typed into BoardStub. Their last values, 20 and 31, are expected
                // back as the two operators in listExcludePriority.
                s.Board.Type("pct 83 0 20");
                s.Board.Type("pct 83 2 31");
                Do(form, "btConfigPrior_Click", true);
                var p = Sub<PriorConfig>(form);
                Assert.True(WaitFor(() => Ui(p, () => F<ListBox>(p, "listExcludePriority").Items.Count) == 2));
                // The list items are bytes, so 31 must be selected as (byte)31.
                Set(p, () => { F<ListBox>(p, "listExcludePriority").SelectedItem = (byte)31; F<CheckBox>(p, "chOverflowIntra").Checked = true; });
                Do(p, "btInclude_Click");
                Do(p, "btSave_Click");
                // In hex, 1F is 31 and 14 is 20. The frame holds 20 bytes: the first three, then
                // 17 zeros.
                Assert.True(s.Saw("<- PCO CF [1F 01 14 " + string.Join(" ", Enumerable.Repeat("00", 17)) + "]"));
                Assert.True(s.Saw("<- PCO D8 [03]"));

                // The dialog is reopened to check what the board returns: 31 in the priority list,
                // overflow checked, and only 20 still excluded.
                Do(form, "btConfigPrior_Click", true);
                p = Sub<PriorConfig>(form);
                Assert.True(WaitFor(() => Ui(p, () => F<ListBox>(p, "listOpPrior").Items.Contains((byte)31) && F<CheckBox>(p, "chOverflowIntra").Checked)));
                Assert.Equal(new object[] { (byte)20 }, Ui(p, () => F<ListBox>(p, "listExcludePriority").Items.Cast<object>().ToArray()));
                Do(p, "btCancell_Click");
            }
            finally { Close(form); }
        }

        [Fact]
        public void PortabilitySettingsAreSavedToTheServiceAndLoadedBackAndAnEmptyAreaCodeIsRefused()
        {
            var form = Open();
            try
            {
                Do(form, "btCfgPortabilidade_Click", true);
                var p = Sub<frmConfigPortabilidade>(form);
                // The box with an empty title must be closed before the dialog can be used.
                Set(p, Sub<Form>(p, f => f.Text == "").Close);   // the no-credentials hint
                Do(p, "btOK_Click");
                // An empty area code is refused before anything is saved.
                Assert.Equal("Informe o código de área local", Text(p, "txtMessage"));

                Set(p, () =>
                {
                    F<TextBox>(p, "txtLocal").Text = "11";
                    F<TextBox>(p, "txtPortabilidadeUser").Text = "usuario";
                    F<TextBox>(p, "txtPortabilidadePassword").Text = "senha";
                    // listRule is filled directly, in the same text form the dialog lists on
                    // reload.
                    F<ListBox>(p, "listRule").Items.Add("20 --> 31(Plano)");
                    F<TextBox>(p, "txtNumber").Text = "11987654321";
                    F<TextBox>(p, "txtOP").Text = "41";
                    F<ComboBox>(p, "cbServerPortabilidade").SelectedIndex = 1;
                    F<TextBox>(p, "txtServicePort").Text = "8081";
                    F<CheckBox>(p, "chAllowFixe").Checked = true;
                    F<TextBox>(p, "txtOPFixo").Text = "5";
                });
                Do(p, "btAddExclusionEntry_Click");
                Do(p, "btAdvanced_Click", true);
                var proxy = Sub<Form>(p, f => f.Text == "Configuração de proxy");
                // The text host:port is expected to be split, leaving port 3128 in _proxy.
                Set(proxy, () => { proxy.Controls.OfType<CheckBox>().Single().Checked = true; proxy.Controls.OfType<TextBox>().First().Text = "127.0.0.1:3128"; proxy.DialogResult = DialogResult.OK; });
                Assert.True(WaitFor(() => Ui(p, () => F<ProxyConfig>(p, "_proxy").Port) == 3128));
                Do(p, "btOK_Click");

                Do(form, "btCfgPortabilidade_Click", true);
                p = Sub<frmConfigPortabilidade>(form);
                // txtServiceAddress was never typed but is expected to be filled on reload. The
                // rule texts come first, then the exclusion texts.
                Assert.Equal(new[] { "11", "usuario", "senha", "Vertele(Local)", "127.0.0.1", "8081", "5", "20 --> 31(Plano)", "11987654321 --> 41" },
                    new[] { "txtLocal", "txtPortabilidadeUser", "txtPortabilidadePassword", "cbServerPortabilidade", "txtServiceAddress", "txtServicePort", "txtOPFixo" }
                        .Select(n => Text(p, n)).Concat(Ui(p, () => F<ListBox>(p, "listRule").Items.Cast<string>().Concat(F<ListBox>(p, "lstExclusion").Items.Cast<string>()).ToArray())));
                Assert.True(Ui(p, () => F<CheckBox>(p, "chAllowFixe").Checked && F<ProxyConfig>(p, "_proxy").Enable && F<ProxyConfig>(p, "_proxy").Host == "127.0.0.1"));
                Do(p, "btCancell_Click");
            }
            finally { Close(form); }
        }

        [Fact]
        public void DownloadListsTheServicesCallLogsAndCopiesOneHere()
        {
            // The file is written straight into the service's folder, where the download dialog is
            // expected to list it.
            File.WriteAllText(Path.Combine(s.Dir, "callLog 10.0.0.9.log"), "linha 1\nlinha 2\n");
            var target = Path.GetTempFileName();
            var form = Open();
            try
            {
                Do(form, "btDownLoadFile_Click", true);
                var d = Sub<DownloadFile>(form);
                Assert.True(WaitFor(() => Ui(d, () => F<ListBox>(d, "listFiles").Items.Contains("callLog 10.0.0.9.log"))));
                // Baixar is private and takes the remote file name and the local path. It runs on
                // the dialog's thread.
                Set(d, () => d.GetType().GetMethod("Baixar", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { "callLog 10.0.0.9.log", target }));
                // The content is expected to arrive byte for byte, line endings included.
                Assert.Equal("linha 1\nlinha 2\n", File.ReadAllText(target));
            }
            finally { Close(form); File.Delete(target); }
        }

        [Fact]
        public void AnInvalidActivationCodeIsRefused()
        {
            var form = Open();
            try
            {
                Do(form, "linkLabel1_LinkClicked", true);
                var l = Sub<frmLicManager>(form);
                // The code is expected to be rejected for this ID, with nothing added to the list.
                Set(l, () => { F<TextBox>(l, "txtID").Text = "4C52425300012845"; F<TextBox>(l, "txtCode").Text = "ABCD-1234"; });
                Do(l, "btApply_Click");
                Assert.Equal("Código de ativação inválido.", Text(l, "lblMessage"));
                Assert.Equal(0, Ui(l, () => F<ListView>(l, "listLic").Items.Count));
            }
            finally { Close(form); }
        }

        [Fact]
        public void AutoTestChannelsWindowAndEnableAreSavedAndAnInvalidGroupIsRefused()
        {
            var form = Open();
            try
            {
                Add(form);
                Do(form, "btAutoTest_Click", true);
                var g = Sub<frmGroupManager>(form);
                var grid = F<DataGridView>(g, "gridChannels");
                Assert.True(WaitFor(() => Ui(g, () => grid.Rows.Count) > 1));
                // The value goes in through the grid's editing control, not Value, so the grid's
                // own commit runs before the save check sees "x".
                Set(g, () => { grid.CurrentCell = grid.Rows[1].Cells[2]; grid.BeginEdit(true); grid.EditingControl.Text = "x"; grid.EndEdit(); });
                Do(g, "btSave_Click");
                // Row 1 is reported as channel 1, and its group "x" is refused without saving.
                Assert.Equal("Grupo inválido no canal 1.", Text(g, "lblMessage"));
                Set(g, () => { grid.Rows[1].Cells[1].Value = "11999"; grid.Rows[1].Cells[2].Value = "2"; F<CheckBox>(g, "chEnable").Checked = true; });
                Do(g, "btSave_Click");

                Do(form, "btAutoTest_Click", true);
                g = Sub<frmGroupManager>(form);
                grid = F<DataGridView>(g, "gridChannels");
                // Waits for both the rows and the checkbox, which load after the dialog opens.
                Assert.True(WaitFor(() => Ui(g, () => grid.Rows.Count > 1 && F<CheckBox>(g, "chEnable").Checked)));
                // The cells are expected to reload as saved: the first as an int, the other two as
                // strings.
                Assert.Equal(new object[] { 1, "11999", "2" }, Ui(g, () => grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()));
            }
            finally { Close(form); }
        }

        [Fact]
        public void ThePasswordChangesOnlyWhenBothFieldsMatchAndTheCurrentOneIsRight()
        {
            // Logs in with the configured hash, then sets the admin password to the hash of the
            // value the dialog is later given as the current password.
            Assert.True(s.Call(c => c.ValidateUser("Admin", "da33898f0746fbdb8ec42c92a6f36f9820888416") && c.AlterUserPassword(Hash.Generate("atual"))));
            var form = Open();
            try
            {
                Do(form, "btUpdatePassword_Click", true);
                var a = Sub<frmAlterPassword>(form);
                Set(a, () => { F<TextBox>(a, "txtCurrent").Text = "errada"; F<TextBox>(a, "txtPassword").Text = "nova"; F<TextBox>(a, "txtConfirm").Text = "outra"; });
                Do(a, "btOK_Click");
                // The mismatch is reported first, even though the current password is also wrong.
                Assert.Equal("As senhas não conferem.", Text(a, "lblMessage"));
                Set(a, () => F<TextBox>(a, "txtConfirm").Text = "nova");
                Do(a, "btOK_Click");
                Assert.Equal("Senha atual inválida.", Text(a, "lblMessage"));
                Set(a, () => F<TextBox>(a, "txtCurrent").Text = "atual");
                Do(a, "btOK_Click");
                // Success closes the dialog, so the test waits for it to disappear.
                Assert.True(WaitFor(() => !Ui(form, () => Application.OpenForms.OfType<frmAlterPassword>().Any())));
            }
            finally { Close(form); }
            // The service is expected to accept the hash of the new password.
            Assert.True(s.Call(c => c.ValidateUser("Admin", Hash.Generate("nova"))));
        }
    }
}
