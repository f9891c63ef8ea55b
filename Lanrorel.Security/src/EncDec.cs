/*
 * Encrypts and decrypts byte arrays, strings and whole files with the platform's Rijndael
 * implementation, using either an explicit key and IV or a password. Every password overload
 * passes the password and the same fixed salt to PasswordDeriveBytes. Each takes the first 32
 * derived bytes as the key and the next 16 as the IV, so a given password yields the same key and
 * IV in every overload, for both encryption and decryption. String overloads wrap the byte
 * overloads with UTF-16 (Encoding.Unicode) and Base64. File overloads stream data through a
 * CryptoStream in 4096-byte chunks.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lanrorel.Security
{
    public class EncDec
    {

        /// <summary>
        /// Writes all of clearData through an encrypting CryptoStream into memory. Close flushes
        /// the final padded block, which is why ToArray comes after it. Key and IV must have
        /// lengths Rijndael accepts, or the setters throw.
        /// </summary>
        static public byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            cs.Close();
            return ms.ToArray();
        }
        /// <summary>
        /// The text is taken as UTF-16 bytes, so the Base64 result only round-trips through
        /// Decrypt(string, string), which decodes the same way.
        /// </summary>
        static public string Encrypt(string clearText, string Password)
        {
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {
				0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
			});
            // The two GetBytes calls must stay in this order: the first 32 bytes become the key
            // and the following 16 the IV. Swapping them would yield a different key and IV than
            // the Decrypt overloads derive.
            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return Convert.ToBase64String(encryptedData);
        }
        static public byte[] Encrypt(byte[] clearData, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {
				0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
			});
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Reads fileIn in 4096-byte chunks and writes the ciphertext to fileOut, which is created
        /// or overwritten.
        /// </summary>
        static public void Encrypt(string fileIn, string fileOut, string Password)
        {
            FileStream fi, fo;

            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {
				0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
			});
            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            fi = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            fo = new FileStream(fileOut, FileMode.Create, FileAccess.Write);

            CryptoStream cs = new CryptoStream(fo, alg.CreateEncryptor(), CryptoStreamMode.Write);

            byte[] datain = new byte[4096];
            int lenorg;
            // When Read returns 0, the loop makes one last write of zero bytes, which writes
            // nothing, and then stops.
            do
            {
                lenorg = fi.Read(datain, 0, 4096);
                cs.Write(datain, 0, lenorg);
            } while (lenorg != 0);
            // Closing the CryptoStream writes the final padded block and also closes fo, the
            // stream it wraps.
            cs.Close();
            fi.Close();
        }

        /// <summary>
        /// Mirrors Encrypt: the ciphertext is written through a decrypting stream, and Close
        /// removes the padding. A wrong key or IV, or truncated input, can throw
        /// CryptographicException at that point.
        /// </summary>
        static public byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();
            return ms.ToArray();
        }
        /// <summary>
        /// Expects Base64 produced by Encrypt(string, string); FromBase64String throws
        /// FormatException on any other text.
        /// </summary>
        static public string Decrypt(string cipherText, string Password)
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {
				0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
			});
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }
        static public byte[] Decrypt(byte[] cipherData, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {
				0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
			});
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Uses the same derivation and chunking as the file Encrypt. The finally block closes both
        /// files even when decryption throws partway through.
        /// </summary>
        static public void Decrypt(string fileIn, string fileOut, string Password)
        {
            FileStream fi, fo;

            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] {
				0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
			});
            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            fi = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            fo = new FileStream(fileOut, FileMode.Create, FileAccess.Write);

            CryptoStream cs = new CryptoStream(fo, alg.CreateDecryptor(), CryptoStreamMode.Write);

            byte[] datain = new byte[4096];
            int lenorg;

            try
            {
                do
                {
                    lenorg = fi.Read(datain, 0, 4096);
                    cs.Write(datain, 0, lenorg);
                } while (lenorg != 0);
                cs.Close();
            }
            finally
            {
                fi.Close();
                fo.Close();
            }
        }
    }
}
