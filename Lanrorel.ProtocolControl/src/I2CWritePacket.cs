/*
 * Builds a write frame of 69 bytes: slave address, Write command, high and low address bytes, a
 * count of valid data bytes, then up to 64 data bytes padded with zeros. ValidBytes grows with the
 * constructor data and each AppendData call, while FillArray adds filler without counting it, so
 * the count byte reports only supplied data. GetData builds a new list on each call and leaves the
 * packet unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lanrorel.ProtocolControl
{
    public class I2CWritePacket : I2CPacket
    {
        /// <summary>
        /// 64 data bytes plus five header bytes give the PackageSize of 69.
        /// </summary>
        int MaxArraySize = 64;
        int PackageSize = 69;
        public List<Byte> _dataToSend = new List<byte>();
        byte HighAdd;
        byte LowAdd;
        public byte Slave;

        public int ValidBytes;
        public I2CWritePacket(byte slave, ushort address, IEnumerable<byte> dados)
        {
            Slave = slave;
            // When the data is null the packet starts with no data.
            if (dados != null)
            {
                byte[] data = dados.ToArray();
                // More than 64 bytes throws OverflowException before any field is set.
                if (data.Length > MaxArraySize)
                {
                    throw new OverflowException("A quantidade de dados não deve exceder 64 bytes");
                }

                ValidBytes = data.Count<byte>();
                _dataToSend = new List<byte>(data);

            }

            Adress = address;
        }

        public I2CWritePacket(byte slave, uint address)
        {
            Slave = slave;
            Adress = address;
            _dataToSend = new List<byte>();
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
                byte[] buffer = BitConverter.GetBytes(value);
                HighAdd = buffer[1];
                LowAdd = buffer[0];
            }
        }

        /// <summary>
        /// Returns false and leaves ValidBytes unchanged once 64 bytes are held.
        /// </summary>
        public bool AppendData(byte dat)
        {
            if (_dataToSend.Count + 1 <= MaxArraySize)
            {
                ValidBytes++;
                _dataToSend.Add(dat);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adds bytes in order until 64 are held and returns how many were taken, raising
        /// ValidBytes by the same amount. Example: with 60 held, a 10-byte input adds 4 and returns
        /// 4.
        /// </summary>
        public int AppendData(IEnumerable<byte> dat)
        {
            byte[] buffer = dat.ToArray();
            int i;
            for (i = 0; i < buffer.Length; i++)
            {
                if (_dataToSend.Count + 1 <= MaxArraySize)
                {
                    _dataToSend.Add(buffer[i]);
                }
                else
                {
                    break;
                }
            }
            ValidBytes += i;
            return i;
        }

        /// <summary>
        /// Pads the data up to 64 bytes with filler and returns how many were added; ValidBytes is
        /// not changed.
        /// </summary>
        public int FillArray(int count = 64, byte filler = 0x00)
        {
            int padded = 0;

            for (int i = _dataToSend.Count; i < MaxArraySize; i++)
            {
                _dataToSend.Add(filler);
                padded++;
            }
            return padded;

        }

        public override List<byte> GetData()
        {

            List<byte> vet = new List<byte>();
            vet.Add(Slave);
            vet.Add(GSMConstants.Commands.Write);
            vet.Add(HighAdd);
            vet.Add(LowAdd);
            // Filled only through the constructor and AppendData, ValidBytes stays at or below 64,
            // so the cast keeps its value.
            vet.Add((byte)ValidBytes);
            vet.AddRange(_dataToSend);

            // After FillArray the data already reaches 69 bytes in total and no zeros are added
            // here.
            while (vet.Count < PackageSize)
            {
                vet.Add(0);
            }

            return vet;
        }
    }
}
