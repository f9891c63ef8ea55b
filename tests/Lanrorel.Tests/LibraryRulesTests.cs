using Lanrorel.Portabilidade;
using Lanrorel.Security;
using Xunit;

namespace Lanrorel.Tests
{
    public class LibraryRulesTests
    {
        [Fact]
        public void PortabilityReplyGivesItsOperatorOr255()
        {
            var server = new ServerPortabilidade(ServerPortabilidade.ChosenServer.Vertele);
            Assert.Equal(41, server.GetDictionaryEntry("55341"));
            Assert.Equal(255, server.GetDictionaryEntry("nada"));
            Assert.Equal(255, server.GetDictionaryEntry("55211"));
        }

        [Fact]
        public void InvalidActivationCodeIsRefused()
        {
            var control = new LicenseControl();
            Assert.False(control.AddLicense("0011223344556677", "not-a-code"));
            Assert.Empty(control.GetAllLicenses());
        }
    }
}
