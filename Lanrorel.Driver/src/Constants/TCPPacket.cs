/*
 * Layout of a packet with the shared six-byte header, start code 10 and version 0, where the byte
 * at offset 1 is a type rather than a function. Tx types are 0, 1 and 2, and each Rx type is its
 * Tx type plus 128: poll 0/128, loopback 1/129 and data 2/130.
 */
namespace Lanrorel.Driver.Constants
{
    public class TCPPacket
    {
        public const byte _pos_Tcp_Header_StartCode = 0;
        public const byte _pos_Tcp_Header_Type = 1;
        public const byte _pos_Tcp_Header_Version = 2;
        public const byte _pos_Tcp_Header_DataLength = 3;
        public const byte _pos_Tcp_Header_CheckSum = 5;
        public const byte _pos_Tcp_Data_Data = 6;
        public const byte _pos_Tcp_Data_Checksum = 0;
        public const byte _pos_Tcp_Header = 0;
        public const byte _pos_Tcp_Data = 6;
        public const byte _pos_Tcp_Packet = 0;
        public const byte _size_Tcp_Header_StartCode = 1;
        public const byte _size_Tcp_Header_Type = 1;
        public const byte _size_Tcp_Header_Version = 1;
        public const byte _size_Tcp_Header_DataLength = 2;
        public const byte _size_Tcp_Header_CheckSum = 1;
        public const byte _size_Tcp_Data_Data = 0;
        public const byte _size_Tcp_Data_Checksum = 1;
        /// <summary>
        /// Header size 6 = 1 + 1 + 1 + 2 + 1.
        /// </summary>
        public const byte _size_Tcp_Header = 6;
        public const byte _size_Tcp_Data = 0;
        public const byte _size_Tcp_Packet = 0;
        public const byte _value_Tcp_Header_StartCode = 10;
        public const byte _value_Tcp_Header_Version = 0;
        public const byte _value_Tcp_Header_Type_TxPoll = 0;
        public const byte _value_Tcp_Header_Type_TxLoopback = 1;
        public const byte _value_Tcp_Header_Type_TxData = 2;
        /// <summary>
        /// The Tx size of 1500 and the Rx size of 400 equal TCPBuffer's two sizes.
        /// </summary>
        public const short _size_Tcp_Packet_Tx = 1500;
        public const byte _value_Tcp_Header_Type_RxPoll = 128;
        public const byte _value_Tcp_Header_Type_RxLoopback = 129;
        public const byte _value_Tcp_Header_Type_RxData = 130;
        public const short _size_Tcp_Packet_Rx = 400;
    }
}
