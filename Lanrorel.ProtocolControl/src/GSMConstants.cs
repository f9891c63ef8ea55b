/*
 * Groups the numeric constants of the board protocol: memory addresses, command bytes, reply
 * codes, a four-byte boot-loader pattern and two firmware-type values. The erase, read and write
 * packets take their command byte from Commands, and LabelAddress in I2CDataStructs reuses two
 * command values as reply codes. Values are plain constants, so changing one changes every frame
 * built from it.
 */
namespace Lanrorel.ProtocolControl
{
    public class GSMConstants
    {
        /// <summary>
        /// Every address here fits in 16 bits, which is what the read, write and erase packets
        /// carry as a high byte and a low byte.
        /// </summary>
        public class Adresses
        {
            public const ushort EnderecoAgenda = 0xDC00;
            public const ushort EnderecoConfig = 0xFC00;
            public const ushort EnderecoMinExpire = 0xFC50;
            public const ushort EnderecoFinal = 0xD800;

            public const ushort EnderecoInicial = 0x2000;
            public const ushort BootLoader = 0x21FC;

            public const ushort Reset = 0x400;
            public const ushort TipoFirmware = 0xFFF;

        }

        /// <summary>
        /// The erase, read and write packets place Erase, Read and Write as the second frame byte,
        /// right after the slave address.
        /// </summary>
        public class Commands
        {
            /// <summary>
            /// The status command and the status reply code in Retornos share the value 0x05.
            /// </summary>
            public const byte Status = 0x05;

            public const byte Hora = 0x07;
            public const byte RestoreDefault = 0x08;
            public const byte SetHour = 0x06;
            public const byte SetDate = 0x09;

            public const byte ResetMinuteCounterSIM = 0x3C;
            public const byte GetMinuteCounterSIM1 = 0x3D;
            public const byte GetMinuteCounterSIM2 = 0x3E;

            public const byte Erase = 0x0A;
            public const byte Write = 0x0B;
            public const byte Read = 0x0C;
            public const byte EraseFirmware = 0x0E;
            public const byte ExitBoot = 0x0F;

            public const byte SetUsedSimCard = 0x1E;
            public const byte GetUsedSimCard = 0x1F;
            public const byte GetAvaliableOp = 0x20;

            public const byte ResetChannel = 0x28;

        }
        public class Retornos
        {

            /// <summary>
            /// These members take the default values 0 to 5, so they do not equal the ushort codes
            /// of the same names declared below.
            /// </summary>
            public enum Returns
            {
                Status,
                Config,
                Agenda,
                TipoFirmware,
                RetLFirmware,
                EraseFirmware,
            }


            public const ushort Status = 0x05;
            public const ushort Config = 0x06;
            public const ushort Agenda = 0x07;

            public const ushort TipoFirmware = 0x08;
            public const ushort RetLFirmware = 0x09;
            public const ushort EraseFirmware = 0x14;
            public const ushort WriteFirmware = 0x15;
            public const ushort UsedSIMCard = 0x16;
            public const ushort AvaliableOP = 0x17;
            public const ushort MinuteExpire = 0x0A;
            public const ushort GetMinuteLeft1 = 0xB0;
            public const ushort GetMinuteLeft2 = 0xB1;

            public const ushort ReadStatusFXS = 0x18;

            public const ushort ReadConfigFXS = 0x18;
            public const ushort WriteConfigFXS = 0x19;
            public const ushort EraseConfigFXS = 0x1A;

        }

        public class DefaultMemory
        {
            /// <summary>
            /// A static readonly array fixes the reference, but its four elements can still be
            /// changed by any code that reaches it.
            /// </summary>
            public static readonly byte[] BootLoader = new byte[] { 0x55, 0xAA, 0xAA, 0x55 };
        }

        public const byte FirmwareTypeRegular = 0x20;
        public const byte FirmwareTypeCtrlMin = 0x21;
    }
}
