/*
 * Exercises the service's device jobs through its WCF contract against a BoardStub process. One
 * test connects a board, names it, saves the configuration, empties the list, and then checks that
 * a second service restores the saved board from configService.xml. The other test sends requests
 * to the board and reads the replies and channel states back through the service, including
 * changing a channel's number and group. Results arrive asynchronously, so reads go through Until,
 * which polls instead of reading once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lanrorel.ContractsWCF;
using Xunit;
using static Lanrorel.Tests.ServiceTests;
using Commands = Lanrorel.Driver.Enumeradores.MCRequestCommands;

namespace Lanrorel.Tests
{
    // The service's device jobs, on the service started through OnStart and the board stand-in.
    // ServiceTests' collection: both write and delete configService.xml.
    [Collection("configService.xml")]
    public class DeviceJobsTests
    {
        /// <summary>
        /// Path of the configuration file beside the service assembly; this is the file a saved
        /// configuration is written to.
        /// </summary>
        static readonly string Config = Path.Combine(Path.GetDirectoryName(typeof(ServiceWCF).Assembly.Location), "configService.xml");

        /// <summary>
        /// Polls get every 200 ms for up to 15 s until ok accepts the value. On timeout it still
        /// returns the last value, so the caller's assertion shows what actually came back.
        /// </summary>
        static T Until<T>(Func<T> get, Func<T, bool> ok)
        {
            var value = get();
            for (var deadline = DateTime.Now.AddSeconds(15); !ok(value) && DateTime.Now < deadline; value = get())
                Thread.Sleep(200);
            return value;
        }

        [Fact]
        public void ABoardIsConnectedListedAndRemovedAndWhenSavedComesBackAfterARestart()
        {
            // "localhost": a saved board must not take the place of 127.0.0.1 in services other tests start meanwhile.
            const string Ip = "localhost";
            using (var board = new BoardStub())
            {
                // The expected device ID is the hex text of six fixed bytes followed by the
                // board's port, high byte first. "X" does not pad, so 0 becomes "0"; port 5000
                // (0x1388) adds "13" and then "88".
                var id = string.Concat(new byte[] { 0x4C, 0x52, 0x42, 0x53, 0, 1, (byte)(board.Port >> 8), (byte)board.Port }.Select(b => b.ToString("X")));
                var first = new Service();
                try
                {
                    Assert.Equal(ListenerClient.ConnectionStatus.Connected, Call(first, c => c.Connect(Ip, board.Port)));
                    // Polls until the only listed device reports that ID.
                    var device = Call(first, c => Until(() => c.GetAllDevices().Single(), d => d.ID == id));
                    Assert.Equal(DeviceType.M50C, device.Info.TypeDevice);
                    Assert.True(Call(first, c => c.Active(Ip) && c.SetDeviceID(Ip, "placa1") && c.GetDeviceID(Ip) == "placa1" && c.GetDeviceIP("placa1") == Ip));
                    // Nothing listens on a fresh free port, so connecting there must report
                    // CantConnect.
                    Assert.Equal(ListenerClient.ConnectionStatus.CantConnect, Call(first, c => c.Connect("127.0.0.1", BoardStub.FreePort())));
                    // The entry from the failed connect is removed before SaveConfig, so only the
                    // localhost board is saved. The localhost board is removed only after saving,
                    // so the file keeps it while the running list becomes empty.
                    Call(first, c => { c.RemoveDevice("127.0.0.1"); c.SaveConfig(); c.RemoveDevice(Ip); return 0; });
                    Assert.Empty(Call(first, c => c.GetAllDevices()));
                }
                finally { first.Stop(); }

                var second = new Service();
                try
                {
                    // A session per try: StartUp, sent by the service itself, needs the one session to be free.
                    Assert.True(Until(() => Call(second, c => c.Active(Ip)), a => a));
                    // Once the second service has restored the board, the file is deleted so it
                    // cannot carry over. The finally block deletes it again in case an earlier
                    // step failed.
                    File.Delete(Config);
                    Assert.Equal(board.Port, Call(second, c => c.GetAllDevices().Single().Port));
                    // After RemoveAllDevices the board must be neither active nor listed, so the
                    // expression must be false.
                    Assert.False(Call(second, c => { c.RemoveAllDevices(); return c.Active(Ip) || c.GetAllDevices().Any(); }));
                }
                finally { second.Stop(); File.Delete(Config); }
            }
        }

        [Fact]
        public void RequestsAndChannelStatesOfTheBoardComeBackThroughTheService()
        {
            const string Ip = "127.0.0.1";
            using (var board = new BoardStub())
            {
                var s = new Service();
                try
                {
                    Assert.Equal(ListenerClient.ConnectionStatus.Connected, Call(s, c => c.Connect(Ip, board.Port)));
                    var mac = new List<byte> { 0x00, 0x1A, 0x4C, 0x12, 0x34, 0x56 };
                    var reply = Call(s, c =>
                    {
                        c.SendData(Ip, Commands.SetMac, mac);
                        c.SendData(Ip, Commands.GetMac);
                        // Returns null until data is available and contains a GetMac reply; Until
                        // keeps polling until it is not null.
                        return Until(() => c.DataAvaliable() ? c.GetData().FirstOrDefault(d => d.Identifier == Commands.GetMac) : null, d => d != null);
                    });
                    Assert.Equal(mac, reply.Data);
                    Assert.Equal(Ip, reply.Ip);
                    // A reply that comes in after ClearData is not cleared: try again, with a broken ClearData each try fails.
                    Assert.DoesNotContain(Call(s, c => Until(() => { c.SendData(Ip, Commands.GetMac); Thread.Sleep(1000); c.ClearData(); return c.GetData(); },
                        l => !l.Any(d => d.Identifier == Commands.GetMac))), d => d.Identifier == Commands.GetMac);

                    board.Type("status 2 3");
                    var channels = Call(s, c => Until(() => c.GetMonitorChannel(Ip), l => l != null && l.Single(ch => ch.ID == 2).CurrentStatus == 3));
                    Assert.Equal(30, channels.Count);
                    Assert.Equal(1, channels.Single(ch => ch.ID == 0).CurrentStatus);
                    channels.Single(ch => ch.ID == 2).Number = "11987654321";
                    channels.Single(ch => ch.ID == 2).GroupID = 4;
                    // The list read from the service is edited in place and sent back whole.
                    // Reading it again must show the new number and group on channel 2.
                    var changed = Call(s, c => { c.SetMonitorChannelConfig(Ip, channels); return c.GetMonitorChannel(Ip).Single(ch => ch.ID == 2); });
                    Assert.Equal("11987654321", changed.Number);
                    Assert.Equal(4, changed.GroupID);
                }
                finally { s.Stop(); }
            }
        }
    }
}
