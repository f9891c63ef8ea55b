/*
 * Builds a fixed five-byte I2C command frame: slave address, command byte and up to three data
 * bytes, padded with zeros. The constructor enforces the three-byte limit by throwing, while the
 * AppendData overloads enforce it by silently dropping the excess. GetData builds a new list on
 * each call, so it can be called repeatedly without changing the packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrorel.ProtocolControl
{
    public class I2CCommandPacket : I2CPacket
    {
        #region Varíaveis

        /// <summary>
        /// Three data bytes plus the slave and command bytes give the PacketSize of five.
        /// </summary>
        byte MaxArraySize = 3;
        byte PacketSize = 5;
        public byte Slave;
        public byte Cmd;

        List<Byte> _dataToSend = new List<byte>();
        int ValidBytes;

        #endregion

        #region Construtores

        public I2CCommandPacket(byte slave, byte command, IEnumerable<byte> data)
        {
            Slave = slave;
            Cmd = command;

            if (data != null)
            {
                byte[] dados = data.ToArray();

                // More than three bytes throws OverflowException; null data leaves the empty list
                // from the field initializer in place.
                if (dados.Length > MaxArraySize)
                {
                    throw new OverflowException("A quantidade de dados não deve exceder o máximo de um comando");
                }

                _dataToSend = new List<byte>();
                _dataToSend.AddRange(dados);
            }
        }

        public I2CCommandPacket(byte slave, byte command)
        {
            Slave = slave;
            Cmd = command;
            _dataToSend = new List<byte>();
        }
        #endregion

        #region I2CPacket Members

        public override List<byte> GetData()
        {

            List<byte> list = new List<byte>();
            list.Add(Slave);
            list.Add(Cmd);
            list.AddRange(_dataToSend);

            // Example: slave 0x10, command 0x05 and one data byte make three bytes, so two zeros
            // are added to reach five.
            while (list.Count < PacketSize)
            {
                list.Add(0);
            }

            return list;
        }

        /// <summary>
        /// Adiciona um enumerável de bytes a pacote de dados
        /// O máximo de dados em um comando é MaxArraySize
        /// </summary>
        /// <param name="bytes"></param>
        public void AppendData(IEnumerable<byte> bytes)
        {

            // Takes bytes from the front of the input until three are held; the rest are discarded
            // with no error, and a null input makes ToList throw.
            List<byte> data = bytes.ToList();
            while (_dataToSend.Count < MaxArraySize && data.Count > 0)
            {
                _dataToSend.Add(data[0]);
                data.RemoveAt(0);
            }
        }

        public void AppendData(byte bt)
        {
            // A byte past the third is dropped without notice.
            if (_dataToSend.Count + 1 <= MaxArraySize)
            {
                _dataToSend.Add(bt);
            }
        }

        public void FillArray(int count = 3, byte ct = 0x00)
        {
            // Pads with ct until the data list holds count bytes; if it already holds count or
            // more, nothing is added.
            while (_dataToSend.Count + 1 <= count)
            {
                _dataToSend.Add(ct);
            }
        }
        #endregion
    }
}
