/*
 * Checks byte layouts the M3C code builds: the I2C read and write packets for a board address, and
 * a GSM configuration written to its config array and read back into a fresh object.
 */
using System.Linq;
using Lanrorel.ProtocolControl;
using Lanrorel.ProtocolControl.M3C;
using Xunit;

namespace Lanrorel.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void I2CReadAndWritePacketsHoldTheBoardsBytes()
        {
            // The 16-bit address 0xFC00 is split high byte first into 0xFC and 0x00.
            Assert.Equal(new byte[] { 0x50, 0x0C, 0xFC, 0x00, 64 }, new I2CReadPacket(0x50, 0xFC00).GetData());

            var write = new I2CWritePacket(0x50, (ushort)0xDC08, new byte[] { 1, 2, 3 }).GetData();
            // 69 bytes = 5 leading bytes (the fifth is 3, matching the data length here) + 3 data
            // bytes + 61 zero bytes.
            Assert.Equal(69, write.Count);
            Assert.Equal(new byte[] { 0x50, 0x0B, 0xDC, 0x08, 3, 1, 2, 3 }, write.Take(8));
            Assert.All(write.Skip(8), b => Assert.Equal(0, b));
        }

        [Fact]
        public void GsmConfigurationReadsBackWhatItWrote()
        {
            var sent = new ConfigurationM3C
            {
                EnableCallback = true, EnableCorpPlan = true, DigitosLocais = 9, LocalDDD = 11,
                TxLevel = 2, OperadoraSimCard1 = 41, MaxOutCall = 7, Operadora1BandIndex = 3, PinOP1 = "12"
            };
            // After a 0 is written here, InitialDigits[0] is expected to read back as 1; the other
            // fields are expected unchanged.
            sent.InitialDigits[0] = 0;

            var read = new ConfigurationM3C();
            read.SetConfigArray(sent.GetConfigArray());

            Assert.True(read.EnableCallback && read.EnableCorpPlan && !read.EnableBlockID);
            Assert.Equal(new[] { 9, 11, 2, 41, 7, 3 }, new[] { read.DigitosLocais, read.LocalDDD, read.TxLevel, read.OperadoraSimCard1, read.MaxOutCall, read.Operadora1BandIndex });
            Assert.Equal(1, read.InitialDigits[0]);
            Assert.Equal("12", read.PinOP1);
        }
    }
}
