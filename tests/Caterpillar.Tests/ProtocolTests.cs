using ASCOM.Caterpillar;
using Xunit;

namespace Caterpillar.Tests
{
    public class ProtocolTests
    {
        private readonly SharedResources.SLPBase slp = new SharedResources.SLPBase();

        [Fact]
        public void CheckRxGivesTheValueAfterTheEcho()
        {
            Assert.Equal("22", slp.checkRx("!seletek echo 22#", "!seletek echo 22:22#"));
            Assert.Equal("", slp.checkRx("!dome setpark#", "!dome setpark:#"));
        }

        [Fact]
        public void CheckRxGivesEmptyForErrorAndNullForAnythingElse()
        {
            Assert.Equal("", slp.checkRx("!dome getaz#", "!error unsupported#"));
            Assert.Null(slp.checkRx("!dome getaz#", "!dome status:0#"));
        }

        [Fact]
        public void CommandIsSupportedOnlyWhenTheEchoMatches()
        {
            // A command counts as supported only when the reply echoes it; an error or an unframed
            // reply does not.
            Assert.True(slp.commandIsSupported("!dome getaz#", "!dome getaz:12.0#"));
            Assert.False(slp.commandIsSupported("!dome getaz#", "!error unsupported#"));
            Assert.False(slp.commandIsSupported("!dome getaz#", "garbage#"));
        }
    }
}
