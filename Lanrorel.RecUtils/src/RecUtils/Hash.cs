/*
 * Generate encodes the string as UTF-8, takes its SHA-1 digest and returns it as lowercase hex,
 * two digits per byte, so the result is always 40 characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Lanrorel.RecUtils
{
    public class Hash
    {
        public static string Generate(string scr)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(scr);
            byte[] hash;
            SHA1 sha = new SHA1CryptoServiceProvider();
            hash = sha.ComputeHash(buffer);
            string retVal = "";

            for (int i = 0; i < hash.Length; i++)
            {
                retVal += Convert.ToString(hash[i], 16).PadLeft(2, '0');
            }

            return retVal;
        }
    }
}
