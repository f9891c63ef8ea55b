/*
 * Holds the state of one GSM channel: index, status, firmware type, boot flag, current packet, raw
 * configuration, status, SIM and list arrays, and the reply buffer and action status.
 */
using System;

namespace Lanrorel.ProtocolControl.M3C
{
    public class M3CGSM
    {
        #region Variaveis
        public byte Index;
        public int Status;
        public byte FirmwareType;
        public bool IsBoot;
        public I2CPacket Packet;

        public byte[] ConfigArray;
        public byte[] StatusArray;
        public byte[] SimCardArray;
        public byte[] ListsArray;

        public I2CDataStructs.IICDataStatus DataStatus = new I2CDataStructs.IICDataStatus();
        public I2CDataStructs.Status ActionStatus = new I2CDataStructs.Status();
        #endregion

        #region Construtor
        public M3CGSM(int channel = 0)
        {
            this.Index = (byte)channel;
        }
        #endregion
    }
}
