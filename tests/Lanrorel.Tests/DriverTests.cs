using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Lanrorel.Driver;
using Lanrorel.Driver.Interfaces;
using Xunit;
using Commands = Lanrorel.Driver.Enumeradores.MCRequestCommands;

namespace Lanrorel.Tests
{
    // Starts stubs/board (built beside the tests) on a free loopback port; Type() sends it a line on its standard input.
    public class BoardStub : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the port is already chosen when
        /// the command line is built.
        /// </summary>
        public readonly int Port = FreePort();
        public readonly BlockingCollection<string> Output = new BlockingCollection<string>(); // its standard output lines
        readonly Process _board;

        public BoardStub(string type = "GSM")
        {
            var ready = new ManualResetEventSlim();
            _board = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lanrorel.BoardStub.exe")}\" {Port} {type}")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // Every non-null output line is queued in Output. A line containing "listening"
            // releases the constructor.
            _board.OutputDataReceived += (s, e) => { if (e.Data != null) Output.Add(e.Data); if (e.Data != null && e.Data.Contains("listening")) ready.Set(); };
            _board.BeginOutputReadLine();
            ready.Wait(20000);
        }

        public static int FreePort()
        {
            // Binding to port 0 lets the system pick a free loopback port; the listener is stopped
            // at once so the caller can bind that port itself.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Type(string line) { _board.StandardInput.WriteLine(line); _board.StandardInput.Flush(); }

        public void Dispose() { _board.Kill(); }
    }

    public class DriverTests
    {
        // What a configuration source (ListenerClient) does: raise OnRequestConfig for MG4C to send.
        class Requests : IProviderConfig
        {
            public event AudioProviderConfigEventHandler OnRequestConfig;
            /// <summary>
            /// Raises the event directly, so Send throws NullReferenceException if nothing has
            /// subscribed; Connected registers the object with MG4C first.
            /// </summary>
            public void Send(Commands c, List<byte> data = null) => OnRequestConfig(c, data);
        }

        /// <summary>
        /// Takes replies until one has the wanted command and passes ok, discarding every reply
        /// taken before it. It throws TimeoutException, carrying the command's name, once 10 s have
        /// passed with nothing matching.
        /// </summary>
        static List<byte> Reply(BlockingCollection<(Commands, List<byte>)> replies, Commands wanted, Func<List<byte>, bool> ok = null)
        {
            var until = DateTime.Now.AddSeconds(10);
            // The remaining time is clamped at zero because TryTake rejects a negative timeout.
            // After the deadline it only drains replies that are already queued.
            while (replies.TryTake(out var r, until - DateTime.Now > TimeSpan.Zero ? until - DateTime.Now : TimeSpan.Zero))
                if (r.Item1 == wanted && (ok == null || ok(r.Item2))) return r.Item2;
            throw new TimeoutException(wanted.ToString());
        }

        // An MG4C connected to the board: requests go through requests, and its replies into replies.
        static MG4C Connected(BoardStub board, CancellationToken token, Requests requests, BlockingCollection<(Commands, List<byte>)> replies)
        {
            var mg = new MG4C();
            mg.RegisterMGRequestListener(requests);
            // This handler is attached first, so every reply is queued, even when a handler added
            // later throws.
            mg.OnResponseRequest += (c, d) => replies.Add((c, d));
            var connected = new ManualResetEventSlim();
            mg.OnConnected += (p, o) => connected.Set();
            // Connect runs on a pool task so the test thread can wait for OnConnected; cancelling
            // the token is how tests end it.
            Task.Run(() => mg.Connect("127.0.0.1", board.Port, token));
            Assert.True(connected.Wait(10000));
            return mg;
        }

        [Fact]
        public void DriverConnectsToTheBoardSetsAndGetsAndPollsItsChannels()
        {
            using (var board = new BoardStub())
            using (var cts = new CancellationTokenSource())
            {
                var requests = new Requests();
                var replies = new BlockingCollection<(Commands, List<byte>)>();
                Connected(board, cts.Token, requests, replies);

                requests.Send(Commands.SetMac, new List<byte> { 0x00, 0x1A, 0x4C, 0x12, 0x34, 0x56 });
                // Waiting for the SetMac reply guarantees the GetMac request is sent only after
                // the set has been answered.
                Reply(replies, Commands.SetMac);
                requests.Send(Commands.GetMac);
                Assert.Equal(new byte[] { 0x00, 0x1A, 0x4C, 0x12, 0x34, 0x56 }, Reply(replies, Commands.GetMac));

                board.Type("status 2 3");
                // A status packet has 30 bytes, and byte 2 is the state typed for channel 2.
                // Earlier status packets that do not show 3 yet are skipped.
                Assert.Equal(30, Reply(replies, Commands.StatusGSM, s => s[2] == 3).Count);
                cts.Cancel();
            }
        }

        [Fact]
        public void ABoardThatIsNotThereCantConnect()
        {
            using (var cts = new CancellationTokenSource())
            {
                var mg = new MG4C();
                var cantConnect = new ManualResetEventSlim();
                // Nothing listens on the free port, so the connect attempt must raise
                // OnCantConnect and leave Active false.
                mg.OnCantConnect += (p, o) => cantConnect.Set();
                var port = BoardStub.FreePort();
                Task.Run(() => mg.Connect("127.0.0.1", port, cts.Token, 1));
                Assert.True(cantConnect.Wait(10000));
                Assert.False(mg.Active);

                // It tries again after its reconnect time, and is connected once the board is there.
                var board = new TcpListener(IPAddress.Loopback, port);
                // The listener never accepts, but the system completes the TCP handshake for its
                // queue, which is enough for the driver's retry to succeed.
                board.Start();
                Assert.True(SpinWait.SpinUntil(() => mg.Active, 10000));
                cts.Cancel();
                board.Stop();
            }
        }

        [Fact]
        public void AListenerThatThrowsDoesNotGetTheSameReplyAgain()
        {
            using (var board = new BoardStub())
            using (var cts = new CancellationTokenSource())
            {
                var requests = new Requests();
                var replies = new BlockingCollection<(Commands, List<byte>)>();
                var macs = 0;
                // The listener throws only on the first GetMac reply: macs++ compares the old
                // value, 0, and then counts up.
                Connected(board, cts.Token, requests, replies).OnResponseRequest += (c, d) => { if (c == Commands.GetMac && macs++ == 0) throw new InvalidOperationException(); };

                requests.Send(Commands.GetMac);
                Reply(replies, Commands.GetMac);
                requests.Send(Commands.SetMac, new List<byte> { 0x00, 0x1A, 0x4C, 0x12, 0x34, 0x56 });
                Reply(replies, Commands.SetMac);
                // If the GetMac reply had been raised again, the throwing listener would have
                // counted it, and macs would be above 1 by the time the later SetMac reply is
                // seen.
                Assert.Equal(1, macs);
                cts.Cancel();
            }
        }

        // The driver's socket loop (StructuredSocket) is internal; these cases reach it by reflection.
        static readonly Type Loop = typeof(MG4C).Assembly.GetType("ConnectionTester.StructuredSocket", true);
        /// <summary>
        /// Run calls a public method with no parameters, and Get reads a public property, on a
        /// StructuredSocket instance.
        /// </summary>
        static object Run(object socket, string method) => Loop.GetMethod(method).Invoke(socket, null);
        static T Get<T>(object socket, string property) => (T)Loop.GetProperty(property).GetValue(socket);

        [Fact]
        public void TheDriverSocketConnectsAgainWhenTheBoardClosesTheLink()
        {
            var board = new TcpListener(IPAddress.Loopback, 0);
            board.Start();
            var socket = Activator.CreateInstance(Loop, "127.0.0.1", ((IPEndPoint)board.LocalEndpoint).Port);
            Run(socket, "Start");
            // The first connection is accepted and closed at once. The loop must then connect
            // again, which the second accept must see within 10 s.
            board.AcceptTcpClient().Close();
            Assert.True(board.AcceptTcpClientAsync().Wait(10000));
            Run(socket, "Stop");
            board.Stop();
        }

        [Fact]
        public void TheDriverSocketStartsAgainAfterStop()
        {
            var board = new TcpListener(IPAddress.Loopback, 0);
            board.Start();
            var socket = Activator.CreateInstance(Loop, "127.0.0.1", ((IPEndPoint)board.LocalEndpoint).Port);
            Run(socket, "Start");
            Assert.True(SpinWait.SpinUntil(() => Get<bool>(socket, "Connected"), 10000));
            Run(socket, "Stop");
            // Waits until the loop has really stopped before starting it again, so Start is tested
            // on a stopped loop rather than a running one.
            Assert.True(SpinWait.SpinUntil(() => !Get<bool>(socket, "IsRunning"), 10000));
            Run(socket, "Start");
            Assert.True(SpinWait.SpinUntil(() => Get<bool>(socket, "Connected"), 10000));
            Run(socket, "Stop");
            board.Stop();
        }

        [Fact]
        public void AFailedConnectClosesItsSocketBeforeTheNextTry()
        {
            var socket = Activator.CreateInstance(Loop, "127.0.0.1", BoardStub.FreePort());
            // Cycles of 200 ms make the failed attempts follow one another quickly.
            Loop.GetProperty("MilisecondsBetweenCycles").SetValue(socket, 200);
            var dev = Loop.GetField("_dev", BindingFlags.NonPublic | BindingFlags.Instance);
            // Reads the socket of the current attempt from the private _dev field; it is null
            // until the first attempt has made one.
            Func<Socket> current = () => ((Lanrorel.ConnectionTester.ConstTypes.ConnectionDevice)dev.GetValue(socket)).DevConnection?.ConnSocket;
            Run(socket, "Start");
            Assert.True(SpinWait.SpinUntil(() => current() != null, 10000));
            var first = current();
            // A different socket object means the next attempt has begun.
            Assert.True(SpinWait.SpinUntil(() => current() != first, 10000));
            Run(socket, "Stop");
            // Available throws ObjectDisposedException on a closed socket, which shows the first
            // attempt's socket was closed.
            Assert.Throws<ObjectDisposedException>(() => first.Available);
        }
    }
}
