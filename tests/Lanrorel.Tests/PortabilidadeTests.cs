/*
 * Runs portability lookups against a stub process that answers both proxied HTTP queries and
 * local-service posts from a two-number table. The fixture picks a free loopback port, starts the
 * stub under mono and waits for its first output line, and every test shares that one stub.
 * Identify wires a ServicePortabilidade to the stub and returns the operator that its
 * OnFindProvider event reported for the asked IP, number and channel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using Lanrorel.Portabilidade;
using Xunit;

namespace Lanrorel.Tests
{
    // Starts stubs/portabilidade (built beside the tests) on loopback with a small table.
    public class PortabilidadeStubFixture : IDisposable
    {
        public readonly int Port;
        readonly Process _stub;

        public PortabilidadeStubFixture()
        {
            // Binding to port 0 lets the OS pick a free port. The listener stops right away so the
            // stub can take that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string table = Path.GetTempFileName();
            // Each line maps a number to a dictionary entry. The library test expects entry 55341
            // to give operator 41.
            File.WriteAllText(table, "11987654321 55341\n11988887777 55321\n");
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            _stub = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(dir, "PortabilidadeStub.exe")}\" {Port} \"{table}\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the stub writes its first line, which is taken as the sign that it is
            // serving.
            _stub.StandardOutput.ReadLine();
        }

        public void Dispose() { _stub.Kill(); }
    }

    public class PortabilidadeTests : IClassFixture<PortabilidadeStubFixture>
    {
        readonly PortabilidadeStubFixture _stub;
        public PortabilidadeTests(PortabilidadeStubFixture stub) { _stub = stub; }

        // As ServiceWCF sets it up: settings, OnFindProvider handler, then ASyncIdentifyTask.
        int Identify(ServicePortabilidade p, string num)
        {
            p.User = "equip";
            p.Password = "senha";
            // The proxy and the local-service URL both point at the stub, so every server choice
            // reaches the same table.
            p.SetProxyConfig(new ProxyConfig { Enable = true, Host = "127.0.0.1", Port = _stub.Port });
            p.SetLocalServiceURL($"http://127.0.0.1:{_stub.Port}/");
            int found = -1;
            // Only a report for this IP, this number and channel 3 is kept. found stays -1 if none
            // comes.
            p.OnFindProvider += (ip, n, op, ch) => { if (ip == "127.0.0.1" && n == num && ch == 3) found = op; };
            p.ASyncIdentifyTask("127.0.0.1", num, 3);
            // found is read as soon as ASyncIdentifyTask returns, so only a report raised before
            // then counts.
            return found;
        }

        [Fact]
        public void NumberWithoutAreaCodeIsLookedUpWithIt()
        {
            // With AreaCode "11", "987654321" is expected to be looked up as 11987654321. Its
            // table entry 55341 gives 41.
            Assert.Equal(41, Identify(new ServicePortabilidade { AreaCode = "11" }, "987654321"));
        }

        [Fact]
        public void LocalServiceAnswersThroughItsEncryptedPost()
        {
            var p = new ServicePortabilidade();
            p.SetServer(ServerPortabilidade.ChosenServer.Combined);
            // The table maps 11988887777 to 55321, which is expected to come back as operator 21.
            Assert.Equal(21, Identify(p, "11988887777"));
        }

        [Fact]
        public void ExclusionListOperatorWinsOverLookup()
        {
            var p = new ServicePortabilidade();
            p.AddEntryToExclusion(new ServicePortabilidade.NumberEntry { Number = "11987654321", Provider = 12 });
            // The table alone would give 41; the exclusion entry's 12 is expected instead.
            Assert.Equal(12, Identify(p, "11987654321"));
        }

        [Fact]
        public void ReplaceRuleChangesTheOperator()
        {
            var p = new ServicePortabilidade();
            // 0x80 | 15 is 128 + 15 = 143, so a lookup that gives 41 is expected to be reported as
            // 143.
            p.Replaces.Add(new ServicePortabilidade.Replace { Old = 41, New = 0x80 | 15 });
            Assert.Equal(0x80 | 15, Identify(p, "11987654321"));
        }

        [Fact]
        public void UnknownNumberGives255()
        {
            // This number is not in the stub's table.
            Assert.Equal(255, Identify(new ServicePortabilidade(), "11900000000"));
        }

        [Fact]
        public void ARequestThatTimesOutGivesNotThePreviousAnswer()
        {
            var req = new WebRequestCtrl("http://vertele.com.br:8080/vertele/consulta?numero=11987654321",
                new ProxyConfig { Enable = true, Host = "127.0.0.1", Port = _stub.Port });
            // With a 5000 timeout the proxied query returns the stub's entry. The same object with
            // timeout 0 is expected to give null, not the earlier "55341".
            Assert.Equal("55341", req.Exec(5000));
            Assert.Null(req.Exec(0));
        }

        [Fact]
        public void LocalServiceFieldsKeepAPasswordWithFormCharacters()
        {
            // Each form character in the password is percent-encoded: & as %26, = as %3D, + as %2B
            // and % as %25. The user and the number pass through unchanged.
            Assert.Equal("equip=equip&pw=a%26b%3Dc%2B1%25&numero=11987654321", LocalService.ConstructData("11987654321", "equip", "a&b=c+1%"));
        }

        [Fact]
        public void SettingsRoundTripThroughXmlSerializer()
        {
            var p = new ServicePortabilidade();
            p.AddEntryToExclusion(new ServicePortabilidade.NumberEntry { Number = "11987654321", Provider = 12 });
            p.Replaces.Add(new ServicePortabilidade.Replace { Old = 41, New = 0x80 | 15 });
            Assert.Equal(p.GetAllEntryToExclusion(), RoundTrip(p.GetAllEntryToExclusion()));
            Assert.Equal(p.Replaces, RoundTrip(p.Replaces));
            Assert.Equal(ServerPortabilidade.ChosenServer.Combined, RoundTrip(ServerPortabilidade.ChosenServer.Combined));
            // Only the proxy's Port is compared after the round trip.
            Assert.Equal(8080, RoundTrip(new ProxyConfig { Enable = true, Host = "127.0.0.1", Port = 8080 }).Port);
        }

        static T RoundTrip<T>(T value)
        {
            // Serializes to an in-memory string and reads it back, so a type that XmlSerializer
            // cannot handle fails the test here.
            var xs = new XmlSerializer(typeof(T));
            var sw = new StringWriter();
            xs.Serialize(sw, value);
            return (T)xs.Deserialize(new StringReader(sw.ToString()));
        }
    }
}
