/*
 * Builds a five-byte read request: slave address, the Read command, the 16-bit address as high and
 * low bytes, and a count of bytes to read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lanrorel.ProtocolControl
{
    public class I2CReadPacket : I2CPacket
    {
        byte MaxArraySize = 3;
        byte PacketSize = 5;
        byte HighAdd;
        byte LowAdd;
        public byte qtd;
        public byte Slave;
        public byte Cmd;

        public I2CReadPacket(byte slave, uint address, byte qtd)
        {
            Slave = slave;
            Adress = address;
            this.qtd = qtd;
        }

        /// <summary>
        /// This overload always asks for 64 bytes; the three-argument overload takes the count from
        /// the caller.
        /// </summary>
        public I2CReadPacket(byte slave, ushort address)
        {
            Slave = slave;
            Adress = address;
            this.qtd = 64;
        }

        public override List<byte> GetData()
        {
            List<byte> list = new List<byte>();

            list.Add(Slave);
            list.Add(GSMConstants.Commands.Read);
            list.Add(HighAdd);
            list.Add(LowAdd);
            list.Add(qtd);

            return list;
        }

        public uint Adress
        {
            get
            {
                uint tmp = HighAdd;
                tmp = tmp << 8;
                tmp += LowAdd;

                return tmp;
            }
            set
            {
                // Only the two low bytes are kept; on a little-endian machine 0xFC50 gives HighAdd
                // 0xFC and LowAdd 0x50, and 0x1FC50 would read back as 0xFC50.
                byte[] buffer = BitConverter.GetBytes(value);

                HighAdd = buffer[1];
                LowAdd = buffer[0];
            }
        }
    }
}
