using System;
using System.IO;
using System.Linq;

namespace Lanrorel.ExternalTools
{
    /// <summary>
    /// Firmware (.pin) as Intel HEX with records of up to 16 bytes: for data record i, vector[i,0] = address,
    /// vector[i,1] = length and data[i] = its bytes; data is null after the last one.
    /// </summary>
    public class Firmware
    {
        // One slot more than 2048 records: reorganiza_firmware always reads the next record.
        public uint[,] vector = new uint[2049, 2];
        public byte[][] data = new byte[2049][];

        public bool OpenFirmware16(string arquivo)
        {
            try
            {
                int n = Read(arquivo, data, vector, false);
                return n > 0 && n < 2048;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// frmE1's firmware: the same records with 32-bit addresses (record 04 sets the upper 16 bits, 02 a
        /// segment); a record of length 0 follows the last one.
        /// </summary>
        public void Open(string arquivo, out byte[][] dados, out uint[,] vetor)
        {
            dados = new byte[2048][];
            vetor = new uint[2048, 2];
            Read(arquivo, dados, vetor, true);
        }

        // Fills dados/vetor with the file's data records and returns how many; records 04 and 02 move the base
        // address only when addressRecords is set.
        static int Read(string arquivo, byte[][] dados, uint[,] vetor, bool addressRecords)
        {
            uint baseAddress = 0;
            int n = 0;
            foreach (var linha in File.ReadAllLines(arquivo).Where(l => l.StartsWith(":")))
            {
                byte[] b = Enumerable.Range(0, (linha.Length - 1) / 2).Select(i => Convert.ToByte(linha.Substring(1 + 2 * i, 2), 16)).ToArray();
                if (addressRecords && b[3] == 0x04) baseAddress = (uint)(b[4] << 24 | b[5] << 16);
                if (addressRecords && b[3] == 0x02) baseAddress = (uint)(b[4] << 12 | b[5] << 4);
                if (b[3] != 0x00) continue;
                vetor[n, 0] = baseAddress + (uint)(b[1] << 8 | b[2]);
                vetor[n, 1] = b[0];
                dados[n++] = b.Skip(4).Take(b[0]).ToArray();
            }
            return n;
        }
    }
}
