/*
 * Byte layout and function codes for a packet with the shared six-byte header (start code,
 * function, version, two-byte data length, checksum), start code 12 and version 0. Each function
 * has a value constant for the header's function byte, plus pos and size constants that place its
 * payload fields. Reset, MAC, IP, port and version functions come first, followed by E1 settings,
 * an II read/erase/write group with reply codes, provider and flag settings, and FPGA address
 * access. Every pos/size constant is a byte, so any field size must stay at or below 255.
 */
namespace Lanrorel.Driver.Constants
{
    public class PCOPacket
    {
        /// <summary>
        /// Short rather than byte because 1000 exceeds 255; the Rx size is 200.
        /// </summary>
        public const short _size_Pco_Packet_Tx = 1000;
        public const short _size_Pco_Packet_Rx = 200;
        public const byte _pos_Pco_Header_StartCode = 0;
        public const byte _pos_Pco_Header_Function = 1;
        public const byte _pos_Pco_Header_Version = 2;
        /// <summary>
        /// The data length takes two bytes, offsets 3 and 4, which is why the checksum sits at 5.
        /// </summary>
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
        /// <summary>
        /// Data, data area and packet sizes are 0 here, so they give no fixed length for those
        /// parts.
        /// </summary>
        public const byte _size_Pco_Data_Data = 0;
        public const byte _size_Pco_Data_Checksum = 1;
        /// <summary>
        /// 6 = 1 + 1 + 1 + 2 + 1, the same value as _pos_Pco_Data.
        /// </summary>
        public const byte _size_Pco_Header = 6;
        public const byte _size_Pco_Data = 0;
        public const byte _size_Pco_Packet = 0;
        /// <summary>
        /// PCTPacket and PFIPacket use the same start code, 12, so the start code alone does not
        /// tell these three packet kinds apart.
        /// </summary>
        public const byte _value_Pco_Header_StartCode = 12;
        public const byte _value_Pco_Header_Version = 0;
        public const byte _value_Pco_Header_Function_ExeReset = 64;
        public const byte _value_Pco_Header_Function_GetMac = 128;
        public const byte _value_Pco_Header_Function_GetIp = 129;
        public const byte _value_Pco_Header_Function_GetPort = 130;
        public const byte _value_Pco_Header_Function_GetVersion = 131;
        /// <summary>
        /// Each Set code here is its Get code plus 64: MAC 128/192, IP 129/193 and port 130/194.
        /// Many later pairs follow the same spacing.
        /// </summary>
        public const byte _value_Pco_Header_Function_SetMac = 192;
        public const byte _value_Pco_Header_Function_SetIp = 193;
        public const byte _value_Pco_Header_Function_SetPort = 194;
        /// <summary>
        /// IP, mask and gateway lie end to end at offsets 0, 4 and 8, four bytes each, so the
        /// fields fill 12 bytes.
        /// </summary>
        public const byte _pos_Pco_Function_TxGetIp_Ip = 0;
        public const byte _pos_Pco_Function_TxGetIp_Mask = 4;
        public const byte _pos_Pco_Function_TxGetIp_Gateway = 8;
        public const byte _pos_Pco_Function_TxGetMac_Mac = 0;
        public const byte _pos_Pco_Function_TxGetPort_Port = 0;
        public const byte _pos_Pco_Function_TxGetVersion_Version = 0;
        public const byte _size_Pco_Function_TxGetIp_Ip = 4;
        public const byte _size_Pco_Function_TxGetIp_Mask = 4;
        public const byte _size_Pco_Function_TxGetIp_Gateway = 4;
        public const byte _size_Pco_Function_TxGetPort_Port = 2;
        public const byte _size_Pco_Function_TxGetMac_Mac = 6;
        /// <summary>
        /// The version field has size 0, so no fixed length is given for it.
        /// </summary>
        public const byte _size_Pco_Function_TxGetVersion_Version = 0;
        /// <summary>
        /// The Set IP and port layouts repeat the Get layouts: offsets 0, 4 and 8 with four bytes
        /// each, and a two-byte port at 0.
        /// </summary>
        public const byte _pos_Pco_Function_RxSetIp_Ip = 0;
        public const byte _pos_Pco_Function_RxSetIp_Mask = 4;
        public const byte _pos_Pco_Function_RxSetIp_Gateway = 8;
        public const byte _pos_Pco_Function_RxSetPort_Port = 0;
        public const byte _pos_Pco_Function_RxSetMac_Mac = 0;
        public const byte _size_Pco_Function_RxSetIp_Ip = 4;
        public const byte _size_Pco_Function_RxSetIp_Mask = 4;
        public const byte _size_Pco_Function_RxSetIp_Gateway = 4;
        public const byte _size_Pco_Function_RxSetPort_Port = 2;
        public const byte _size_Pco_Function_RxSetMac_Mac = 6;
        /// <summary>
        /// A single byte at offset 0 holding 65; PFIPacket declares the same three constants with
        /// the same values.
        /// </summary>
        public const byte _pos_Pco_Function_BootMode = 0;
        public const byte _size_Pco_Function_BootMode = 1;
        public const byte _value_Pco_Function_BootMode = 65;
        /// <summary>
        /// Together with 128 to 131 above, the get codes in this class occupy 128 to 149 except
        /// 135, 138 and 141, which no constant here uses.
        /// </summary>
        public const byte _value_Pco_header_function_GetE1Config = 132;
        public const byte _value_Pco_header_function_GetE1NrPbx = 133;
        public const byte _value_Pco_header_function_GetE1RamalBase = 134;
        public const byte _value_Pco_header_function_GetE1RamalPadrao = 136;
        public const byte _value_Pco_header_function_GetE1Diagnostico = 139;
        public const byte _value_Pco_header_function_GetE1Version = 140;
        public const byte _value_Pco_header_function_GetE1LevelTX = 142;
        public const byte _value_Pco_header_function_GetE1Error = 145;
        public const byte _value_Pco_header_function_DiagMessage = 144;
        /// <summary>
        /// Every offset in this block is 0, so each E1 payload is one field whose length comes from
        /// the matching size constant.
        /// </summary>
        public const byte _pos_Pco_function_GetE1Config = 0;
        public const byte _pos_Pco_Function_GetE1NrPbx = 0;
        public const byte _pos_Pco_Function_GetE1RamalBase = 0;
        public const byte _pos_Pco_Function_GetE1RamalPadrao = 0;
        public const byte _pos_Pco_Function_GetE1DigitosLocais = 0;
        public const byte _pos_Pco_Function_GetE1Diagnostico = 0;
        public const byte _pos_Pco_Function_GetE1Version = 0;
        public const byte _pos_Pco_Function_DiagMessage = 0;
        public const byte _pos_Pco_Function_GetVersion = 0;
        public const byte _pos_Pco_Function_GetE1LevelTX = 0;
        public const byte _pos_Pco_Function_GetE1Error = 0;
        /// <summary>
        /// The Get sizes match the Set sizes below pair by pair: Config 22, NrPbx 5, RamalBase and
        /// RamalPadrao 4, DigitosLocais 2, LevelTX 5 and Diagnostico 1.
        /// </summary>
        public const byte _size_Pco_function_GetE1Config = 22;
        public const byte _size_Pco_Function_GetE1NrPbx = 5;
        public const byte _size_Pco_Function_GetE1RamalBase = 4;
        public const byte _size_Pco_Function_GetE1RamalPadrao = 4;
        public const byte _size_Pco_Function_GetE1DigitosLocais = 2;
        public const byte _size_Pco_Function_GetE1Diagnostico = 1;
        public const byte _size_Pco_Function_GetE1Version = 7;
        public const byte _size_Pco_Function_GetE1LevelTX = 5;
        public const byte _size_Pco_Function_DiagMessage = 80;
        public const byte _size_Pco_Function_GetE1Error = 1;
        /// <summary>
        /// Each E1 Set code is its Get code plus 64: Config 132/196, NrPbx 133/197, RamalBase
        /// 134/198, RamalPadrao 136/200, Diagnostico 139/203 and LevelTX 142/206.
        /// </summary>
        public const byte _value_Pco_Header_Function_SetE1Config = 196;
        public const byte _value_Pco_Header_Function_SetE1NrPbx = 197;
        public const byte _value_Pco_Header_Function_SetE1RamalBase = 198;
        public const byte _value_Pco_Header_Function_SetE1RamalPadrao = 200;
        public const byte _value_Pco_Header_Function_SetE1LevelTX = 206;
        public const byte _value_Pco_Header_Function_SetE1Diagnostico = 203;
        public const byte _pos_Pco_Function_SetE1Config = 0;
        public const byte _pos_Pco_Function_SetE1NrPbx = 0;
        public const byte _pos_Pco_Function_SetE1RamalBase = 0;
        public const byte _pos_Pco_Function_SetE1RamalPadrao = 0;
        public const byte _pos_Pco_Function_SetE1DigitosLocais = 0;
        public const byte _pos_Pco_Function_SetE1LevelTX = 0;
        public const byte _pos_Pco_Function_SetE1Diagnostico = 0;
        public const byte _size_Pco_Function_SetE1Config = 22;
        public const byte _size_Pco_Function_SetE1NrPbx = 5;
        public const byte _size_Pco_Function_SetE1RamalBase = 4;
        public const byte _size_Pco_Function_SetE1RamalPadrao = 4;
        public const byte _size_Pco_Function_SetE1DigitosLocais = 2;
        public const byte _size_Pco_Function_SetE1LevelTX = 5;
        public const byte _size_Pco_Function_SetE1Diagnostico = 1;
        public const byte _value_Pco_Header_Function_UpdateFPGA = 66;
        public const byte _pos_Pco_Function_UpdateFPGA = 0;
        /// <summary>
        /// Size 0 gives no fixed payload length for UpdateFPGA.
        /// </summary>
        public const byte _size_Pco_Function_UpdateFPGA = 0;
        public const byte _value_Pco_Header_Function_GetDeviceID = 147;
        public const byte _pos_Pco_Function_GetDeviceID = 0;
        public const byte _size_Pco_Function_GetDeviceID = 8;
        /// <summary>
        /// Each Ret code is its request code plus 4: 67/71, 68/72 and 69/73.
        /// </summary>
        public const byte _value_Pco_Header_Function_IIRead = 67;
        public const byte _value_Pco_Header_Function_IIErase = 68;
        public const byte _value_Pco_Header_Function_IIWrite = 69;
        public const byte _value_Pco_Header_Function_RetIIRead = 71;
        public const byte _value_Pco_Header_Function_RetIIErase = 72;
        public const byte _value_Pco_Header_Function_RetIIWrite = 73;
        /// <summary>
        /// Request and reply sizes differ: IIRead is 5 bytes and RetIIRead 66, IIErase is 4 and its
        /// reply 2, and IIWrite is 69 and its reply 2.
        /// </summary>
        public const byte _size_Pco_Header_Function_IIRead = 5;
        public const byte _size_Pco_Header_Function_IIErase = 4;
        public const byte _size_Pco_Header_Function_IIWrite = 69;
        public const byte _size_Pco_Header_Function_GetEnableChannel = 30;
        public const byte _size_Pco_Header_Function_SetEnableChannel = 30;
        public const byte _size_Pco_Header_Function_RetIIRead = 66;
        public const byte _size_Pco_Header_Function_RetIIErase = 2;
        public const byte _size_Pco_Header_Function_RetIIWrite = 2;
        public const byte _pos_Pco_Header_Function_IIRead = 0;
        public const byte _pos_Pco_Header_Function_IIErase = 0;
        public const byte _pos_Pco_Header_Function_IIWrite = 0;
        public const byte _pos_Pco_Header_Function_GetEnableChannel = 0;
        public const byte _pos_Pco_Header_Function_SetEnableChannel = 0;
        public const byte _pos_Pco_Header_Function_RetIIRead = 0;
        public const byte _pos_Pco_Header_Function_RetIIErase = 0;
        public const byte _pos_Pco_Header_Function_RetIIWrite = 0;
        /// <summary>
        /// SetErrorMessageNumber (201) is GetErrorMessageNumber (137) plus 64, and both carry 8
        /// bytes.
        /// </summary>
        public const byte _value_Pco_header_function_SetErrorMessageNumber = 201;
        public const byte _size_Pco_header_function_SetErrorMessageNumber = 8;
        public const byte _pos_Pco_header_function_SetErrorMessageNumber = 0;
        public const byte _value_Pco_header_function_GetErrorMessageNumber = 137;
        public const byte _size_Pco_header_function_GetErrorMessageNumber = 8;
        public const byte _pos_Pco_header_function_GetErrorMessageNumber = 0;
        /// <summary>
        /// PriorProviders (143/207) and EnablePortabilidade (146/210) pair their Get and Set codes
        /// 64 apart.
        /// </summary>
        public const byte _value_Pco_Header_Function_SetPriorProviders = 207;
        public const byte _value_Pco_Header_Function_GetPriorProviders = 143;
        public const byte _value_Pco_Header_Function_GetEnablePortabilidade = 146;
        public const byte _value_Pco_Header_Function_SetEnablePortabilidade = 210;
        public const byte _value_Pco_Header_Function_GetDisableSmartSearch = 148;
        public const byte _value_Pco_Header_Function_SetDisableSmartSearch = 211;
        public const byte _pos_Pco_Header_Function_SetPriorProviders = 0;
        public const byte _pos_Pco_Header_Function_GetPriorProviders = 0;
        public const byte _pos_Pco_Header_Function_GetEnablePortabilidade = 0;
        public const byte _pos_Pco_Header_Function_SetEnablePortabilidade = 0;
        public const byte _pos_Pco_Header_Function_GetDisableSmartSearch = 0;
        public const byte _pos_Pco_Header_Function_SetDisableSmartSearch = 0;
        /// <summary>
        /// The PriorProviders payload is 20 bytes in both directions; the Portabilidade and
        /// SmartSearch payloads are one byte each.
        /// </summary>
        public const byte _size_Pco_Header_Function_SetPriorProviders = 20;
        public const byte _size_Pco_Header_Function_GetPriorProviders = 20;
        public const byte _size_Pco_Header_Function_GetEnablePortabilidade = 1;
        public const byte _size_Pco_Header_Function_SetEnablePortabilidade = 1;
        public const byte _size_Pco_Header_Function_GetDisableSmartSearch = 1;
        public const byte _size_Pco_Header_Function_SetDisableSmartSearch = 1;
        /// <summary>
        /// The read (224) and write (225) codes are adjacent rather than 64 apart. Both carry 131
        /// bytes, which fits under the byte type's 255 limit.
        /// </summary>
        public const byte _value_Pco_Function_READFPGAADRESS = 224;
        public const byte _value_Pco_Function_WRITEFPGAADRESS = 225;
        public const byte _size_Pco_Function_READFPGAADRESS = 131;
        public const byte _size_Pco_Function_WRITEFPGAADRESS = 131;
        public const byte _pos_Pco_Function_READFPGAADRESS = 0;
        public const byte _pos_Pco_Function_WRITEFPGAADRESS = 0;
        public const byte _pos_Pco_Function_GetE1ChangeStatusOnAnswer = 0;
        public const byte _pos_Pco_Function_SetE1ChangeStatusOnAnswer = 0;
        /// <summary>
        /// 149 and 213 keep the 64 spacing, and the payload is one byte at offset 0.
        /// </summary>
        public const byte _value_Pco_Function_GetE1ChangeStatusOnAnswer = 149;
        public const byte _value_Pco_Function_SetE1ChangeStatusOnAnswer = 213;
        public const byte _size_Pco_Function_GetE1ChangeStatusOnAnswer = 1;
        public const byte _size_Pco_Function_SetE1ChangeStatusOnAnswer = 1;
    }
}
