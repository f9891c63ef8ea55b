/*
 * Layout constants for a packet that uses the shared six-byte header, with an application code in
 * place of the function byte at offset 1, plus the layout of a per-channel buffer payload. Tx app
 * codes run from 0 to 4. Each Rx code is its Tx counterpart plus 128: Control goes from 1 to 129,
 * Config from 2 to 130 and Firmware from 3 to 131.
 */
namespace Lanrorel.Driver.Constants
{
    public class DPAPacket
    {
        public const byte _pos_Dpa_Header_StartCode = 0;
        public const byte _pos_Dpa_Header_AppCode = 1;
        public const byte _pos_Dpa_Header_Version = 2;
        public const byte _pos_Dpa_Header_DataLength = 3;
        public const byte _pos_Dpa_Header_CheckSum = 5;
        public const byte _pos_Dpa_Data_Data = 6;
        public const byte _pos_Dpa_Data_Checksum = 0;
        public const byte _pos_Dpa_Header = 0;
        public const byte _pos_Dpa_Data = 6;
        public const byte _pos_Dpa_Packet = 0;
        public const byte _size_Dpa_Header_StartCode = 1;
        public const byte _size_Dpa_Header_AppCode = 1;
        public const byte _size_Dpa_Header_Version = 1;
        public const byte _size_Dpa_Header_DataLength = 2;
        public const byte _size_Dpa_Header_CheckSum = 1;
        public const byte _size_Dpa_Data_Data = 0;
        public const byte _size_Dpa_Data_Checksum = 1;
        public const byte _size_Dpa_Header = 6;
        public const byte _size_Dpa_Data = 0;
        public const byte _size_Dpa_Packet = 0;
        /// <summary>
        /// Start code 11 differs from the 12 used by PCOPacket, PCTPacket and PFIPacket and from
        /// the 10 used by TCPPacket.
        /// </summary>
        public const byte _value_Dpa_Header_StartCode = 11;
        public const byte _value_Dpa_Header_Version = 0;
        public const byte _value_Dpa_Header_AppCode_TxBuffer = 0;
        public const byte _value_Dpa_Header_AppCode_TxControl = 1;
        public const byte _value_Dpa_Header_AppCode_TxConfig = 2;
        public const byte _value_Dpa_Header_AppCode_TxFirmware = 3;
        public const byte _value_Dpa_Header_AppCode_TxDebug = 4;
        /// <summary>
        /// Tx and Rx sizes are short because 1000 does not fit in a byte.
        /// </summary>
        public const short _size_Dpa_Packet_Tx = 1000;
        public const byte _value_Dpa_Header_AppCode_RxControl = 129;
        public const byte _value_Dpa_Header_AppCode_RxConfig = 130;
        public const byte _value_Dpa_Header_AppCode_RxFirmware = 131;
        public const short _size_Dpa_Packet_Rx = 1000;
        public const int _pos_Dpa_TxBuffer_ChannelNum = 0;
        public const int _pos_Dpa_TxBuffer_ChannelPacketID = 1;
        /// <summary>
        /// Offset 5 follows the one-byte channel count at 0 and the four-byte packet ID at offsets
        /// 1 to 4.
        /// </summary>
        public const int _pos_Dpa_TxBuffer_ChannelData = 5;
        /// <summary>
        /// Offsets inside one channel record: channel, status and data length take one byte each,
        /// then data starts at 3. With 150 data bytes a record spans 1 + 1 + 1 + 150 = 153 bytes.
        /// </summary>
        public const int _pos_Dpa_TxBuffer_ChannelData_Channel = 0;
        public const int _pos_Dpa_TxBuffer_ChannelData_Status = 1;
        public const int _pos_Dpa_TxBuffer_ChannelData_DataLength = 2;
        public const int _pos_Dpa_TxBuffer_ChannelData_Data = 3;
        public const int _size_Dpa_TxBuffer_ChannelNum = 1;
        public const int _size_Dpa_TxBuffer_ChannelPacketID = 4;
        public const int _size_Dpa_TxBuffer_ChannelData = 0;
        public const int _size_Dpa_TxBuffer_ChannelData_Channel = 1;
        public const int _size_Dpa_TxBuffer_ChannelData_Status = 1;
        public const int _size_Dpa_TxBuffer_ChannelData_DataLength = 1;
        public const int _size_Dpa_TxBuffer_ChannelData_Data = 150;
        public const int _value_Dpa_TxBuffer_ChannelNum = 1;
        /// <summary>
        /// Channel status values 0 to 3 are the only status values declared here.
        /// </summary>
        public const int _value_Dpa_TxBuffer_ChannelData_Status_ChannelInvalid = 0;
        public const int _value_Dpa_TxBuffer_ChannelData_Status_ChannelEnabled = 1;
        public const int _value_Dpa_TxBuffer_ChannelData_Status_ChannelDisabled = 2;
        public const int _value_Dpa_TxBuffer_ChannelData_Status_ChannelQueueFull = 3;
    }
}
