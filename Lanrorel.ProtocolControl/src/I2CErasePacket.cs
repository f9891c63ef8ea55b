/*
 * Builds a four-byte erase frame: slave address, the Erase command and a 16-bit address split into
 * high and low bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lanrorel.ProtocolControl
{
    public class I2CErasePacket : I2CPacket
    {
        byte HighAdd;
        byte LowAdd;
        public byte Slave;

        public I2CErasePacket(byte slave, uint address)
        {
            Slave = slave;
            Adress = address;
        }

        public uint Adress
        {
            get
            {
                // Rebuilds the address from the two stored bytes, so bits above 16 given to the
                // setter are not returned.
                uint tmp = HighAdd;
                tmp = tmp << 8;
                tmp += LowAdd;

                return tmp;
            }
            set
            {
                // BitConverter follows machine byte order; on a little-endian machine buffer[0] is
                // the low byte, so 0xDC00 gives HighAdd 0xDC and LowAdd 0x00.
                byte[] buffer = BitConverter.GetBytes(value);

                HighAdd = buffer[1];
                LowAdd = buffer[0];
            }
        }


        public override List<byte> GetData()
        {
            List<byte> list = new List<byte>();

            list.Add(Slave);
            list.Add(GSMConstants.Commands.Erase);
            list.Add(HighAdd);
            list.Add(LowAdd);

            return list;
        }
    }
}
