/*
 * Holds the state of one FXS channel, mainly the mapping from channel number to I2C slave address.
 * Channels 0 and 0xFF have no address and read as 0xFF; other channels go through
 * GetFXSAddressByChannel, and UnsignedSlaveAddress clears the top bit.
 */
using System;
using Lanrorel.ProtocolControl.M3C;

namespace Lanrorel.ProtocolControl.M5C_FXS
{
    public class M5CFXS
    {
        #region Propriedade

        public byte SlaveAddress
        {
            get
            {
                if (Channel != 0 && Channel != 0xFF)
                {
                    return GetFXSAddressByChannel(Channel);
                }
                else
                {
                    return 0xFF;
                }
            }
        }

        public byte UnsignedSlaveAddress
        {
            get
            {
                // Clearing 0x80 makes paired channels share one value, so 0x81 and 0x01 both give
                // 0x01; a channel with no address gives 0x7F.
                return (byte)(SlaveAddress & 0x7F);
            }
        }

        #endregion

        #region Variáveis

        public byte Channel;
        public int Status;
        public bool IsBoot;
        public byte[] ConfigArray;

        public I2CPacket Packet;


        public I2CDataStructs.IICDataStatus DataStatus = new I2CDataStructs.IICDataStatus();
        public I2CDataStructs.Status ActionStatus = new I2CDataStructs.Status();
        #endregion

        #region Construtor
        public M5CFXS(int channel = 0)
        {
            Channel = (byte)channel;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Channels go in blocks of five, each block taking three addresses; position p within a
        /// block selects address p / 2, odd positions set 0x80, and one is added. Channels 1 to 5
        /// map to 0x01, 0x81, 0x02, 0x82, 0x03; channel 7 gives index 6, block 1, position 1, so 3
        /// with 0x80, plus one gives 0x84.
        /// </summary>
        private static byte GetFXSAddressByChannel(int channel)
        {
            try
            {
                if (channel > 0)
                {
                    channel--;
                    int block = channel / 5;
                    int colum = (channel % 5) / 2;
                    int address = (block * 3) + colum;
                    if (((channel % 5) % 2) != 0)
                    {
                        address |= 0x80;
                    }

                    address++;
                    return (byte)address;
                }
                else
                {
                    return 0xFF;
                }
            }
            catch (Exception ex)
            {
                return 0xFF;
            }

        }
        #endregion
    }
}
