/*
 * Layout for a packet with the shared six-byte header and start code 12, carrying erase (64), read
 * (128) and write (192) functions. The read and write payloads share one structure: a four-byte
 * address, a two-byte size and a 128-byte data block.
 */
namespace Lanrorel.Driver.Constants
{
    public class PFIPacket
    {
        /// <summary>
        /// Both directions are 600 bytes; short is needed because 600 exceeds 255.
        /// </summary>
        public const short _size_Pfi_Packet_Tx = 600;
        public const short _size_Pfi_Packet_Rx = 600;
        public const byte _pos_Pfi_Header_StartCode = 0;
        public const byte _pos_Pfi_Header_Function = 1;
        public const byte _pos_Pfi_Header_Version = 2;
        public const byte _pos_Pfi_Header_DataLength = 3;
        public const byte _pos_Pfi_Header_CheckSum = 5;
        public const byte _pos_Pfi_Data_Data = 6;
        public const byte _pos_Pfi_Data_Checksum = 0;
        public const byte _pos_Pfi_Header = 0;
        public const byte _pos_Pfi_Data = 6;
        public const byte _pos_Pfi_Packet = 0;
        public const byte _size_Pfi_Header_StartCode = 1;
        public const byte _size_Pfi_Header_Function = 1;
        public const byte _size_Pfi_Header_Version = 1;
        public const byte _size_Pfi_Header_DataLength = 2;
        public const byte _size_Pfi_Header_CheckSum = 1;
        public const byte _size_Pfi_Data_Data = 0;
        public const byte _size_Pfi_Data_Checksum = 1;
        public const byte _size_Pfi_Header = 6;
        public const byte _size_Pfi_Data = 0;
        public const byte _size_Pfi_Packet = 0;
        public const byte _value_Pfi_Header_StartCode = 12;
        public const byte _value_Pfi_Header_Version = 0;
        public const byte _value_Pfi_Header_Function_ExeErase = 64;
        public const byte _value_Pfi_Header_Function_GetRead = 128;
        public const byte _value_Pfi_Header_Function_SetWrite = 192;
        /// <summary>
        /// The fields lie end to end: address at bytes 0 to 3, size at 4 to 5, data from 6.
        /// </summary>
        public const byte _pos_Pfi_Function_TxGetRead_Address = 0;
        public const byte _pos_Pfi_Function_TxGetRead_Size = 4;
        public const byte _pos_Pfi_Function_TxGetRead_Data = 6;
        public const byte _size_Pfi_Function_TxGetRead_Address = 4;
        public const byte _size_Pfi_Function_TxGetRead_Size = 2;
        public const byte _size_Pfi_Function_TxGetRead_Data = 128;
        /// <summary>
        /// 6 is address plus size (4 + 2), the read payload without its data block.
        /// </summary>
        public const byte _size_Pfi_Function_GetRead = 6;
        public const byte _pos_Pfi_Function_RxSetWrite_Address = 0;
        public const byte _pos_Pfi_Function_RxSetWrite_Size = 4;
        public const byte _pos_Pfi_Function_RxSetWrite_Data = 6;
        public const byte _size_Pfi_Function_RxSetWrite_Address = 4;
        public const byte _size_Pfi_Function_RxSetWrite_Size = 2;
        public const byte _size_Pfi_Function_RxSetWrite_Data = 128;
        /// <summary>
        /// 134 = 4 + 2 + 128, the full write payload including its data block.
        /// </summary>
        public const byte _size_Pfi_Function_SetWrite_All = 134;
        /// <summary>
        /// Same names and values as in PCOPacket: one byte at offset 0 holding 65.
        /// </summary>
        public const byte _pos_Pco_Function_BootMode = 0;
        public const byte _size_Pco_Function_BootMode = 1;
        public const byte _value_Pco_Function_BootMode = 65;
    }
}
