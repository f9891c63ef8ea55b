using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrorel.ContractsWCF;
using Xunit;

namespace Lanrorel.Tests
{
    // The client's main window (frmInterface) against the service, started as the Windows service starts,
    // and the GSM board stand-in added to it. Needs a display (Xvfb).
    [Collection("configService.xml")]
    public class ClientTests
    {
        // Reads the form on its own thread, as the form's handlers do.
        internal static T Ui<T>(Form f, Func<T> read) { return (T)f.Invoke(read); }

        /// <summary>
        /// Polls every 200 ms until the condition holds or the deadline passes, then evaluates it
        /// once more. The result is therefore the condition's state at the end, not whether time
        /// ran out.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < deadline) Thread.Sleep(200);
            return condition();
        }

        // Runs frmInterface on its own thread against the service at servicePort and picks its one board in the Interface menu.
        internal static frmInterface Open(int servicePort)
        {
            frmInterface form = null;
            var ready = new ManualResetEvent(false);
            // The form is created and run on a thread of its own because Application.Run pumps
            // messages for the thread that made the form. _portToService is set by reflection
            // before Application.Run starts the form.
            new Thread(() =>
            {
                form = new frmInterface();
                typeof(frmInterface).GetField("_portToService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, servicePort);
                form.Shown += (s, e) => ready.Set();
                Application.Run(form);
            }) { IsBackground = true }.Start();
            // Invoke needs the form's window handle, so nothing touches the form until Shown has
            // fired. The wait is limited to 30 s.
            Assert.True(ready.WaitOne(30000));
            var menu = (ToolStripMenuItem)Ui(form, () => ((MenuStrip)form.Controls.Find("menuStrip2", true)[0]).Items["deviceToolStripMenuItem"]);
            // Exactly one board must be listed, the one the service was told to connect, before
            // the board is picked.
            Assert.Equal(1, Ui(form, () => menu.DropDownItems.Count));
            Ui(form, () => { menu.DropDownItems[0].PerformClick(); return 0; });
            return form;
        }

        [Fact]
        public void ShowsTheBoardsChannelStatesThenDisconnectedWhileTheServicePausesAndConnectedAfter()
        {
            var boardPort = BoardStub.FreePort();
            var board = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lanrorel.BoardStub.exe")}\" {boardPort} GSM")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            ServiceTests.Service service = null;
            Form form = null;
            try
            {
                board.StandardOutput.ReadLine();
                new Thread(() => board.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
                // These states are written before the service connects, so the first poll already
                // reports them.
                board.StandardInput.WriteLine("status 2 0");    // channel 3 absent
                board.StandardInput.WriteLine("status 4 16");   // channel 5 disabled
                service = new ServiceTests.Service();
                var factory = UtilWCF<IServiceWCF>.CreateService("localhost", service._portToConnect);
                // The board is connected through the service before the window opens. The factory
                // is aborted right away because only that one call is needed.
                Assert.Equal(ListenerClient.ConnectionStatus.Connected, factory.CreateChannel().Connect("127.0.0.1", boardPort, 5, "GSM"));
                factory.Abort();

                form = Open(service._portToConnect);

                var message = Ui(form, () => ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items["mensagemTexto"]);
                Func<string, CheckBox> channel = name => (CheckBox)form.Controls.Find(name, true)[0];
                var channels = (ComboBox)form.Controls.Find("cbChannelNumber", true)[0];
                // Thirty channels less the absent one leaves 29 items. Item numbers are one above
                // the board's channel indexes, so channel index 2 appears as item 3.
                Assert.True(WaitFor(() => Ui(form, () => channels.Items.Count) == 29));
                Assert.Equal("", Ui(form, () => message.Text));
                Assert.False(Ui(form, () => channels.Items.Contains(3) || channel("chGSM2").Enabled));
                Assert.True(Ui(form, () => channel("chGSM0").Enabled && channel("chGSM0").ForeColor == System.Drawing.Color.DarkGreen));
                Assert.Equal(System.Drawing.Color.DimGray, Ui(form, () => channel("chGSM4").ForeColor));

                // A state the board changes shows on the next poll.
                board.StandardInput.WriteLine("status 2 3");
                // Moving channel index 2 from absent to state 3 adds item 3 back and turns its box
                // Olive.
                Assert.True(WaitFor(() => Ui(form, () => channels.Items.Contains(3) && channel("chGSM2").ForeColor == System.Drawing.Color.Olive)));

                service.Pause();
                // Pausing the service must show the disconnected message; continuing it must clear
                // that message again.
                Assert.True(WaitFor(() => Ui(form, () => message.Text) == "Desconectado"));
                service.Continue();
                Assert.True(WaitFor(() => Ui(form, () => message.Text) == ""));
            }
            finally
            {
                // The form belongs to the thread that runs it, so it is closed through Invoke on
                // that thread.
                if (form != null) form.Invoke((MethodInvoker)form.Close);
                board.Kill();
                if (service != null) service.Stop();
            }
        }
    }
}
