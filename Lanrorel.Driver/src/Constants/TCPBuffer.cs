/*
 * Two buffer sizes, 1500 and 400, equal to TCPPacket's Tx and Rx sizes.
 */
namespace Lanrorel.Driver.Constants
{
    public class TCPBuffer
    {
        public const short _size_Tcp_Buffer_Tx = 1500;
        public const short _size_Tcp_Buffer_Rx = 400;
    }
}
