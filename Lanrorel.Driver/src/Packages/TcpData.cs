/*
 * Pairs a type byte with a fixed 1024-byte array and a length starting at zero.
 */
namespace Lanrorel.Driver.Packages
{
    public class TcpData
    {
        public byte type;
        public int dataLength;
        public byte[] data;

        public TcpData()
        {
            dataLength = 0;
            data = new byte[1024];
        }
    }
}
