/*
 * Offsets, sizes and function codes for a packet that shares the six-byte header layout of the
 * other packet classes, with start code 12 and version 0. Function codes fall into groups at 64 to
 * 68, 80 to 82, 128 to 146 and 192 to 195. Payloads are built from one-byte channel and status
 * fields and a few fixed-length blocks. Many values, such as 64, 128, 144 and 192, are also
 * PCOPacket function codes, so a function byte matches a constant only within its own class.
 */
namespace Lanrorel.Driver.Constants
{
    public class PCTPacket
    {
        /// <summary>
        /// Short because 1000 exceeds 255; the Rx size is 100.
        /// </summary>
        public const short _size_Pct_Packet_Tx = 1000;
        public const short _size_Pct_Packet_Rx = 100;
        public const byte _pos_Pct_Header_StartCode = 0;
        public const byte _pos_Pct_Header_Function = 1;
        public const byte _pos_Pct_Header_Version = 2;
        /// <summary>
        /// The data length spans offsets 3 and 4, which places the checksum at 5 and the data at 6.
        /// </summary>
        public const byte _pos_Pct_Header_DataLength = 3;
        public const byte _pos_Pct_Header_CheckSum = 5;
        public const byte _pos_Pct_Data_Data = 6;
        public const byte _pos_Pct_Data_Checksum = 0;
        public const byte _pos_Pct_Header = 0;
        public const byte _pos_Pct_Data = 6;
        public const byte _pos_Pct_Packet = 0;
        public const byte _size_Pct_Header_StartCode = 1;
        public const byte _size_Pct_Header_Function = 1;
        public const byte _size_Pct_Header_Version = 1;
        public const byte _size_Pct_Header_DataLength = 2;
        public const byte _size_Pct_Header_CheckSum = 1;
        public const byte _size_Pct_Data_Data = 0;
        public const byte _size_Pct_Data_Checksum = 1;
        public const byte _size_Pct_Header = 6;
        public const byte _size_Pct_Data = 0;
        public const byte _size_Pct_Packet = 0;
        /// <summary>
        /// Same start code and version as PCOPacket.
        /// </summary>
        public const byte _value_Pct_Header_StartCode = 12;
        public const byte _value_Pct_Header_Version = 0;
        /// <summary>
        /// The codes 64, 65, 66 and 68 leave 67 unused in this class.
        /// </summary>
        public const byte _value_Pct_Header_Function_AutRecordStart = 64;
        public const byte _value_Pct_Header_Function_AutRecordStop = 65;
        public const byte _value_Pct_Header_Function_AutAdcError = 66;
        public const byte _value_Pct_Header_Function_AutDtmfDetect = 68;
        public const byte _value_Pct_Header_Function_GetChannelStatus = 128;
        public const byte _value_Pct_Header_Function_GetDtmfData = 129;
        /// <summary>
        /// Enable and disable codes come in adjacent pairs: channel 192/193 and send 194/195.
        /// </summary>
        public const byte _value_Pct_Header_Function_SetChannelEnable = 192;
        public const byte _value_Pct_Header_Function_SetChannelDisable = 193;
        public const byte _value_Pct_Header_Function_SetSendEnable = 194;
        public const byte _value_Pct_Header_Function_SetSendDisable = 195;
        /// <summary>
        /// AdcError payload: a channel byte at 0 and an ADC status byte at 1, two bytes in total.
        /// </summary>
        public const byte _pos_Pct_Function_TxAutAdcError_Channel = 0;
        public const byte _pos_Pct_Function_TxAutAdcError_StatusAdc = 1;
        public const byte _size_Pct_Function_TxAutAdcError_Channel = 1;
        public const byte _size_Pct_Function_TxAutAdcError_StatusAdc = 1;
        /// <summary>
        /// DtmfDetect payload: a channel byte at 0 and a one-byte length at 1; no offset for digit
        /// data is given here.
        /// </summary>
        public const byte _pos_Pct_Function_TxAutDtmfDetect_Channel = 0;
        public const byte _pos_Pct_Function_TxAutDtmfDetect_Length = 1;
        public const byte _size_Pct_Function_TxAutDtmfDetect_Channel = 1;
        public const byte _size_Pct_Function_TxAutDtmfDetect_Length = 1;
        /// <summary>
        /// The channel status payload packs five one-byte fields at offsets 0 to 4, so it is 5
        /// bytes long.
        /// </summary>
        public const byte _pos_Pct_Function_TxGetChannelStatus_Channel = 0;
        public const byte _pos_Pct_Function_TxGetChannelStatus_StatusCtr = 1;
        public const byte _pos_Pct_Function_TxGetChannelStatus_StatusIos = 2;
        public const byte _pos_Pct_Function_TxGetChannelStatus_StatusAdc = 3;
        public const byte _pos_Pct_Function_TxGetChannelStatus_DtmfLength = 4;
        public const byte _size_Pct_Function_TxGetChannelStatus_Channel = 1;
        public const byte _size_Pct_Function_TxGetChannelStatus_StatusCtr = 1;
        public const byte _size_Pct_Function_TxGetChannelStatus_StatusIos = 1;
        public const byte _size_Pct_Function_TxGetChannelStatus_StatusAdc = 1;
        public const byte _size_Pct_Function_TxGetChannelStatus_DtmfLength = 1;
        /// <summary>
        /// DTMF data payload: a channel byte at 0, then 30 data bytes from offset 1, 31 bytes in
        /// all.
        /// </summary>
        public const byte _pos_Pct_Function_TxGetDtmfData_Channel = 0;
        public const byte _pos_Pct_Function_TxGetDtmfData_DtmfData = 1;
        public const byte _size_Pct_Function_TxGetDtmfData_Channel = 1;
        public const byte _size_Pct_Function_TxGetDtmfData_DtmfData = 30;
        public const byte _pos_Pct_Function_TxSetChannelEnable_Channel = 0;
        public const byte _size_Pct_Function_TxSetChannelEnable_Channel = 1;
        public const byte _pos_Pct_Function_TxSetChannelDisable_Channel = 0;
        public const byte _size_Pct_Function_TxSetChannelDisable_Channel = 1;
        /// <summary>
        /// Each Rx layout in this block carries only a one-byte channel number at offset 0.
        /// </summary>
        public const byte _pos_Pct_Function_RxGetChannelStatus_Channel = 0;
        public const byte _size_Pct_Function_RxGetChannelStatus_Channel = 1;
        public const byte _pos_Pct_Function_RxGetDtmfData_Channel = 0;
        public const byte _size_Pct_Function_RxGetDtmfData_Channel = 1;
        public const byte _pos_Pct_Function_RxSetChannelEnable_Channel = 0;
        public const byte _size_Pct_Function_RxSetChannelEnable_Channel = 1;
        public const byte _pos_Pct_Function_RxSetChannelDisable_Channel = 0;
        public const byte _size_Pct_Function_RxSetChannelDisable_Channel = 1;
        /// <summary>
        /// Codes 80, 81 and 82 are consecutive, and their payloads start at offset 0: ConsultNumber
        /// is 10 bytes, SetChannelOut and ChannelStatus are 2 bytes each.
        /// </summary>
        public const byte _value_Pct_Header_Function_ConsultNumber = 80;
        public const byte _value_Pct_Header_Function_SetChannelOut = 81;
        public const byte _value_Pct_Header_Function_ChannelStatus = 82;
        public const byte _pos_Pct_Header_Function_ConsultNumber = 0;
        public const byte _pos_Pct_Header_Function_SetChannelOut = 0;
        public const byte _pos_Pct_Header_Function_ChannelStatus = 0;
        public const byte _size_Pct_Header_Function_ConsultNumber = 10;
        public const byte _size_Pct_Header_Function_SetChannelOut = 2;
        public const byte _size_Pct_Header_Function_ChannelStatus = 2;
        /// <summary>
        /// ChannelControl, E1ControlMessage and E1LinkStatus each use a 30-byte payload at offset
        /// 0.
        /// </summary>
        public const byte _value_Pct_Header_Function_ChannelControl = 138;
        public const byte _size_Pct_Header_Function_ChannelControl = 30;
        public const byte _pos_Pct_Header_Function_ChannelControl = 0;
        public const byte _value_Pct_Header_Function_E1ControlMessage = 144;
        public const byte _size_Pct_Header_Function_E1ControlMessage = 30;
        public const byte _pos_Pct_Header_Function_E1ControlMessage = 0;
        public const byte _value_Pct_Header_Function_E1LinkStatus = 145;
        public const byte _size_Pct_Header_Function_E1LinkStatus = 30;
        public const byte _pos_Pct_Header_Function_E1LinkStatus = 0;
        public const byte _value_Pct_Header_Function_GetAllProviders = 131;
        public const byte _value_Pct_Header_Function_GetActiveSim = 132;
        public const byte _pos_Pct_Header_Function_GetAllProviders = 0;
        public const byte _pos_Pct_Header_Function_GetActiveProviders = 0;
        /// <summary>
        /// The GetAllProviders payload is 60 bytes and the ActiveProviders payload is 30, both
        /// starting at offset 0.
        /// </summary>
        public const byte _size_Pct_Header_Function_GetAllProviders = 60;
        public const byte _size_Pct_Header_Function_GetActiveProviders = 30;
        public const byte _value_Pct_Header_Function_GetAllBoardTypes = 130;
        public const byte _value_Pct_Header_Function_GetFXSChannelStatus = 146;
        public const byte _pos_Pct_Header_Function_GetAllBoardTypes = 0;
        public const byte _pos_Pct_Header_Function_GetFXSChannelStatus = 0;
        /// <summary>
        /// Board types use a 30-byte payload and FXS channel status a 50-byte payload.
        /// </summary>
        public const byte _size_Pct_Header_Function_GetAllBoardTypes = 30;
        public const byte _size_Pct_Header_Function_GetFXSChannelStatus = 50;
    }
}
