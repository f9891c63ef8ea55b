/*
 * Serializable record of one FXS channel's index and its status as byte and text.
 */
using System;

namespace Lanrorel.ProtocolControl.M5C_FXS
{
    [Serializable]
    public struct FXSChannel
    {
        public int Index;
        public byte Status_BYTE;
        public string Status_STR;

    }
}
