/*
 * Holds the byte status codes, 16-bit addresses and firmware type byte for the FXS boards; Prid
 * takes its only value from FirmwareType.
 */
using System;

namespace Lanrorel.ProtocolControl.M5C_FXS
{
    public class FXSConstats
    {
        public const byte SAusente = 0x00;
        public const byte SIdle = 0x01;
        public const byte SOnCall = 0x02;
        public const byte SRinging = 0x03;
        public const byte SHangup = 0x04;
        public const byte SCallRequired = 0x05;
        public const byte SBusy = 0x08;
        public const byte SBootLoader = 0xF0;
        public const byte SError = 0xFF;
        public const byte SDisable = 0x10;

        public const UInt16 BootLoader = 0x40FC;
        public const UInt16 ConfigAdrressChannel1 = 0xFC00;
        /// <summary>
        /// Starts 0x20 bytes after channel 1's address.
        /// </summary>
        public const UInt16 ConfigAdrressChannel2 = 0xFC20;

        public const byte FirmwareType = 0xAD;
    }

    public enum Prid : byte
    {
        /// <summary>
        /// Changing FirmwareType changes this value too.
        /// </summary>
        M5CFXS = FXSConstats.FirmwareType
    }
}
