/*
 * These tests run the Windows service in-process through a subclass that chooses free ports and
 * calls OnStart. Each WCF call goes over a fresh channel that is torn down afterwards. The tests
 * cover a password saved to disk and read back by a second instance, pause and continue,
 * downloading a file byte for byte, a custom command, and the encrypted XML helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Lanrorel.ContractsWCF;
using Lanrorel.RecUtils;
using Xunit;

namespace Lanrorel.Tests
{
    // Starts the Windows service's own OnStart (host, readiness StartUp -> InitService) on free ports.
    [Collection("configService.xml")]
    public class ServiceTests
    {
        internal class Service : InterfaceService.InterfaceService
        {
            /// <summary>
            /// Both ports are set before OnStart runs, and the tests reach each host through these
            /// same fields.
            /// </summary>
            public Service() { _portToConnect = BoardStub.FreePort(); _portSMS = BoardStub.FreePort(); OnStart(new string[0]); }
            public void Pause() { OnPause(); }
            public void Continue() { OnContinue(); }
            public void Stop() { OnStop(); }
        }

        // One call on a fresh session, as the client makes it; the session closes after it.
        internal static T Call<T>(Service s, Func<IServiceWCF, T> f)
        {
            // Abort in the finally block tears the factory down even when f throws, so every Call
            // starts with a new session.
            var factory = UtilWCF<IServiceWCF>.CreateService("localhost", s._portToConnect);
            try { return f(factory.CreateChannel()); }
            finally { factory.Abort(); }
        }

        /// <summary>
        /// The file sits beside the service assembly. The Collection attribute keeps xUnit from
        /// running tests that share it in parallel.
        /// </summary>
        static readonly string Config = Path.Combine(Path.GetDirectoryName(typeof(ServiceWCF).Assembly.Location), "configService.xml");

        [Fact]
        public void SavedPasswordIsRestoredWhenTheServiceStartsAgain()
        {
            // Deleting the config makes the first instance start from its defaults. With no saved
            // config, the test expects Admin to be accepted with this hash.
            File.Delete(Config);
            var first = new Service();
            try
            {
                Assert.True(Call(first, c => c.ValidateUser("Admin", "da33898f0746fbdb8ec42c92a6f36f9820888416")));
                Assert.False(Call(first, c => c.ValidateUser("Admin", Hash.Generate("nova"))));
                // Only a session that logged in changes the password.
                Assert.False(Call(first, c => c.AlterUserPassword(Hash.Generate("nova"))));
                // All three steps run in one session, so the login carries over to
                // AlterUserPassword. The && operators skip the later steps as soon as one fails.
                Assert.True(Call(first, c => c.ValidateUser("Admin", "da33898f0746fbdb8ec42c92a6f36f9820888416") && c.AlterUserPassword(Hash.Generate("nova")) && c.ValidateUser("Admin", Hash.Generate("nova"))));
                // The lambda returns 0 only because Call needs a result type.
                Call(first, c => { c.SaveConfig(); return 0; });
            }
            finally { first.Stop(); }

            var second = new Service();
            try
            {
                // Only InitService, run by the readiness call at start, brings the saved password back.
                var deadline = DateTime.Now.AddSeconds(15);
                // Polls every 200 ms until the new password works or 15 seconds pass. The
                // assertion after the loop gives the final verdict.
                while (!Call(second, c => c.ValidateUser("Admin", Hash.Generate("nova"))) && DateTime.Now < deadline)
                    Thread.Sleep(200);
                Assert.True(Call(second, c => c.ValidateUser("Admin", Hash.Generate("nova"))));
                Assert.False(Call(second, c => c.ValidateUser("Admin", "da33898f0746fbdb8ec42c92a6f36f9820888416")));
            }
            finally { second.Stop(); File.Delete(Config); }
        }

        [Fact]
        public void PauseClosesBothServicesAndContinueBringsThemBack()
        {
            var s = new Service();
            try
            {
                s.Pause();
                // While the service is paused, any exception from the call counts as a pass.
                Assert.ThrowsAny<Exception>(() => Call(s, c => c.TestConnection()));
                s.Continue();
                Assert.True(Call(s, c => c.TestConnection()));

                // This checks that the SMS host on the second port is also back after Continue.
                // The test expects status 1 right after sending.
                var sms = UtilWCF<IServiceSMS>.CreateServiceSMS("localhost", s._portSMS);
                var channel = sms.CreateChannel();
                var id = channel.SendMessage("11987654321", "teste");
                Assert.Equal(1u, channel.GetMessageStatus(id));
                sms.Abort();
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void ACallLogWithAccentsDownloadsAsItIsOnDisk()
        {
            // The space and the accents in the content check that the name and the bytes survive
            // unchanged. OpenFile is given only the bare name, so the service must find the file
            // in this directory.
            var file = Path.Combine(Path.GetDirectoryName(Config), "callLog acentos.log");
            var bytes = Encoding.UTF8.GetBytes("Ligação não atendida\r\n");
            File.WriteAllBytes(file, bytes);
            var s = new Service();
            try
            {
                // OpenFile must report the byte length, not the character count. A single
                // DownloadNext must return the whole small file, with no re-encoding.
                Assert.Equal(bytes, Call(s, c => { Assert.Equal(bytes.Length, c.OpenFile("callLog acentos.log")); var b = c.DownloadNext(); c.DropFiles(); return b; }));
            }
            finally { s.Stop(); File.Delete(file); }
        }

        [Fact]
        public void AnEncryptedXmlFileTakesItsPasswordAndIsRewrittenWhole()
        {
            var file = Path.GetTempFileName();
            try
            {
                EncryptedXML<List<string>>.Write(file, new List<string> { "um", "dois" }, "senha");
                Assert.DoesNotContain("dois", File.ReadAllText(file));
                Assert.Equal(new[] { "um", "dois" }, EncryptedXML<List<string>>.Read(file, "senha"));

                // A longer write followed by a shorter one checks that Write replaces the file. If
                // it wrote over the old content in place, the longer write's trailing bytes would
                // remain.
                EncryptedXML<List<string>>.Write(file, new List<string> { "um", "dois", "tres", "quatro" });
                EncryptedXML<List<string>>.Write(file, new List<string> { "um" });
                Assert.Equal(new[] { "um" }, EncryptedXML<List<string>>.Read(file));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void CustomCommandOneOpensTheServiceAgain()
        {
            var s = new Service();
            try
            {
                // OnCustomCommand is protected on ServiceBase, so reflection calls it with command
                // 1.
                typeof(System.ServiceProcess.ServiceBase).GetMethod("OnCustomCommand", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(s, new object[] { 1 });
                Assert.True(Call(s, c => c.TestConnection()));
            }
            finally { s.Stop(); }
        }
    }
}
