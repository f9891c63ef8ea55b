/*
 * Byte offsets and sizes for a packet with a six-byte header. The header holds a start code at 0,
 * a function byte at 1, a version at 2, a two-byte data length at 3 and a checksum at 5, and data
 * begins at offset 6.
 */
namespace Lanrorel.Driver.Constants
{
    public class DBGPacket
    {
        /// <summary>
        /// Declared short, not byte, because 1000 is above the byte maximum of 255.
        /// </summary>
        public const short _size_Pco_Packet_Tx = 1000;
        public const short _size_Pco_Packet_Rx = 100;
        public const byte _pos__Header_StartCode = 0;
        public const byte _pos_Pco_Header_Function = 1;
        public const byte _pos_Pco_Header_Version = 2;
        public const byte _pos_Pco_Header_DataLength = 3;
        public const byte _pos_Pco_Header_CheckSum = 5;
        public const byte _pos_Pco_Data_Data = 6;
        public const byte _pos_Pco_Data_Checksum = 0;
        public const byte _pos_Pco_Header = 0;
        public const byte _pos_Pco_Data = 6;
        public const byte _pos_Pco_Packet = 0;
        public const byte _size_Pco_Header_StartCode = 1;
        public const byte _size_Pco_Header_Function = 1;
        public const byte _size_Pco_Header_Version = 1;
        public const byte _size_Pco_Header_DataLength = 2;
        public const byte _size_Pco_Header_CheckSum = 1;
        public const byte _size_Pco_Data_Data = 0;
        public const byte _size_Pco_Data_Checksum = 1;
        /// <summary>
        /// 6 is the sum of the header field sizes, 1 + 1 + 1 + 2 + 1.
        /// </summary>
        public const byte _size_Pco_Header = 6;
        public const byte _size_Pco_Data = 0;
        public const byte _size_Pco_Packet = 0;
        /// <summary>
        /// The same number, 67, is PCOPacket's IIRead function code.
        /// </summary>
        public const byte _value_Pco_Header_Function_DBGMessage = 67;
        public const byte _size_Pco_Header_Function_DBGMessage = 64;
        public const byte _pos_Pco_Header_Function_DBGMessage = 0;
    }
}
