/*
 * Holds a channel, packet ID, status and a fixed 32768-byte data array; all numeric fields,
 * DataLength included, start at zero.
 */
namespace Lanrorel.Driver.Packages
{
    public class DpaTxBufferData
    {
        public byte Channel;
        public int PacketID;
        public byte Status;
        public int DataLength;
        public byte[] Data;

        public DpaTxBufferData()
        {
            Channel = 0;
            PacketID = 0;
            Status = 0;

            DataLength = 0;
            Data = new byte[32768];
        }
    }
}
