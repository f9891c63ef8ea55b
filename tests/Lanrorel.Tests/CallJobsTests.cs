/*
 * Drives the service's call jobs end to end: each test connects a Service to a BoardStub, types
 * board events or commands into the stub, and checks what comes back through the board's output
 * lines, listener events, downloaded files or the service's getters. The PortabilidadeStubFixture
 * is shared across the class and supplies the port that the lookup test points the proxy at. Tests
 * that switch settings on restore or stop them in finally blocks, because the service and its
 * files outlive a single test. The last two tests build ChannelMonitor and TimeCTRL directly, with
 * no service.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Lanrorel.ChannelControl;
using Lanrorel.ContractsWCF;
using Lanrorel.Portabilidade;
using Lanrorel.RecUtils;
using Xunit;
using static Lanrorel.Tests.ServiceTests;

namespace Lanrorel.Tests
{
    // The service's call jobs, on the service started through OnStart, the board and portability stand-ins.
    public class CallJobsTests : IClassFixture<PortabilidadeStubFixture>
    {
        const string Ip = "127.0.0.1";
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        readonly PortabilidadeStubFixture _portabilidade;
        public CallJobsTests(PortabilidadeStubFixture portabilidade) { _portabilidade = portabilidade; }

        /// <summary>
        /// Polls every 200 ms until ok holds or the time runs out, then asserts ok once more, so a
        /// condition that turns true just after the deadline still passes.
        /// </summary>
        static void Until(Func<bool> ok, int seconds = 15)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (!ok() && DateTime.Now < deadline) Thread.Sleep(200);
            Assert.True(ok());
        }

        /// <summary>
        /// Takes lines from the board's output until one contains text, waiting up to a second per
        /// take and 20 seconds in all. Lines that don't match are consumed, so a later call can't
        /// find a line that an earlier call passed over.
        /// </summary>
        static void Seen(BoardStub board, string text)
        {
            for (var deadline = DateTime.Now.AddSeconds(20); DateTime.Now < deadline;)
                if (board.Output.TryTake(out var line, 1000) && line.Contains(text)) return;
            throw new TimeoutException(text);
        }

        /// <summary>
        /// The test is ready only once GetDeviceID returns non-null, so every test starts with the
        /// board identified by the service.
        /// </summary>
        static Service Connected(BoardStub board)
        {
            var s = new Service();
            Call(s, c => c.Connect(Ip, board.Port));
            Until(() => Call(s, c => c.GetDeviceID(Ip)) != null);
            return s;
        }

        [Fact]
        public void ACallOnChannel3BecomesATicketLineThatWithoutALicenceIsNotWritten()
        {
            var file = Path.Combine(Dir, "Bilhetes", "bilhetes_" + Ip + ".csv");
            // Removes any ticket file from an earlier run, so the final assertion checks only what
            // this run wrote.
            File.Delete(file);
            using (var board = new BoardStub())
            {
                var s = Connected(board);
                var client = new ListenerClient(Ip, board.Port) { EnableTicketRecord = true };
                var tickets = new BlockingCollection<string>();
                client.TicketMessage += (ip, line) => tickets.Add(line);
                try
                {
                    Call(s, c => { c.SetEnableBilhetagem(Ip, true); return 0; });
                    client.Start();
                    Until(() => client.Active);
                    // The pauses spread the call over a few seconds before status 1 ends it and
                    // the ticket line is raised.
                    Thread.Sleep(2500);
                    board.Type("event GSM03 --> E11987654321 R200");
                    board.Type("status 2 3");
                    Thread.Sleep(3500);
                    board.Type("status 2 1");
                    Assert.True(tickets.TryTake(out var ticket, 10000));
                    // The ticket starts with the dialled number, the R value and the channel from
                    // the typed event.
                    Assert.StartsWith("11987654321;200;99;03;0001;", ticket);
                    Thread.Sleep(1000);
                    Assert.False(File.Exists(file));
                }
                finally { client.Cancel(); s.Stop(); }
            }
        }

        [Fact]
        public void LookupAnswersTheBoardAndTheCallLogDownloadsByItsListedName()
        {
            using (var board = new BoardStub())
            {
                var s = Connected(board);
                try
                {
                    // Points the portability proxy at the shared stub's port before turning the
                    // call log on, so the lookup below goes to the stub.
                    Call(s, c => { c.SetProxyConfig(new ProxyConfig { Enable = true, Host = Ip, Port = _portabilidade.Port }); c.SetEnableCallLog(true); return 0; });
                    Assert.True(Call(s, c => c.GetEnableCallLog()));
                    board.Type("assoc 1 3");
                    board.Type("num 3 11987654321");
                    Seen(board, "PCT 51 [03 29]");

                    // Single fails unless exactly one listed file has the log's name, which is
                    // built from the board's address.
                    var name = Call(s, c => c.ListFiles()).Single(f => f == "callLog " + Ip + ".log");
                    var log = Call(s, c =>
                    {
                        Assert.True(c.OpenFile(name) > 0);
                        var text = new StringBuilder();
                        // Reads chunks until DownloadNext returns null or an empty array, then
                        // DropFiles releases the opened file.
                        for (byte[] b; (b = c.DownloadNext()) != null && b.Length > 0;) text.Append(Encoding.UTF8.GetString(b));
                        c.DropFiles();
                        return text.ToString();
                    });
                    Assert.Contains("Canal 1 -> GSM 3.", log);
                    Assert.Contains("Canal 3 -> 11987654321. Fidelizado para:41", log);
                }
                finally { Call(s, c => { c.SetEnableCallLog(false); return 0; }); s.Stop(); }
            }
        }

        [Fact]
        public void AnInvalidLicenceIsRefusedAndALicensedServerAnswersTheBoard255()
        {
            using (var board = new BoardStub())
            {
                var s = Connected(board);
                try
                {
                    var id = Call(s, c => c.GetDeviceID(Ip));
                    // Neither the refused licence nor an empty installed list may enable the call
                    // log or the other features for this device.
                    Assert.False(Call(s, c => c.ApplyLicense(id, "bm90IGEgbGljZW5jZQ==")));
                    Assert.Empty(Call(s, c => c.GetAllIntalledLicenses()));
                    Assert.False(Call(s, c => c.GetLicenseEnableCallLog(id) || c.GetLicenseEnableOthers(id)));

                    Call(s, c => { c.SetServerPortabilidade(ServerPortabilidade.ChosenServer.Telein); return 0; });
                    board.Type("num 4 11987654321");
                    // FF is the 255 named by the test: the answer sent for channel 4 with the
                    // Telein server chosen.
                    Seen(board, "PCT 51 [04 FF]");
                }
                finally { s.Stop(); }
            }
        }

        [Fact]
        public void AnEnabledMonitorInItsWindowTestsTheBoardsChannelsAndStartUpRestoresTheSavedConfig()
        {
            var file = Path.Combine(Dir, "autoTesteConfig.xml");
            using (var board = new BoardStub())
            {
                var s = Connected(board);
                try
                {
                    // The window runs from today's midnight plus 86399 seconds, which is 23:59:59,
                    // so the current time always falls inside it.
                    Call(s, c => { c.SetMonitorStartStop(Ip, DateTime.Today, DateTime.Today.AddSeconds(86399)); c.SetEnableAutoTeste(Ip, true); c.SaveAutoTesteConfig(); return 0; });
                    Seen(board, "PCO 43 [03 3F 00 00 01]");

                    Call(s, c => { c.SetEnableAutoTeste(Ip, false); return 0; });
                    Assert.False(Call(s, c => c.GetEnableAutoTeste(Ip)));
                    // StartUp reads back the configuration saved before the flag was turned off,
                    // so the flag returns to true.
                    Call(s, c => { c.StartUp(); return 0; });
                    Assert.True(Call(s, c => c.GetEnableAutoTeste(Ip)));
                }
                finally { s.Stop(); File.Delete(file); }
            }
        }

        [Fact]
        public void AChannelAddedWithItsOperatorsReportsItsFinishedCall()
        {
            var monitor = new ChannelMonitor(Ip);
            Call finished = null;
            // The handler keeps the last finished call, and only FinalizeCall can set it.
            monitor.FinalizeCall += (ip, channel, call) => finished = call;
            monitor.AddChannel(2, 41, 0);
            // Channels[0] is the channel just added by AddChannel.
            monitor.Channels[0].StartNewCall("11987654321", "200", StatusConstantes.TypeCall.OUTBOUND);
            monitor.Channels[0].Call.Stop(StatusConstantes.TerminationType.SUCCESS);
            Assert.NotNull(finished);
        }

        [Fact]
        public void AnOvernightTestWindowHoldsTheHoursAfterMidnight()
        {
            // Begins in two hours and ends in one: the window that began yesterday holds now (past 22:00 it is a daytime one).
            var now = DateTime.Now;
            var window = new TimeCTRL(now.AddHours(2), now.AddHours(1));
            Assert.True(window.TestStart());
            window.Restart();
            Assert.True(window.IsInWindow());
        }
    }
}
