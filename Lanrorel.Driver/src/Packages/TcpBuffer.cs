/*
 * Holds a fixed 32768-byte (1024 * 32) array and a length starting at zero.
 */
namespace Lanrorel.Driver.Packages
{
    public class TcpBuffer
    {
        public int dataLength;
        public byte[] data;

        public TcpBuffer()
        {
            dataLength = 0;
            data = new byte[1024 * 32];
        }
    }
}
