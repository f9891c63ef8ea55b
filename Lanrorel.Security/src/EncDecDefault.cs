/*
 * Encrypts and decrypts UTF-8 text with Rijndael in CBC mode with PKCS7 padding and a 256-bit
 * block, using the UTF-8 bytes of the key and IV strings directly. Keygen and SeedIV build such
 * strings: each prepends an optional caller value to a fixed string and returns the 32-character
 * lowercase hex MD5 digest. As UTF-8, that digest is exactly 32 bytes, the 256-bit size Encrypt
 * and Decrypt use for both key and IV. Both cipher methods swallow every exception: Encrypt
 * returns null and Decrypt returns "---".
 */
using System;
using System.Security.Cryptography; // Encrypt & decrypt
using System.Text; //Encoding
using System.IO;
using System.Collections.Generic;

namespace Lanrorel.Security
{
    public class EncDecDefault
    {

        /// <summary>
        ///   Symmetric Encryption Algorithm is Rijndael. 
        ///   Cipher Mode is CBC, Padding Mode is PKCS7. 
        ///   Encoding is UTF-8. 
        /// </summary>
        public static string Encrypt(string prm_text_to_encrypt, string prm_key, string prm_iv)
        {
            try
            {
                //Create input string byte array.
                //CreateEncryptor has parameters like your byte arrays key and iv (initialization vector). So create your byte arrays with your key and iv sizes.
                string sourceText = prm_text_to_encrypt;
                RijndaelManaged Crypto = new RijndaelManaged();
                Crypto.Padding = PaddingMode.PKCS7;
                Crypto.Mode = CipherMode.CBC;

                Crypto.KeySize = 256;
                // A 256-bit block means the IV must be 32 bytes, which is why SeedIV yields 32 hex
                // characters.
                Crypto.BlockSize = 256;

                // Key and IV are the raw UTF-8 bytes of the strings, not decoded hex, so "ab"
                // gives two bytes. If the IV is not exactly 32 bytes, or the key has a length
                // Rijndael rejects, CreateEncryptor throws and the method returns null.
                byte[] key = Encoding.UTF8.GetBytes(prm_key);
                byte[] seedIV = Encoding.UTF8.GetBytes(prm_iv);

                ICryptoTransform trans = Crypto.CreateEncryptor(key, seedIV);

                var memoryStream = new MemoryStream();
                //And where to store, and how(write) 
                var cryptoStream = new CryptoStream(memoryStream, trans, CryptoStreamMode.Write);
                byte[] toEncrypt = Encoding.UTF8.GetBytes(sourceText);

                //Write this bytes
                cryptoStream.Write(toEncrypt, 0, toEncrypt.Length);
                // FlushFinalBlock pads and writes the last block before ToArray reads the buffer;
                // without it the final block would be missing from the result.
                cryptoStream.FlushFinalBlock();//  pins the final data block

                //Get encrypted array of bytes.
                byte[] encrypted = memoryStream.ToArray();
                cryptoStream.Close();
                memoryStream.Close();
                Crypto.Clear();

                return Convert.ToBase64String(encrypted);
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Reverses Encrypt: Base64-decodes the input, then reads the plaintext out of a decrypting
        /// stream. Only the key and IV strings used for encryption give back the original text.
        /// </summary>
        public static string Decrypt(string prm_text_to_decrypt, string prm_key, string prm_iv)
        {
            try
            {
                // All steps same with encrytion

                var rijndaelManaged = new RijndaelManaged
                {
                    Padding = PaddingMode.PKCS7,
                    Mode = CipherMode.CBC,
                    KeySize = 256,
                    BlockSize = 256
                };

                byte[] key = Encoding.UTF8.GetBytes(prm_key);
                byte[] seedIV = Encoding.UTF8.GetBytes(prm_iv);

                ICryptoTransform trans = rijndaelManaged.CreateDecryptor(key, seedIV);
                byte[] toEncryptArray = Convert.FromBase64String(prm_text_to_decrypt);

                // initializes a new instance of a MemoryStream encapsulating a specified byte array
                var memoryStream = new MemoryStream(toEncryptArray);
                var cryptoStream = new CryptoStream(memoryStream, trans, CryptoStreamMode.Read);

                var resultArray = new List<byte>();
                int b = 0;
                // Reads one byte at a time until ReadByte returns -1. The padding is checked when
                // the last block is read, so a wrong key usually surfaces here as an exception.
                while ((b = cryptoStream.ReadByte()) != -1)
                {
                    resultArray.Add(((byte)b));
                }
                string result = Encoding.UTF8.GetString(resultArray.ToArray());

                cryptoStream.Close();
                memoryStream.Close();
                rijndaelManaged.Clear();
                return result;
            }
            catch (Exception e)
            {
                // Every failure, including bad Base64 or a mismatched key, returns this fixed
                // string rather than null.
                return "---";
            }
        }

        /// <summary>
        /// Derives a key string deterministically, so the same sal always gives the same 32 hex
        /// characters. When sal is null, only the fixed value is hashed.
        /// </summary>
        public static string Keygen(String sal = null)
        {

            string value = "KEYGEN_PASSWORD_PLACEHOLDER";
            string hash = "";
            using (MD5 md5Hash = MD5.Create())
            {
                string valueToEncript = sal != null ? sal + value : value;
                // An MD5 digest is 16 bytes, or 32 hex characters, so Substring(0, 32) keeps the
                // whole string.
                hash = GetMd5Hash(md5Hash, valueToEncript).Substring(0, 32);
            }

            return hash;
        }

        /// <summary>
        /// Uses the same scheme as Keygen over a different fixed value, giving a 32-character
        /// string that encodes to the 32-byte IV a 256-bit block requires.
        /// </summary>
        public static string SeedIV(String sal = null)
        {
            string value = "SEED_IV_PLACEHOLDER";
            string iv = "";
            using (MD5 md5Hash = MD5.Create())
            {
                string valueToEncript = sal != null ? sal + value : value;
                iv = GetMd5Hash(md5Hash, valueToEncript).Substring(0, 32);
            }

            return iv;
        }

        /// <summary>
        /// Formats each digest byte as two lowercase hex digits, so 16 bytes give 32 characters; a
        /// byte of 10 becomes "0a".
        /// </summary>
        public static string GetMd5Hash(MD5 md5Hash, string input)
        {
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            var sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            return sBuilder.ToString();
        }

        /// <summary>
        /// Creates a new MD5 instance on each call and returns the hex digest of the UTF-8 input.
        /// </summary>
        public static string GetHash(string input)
        {
            MD5 md5Hash = MD5.Create();
            return GetMd5Hash(md5Hash, input);
        }

    }
}
