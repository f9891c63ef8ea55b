/*
 * Checks strings and turns phone-number digits into the byte form used elsewhere. Encript moves
 * every decimal digit down by one ('1' becomes '0', '0' becomes '9') and Decript moves it back;
 * any other character is left alone. Split, Reverse and UnReverse pack digit strings two
 * characters per byte, with 'F' filling unused nibbles.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Lanrorel.Utils
{
    public class Valida
    {
        public static bool nVoid(string t)// cadena no vacia
        {
            if (String.IsNullOrEmpty(t))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expects a non-null string; an empty one gives false. char.IsNumber also accepts
        /// non-ASCII numeric characters such as superscript digits.
        /// </summary>
        public static bool IsNumeric(string t)
        {
            if (t.Length > 0 && t.All(m => char.IsNumber(m)))
            {
                return true;
            }
            return false;
        }
        public static bool IsLetter(string t)
        {
            if (t.Length > 0 && t.All(n => char.IsLetter(n)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each position is tested against the original characters in C while results go to D, so a
        /// digit is replaced once and a later pass never shifts it again. For example, "1290"
        /// becomes "0189".
        /// </summary>
        public string Encript(string t)//utils
        {
            char[] A = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            char[] B = new char[] { '9', '0', '1', '2', '3', '4', '5', '6', '7', '8' };
            char[] C = t.ToCharArray();
            char[] D = new char[C.Length];
            Array.Copy(C, D, C.Length);

            for (int a = 0; a < 10; a++)
            {
                for (int b = 0; b < C.Length; b++)
                {
                    if (A[a] == C[b])
                    {
                        D[b] = B[a];
                    }
                }
            }
            return new string(D);
        }

        /// <summary>
        /// Pads to pading characters with 'F' before substituting; 'F' is not a digit and stays,
        /// and a longer string is not cut. For example, "12" with 4 gives "01FF".
        /// </summary>
        public string Encript(string t, int pading)//utils
        {
            t = t.PadRight(pading, 'F');
            char[] A = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            char[] B = new char[] { '9', '0', '1', '2', '3', '4', '5', '6', '7', '8' };
            char[] C = t.ToCharArray();
            char[] D = new char[C.Length];
            Array.Copy(C, D, C.Length);

            for (int a = 0; a < 10; a++)
            {
                for (int b = 0; b < C.Length; b++)
                {
                    if (A[a] == C[b])
                    {
                        D[b] = B[a];
                    }
                }
            }
            return new string(D);
        }

        /// <summary>
        /// Reverses Encript: "0189" gives back "1290".
        /// </summary>
        public string Decript(string t)//utils
        {
            char[] A = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            char[] B = new char[] { '9', '0', '1', '2', '3', '4', '5', '6', '7', '8' };
            char[] C = t.ToCharArray();
            char[] D = new char[C.Length];
            Array.Copy(C, D, C.Length);
            for (int a = 0; a < 10; a++)
            {
                for (int b = 0; b < C.Length; b++)
                {
                    if (B[a] == C[b])
                    {
                        D[b] = A[a];
                    }
                }
            }
            return new string(D);
        }

        public string Decript(byte tB)//utils
        {
            char[] A = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            char[] B = new char[] { '9', '0', '1', '2', '3', '4', '5', '6', '7', '8' };
            // The byte is first written as two lowercase hex characters, so 0x0A becomes "0a" and
            // then "1a". The letters a to f pass through unchanged.
            char[] t = Convert.ToString(tB, 16).PadLeft(2, '0').ToCharArray();
            char[] C = new char[t.Length];
            Array.Copy(t, C, t.Length);
            
            for (int a = 0; a < 10; a++)
            {
                for (int b = 0; b < t.Length; b++)
                {
                    if (B[a] == t[b])
                    {
                        C[b] = A[a];
                    }
                }
            }
            return new string(C);
        }

        public string Decript(byte[] tB)
        {
            char[] A = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            char[] B = new char[] { '9', '0', '1', '2', '3', '4', '5', '6', '7', '8' };

            // All bytes are joined as two-character hex pairs before the digit shift. For example,
            // {0x12, 0xF0} gives "12f0" and then "23f1".
            string t = "";
            for (int i = 0; i < tB.Length; i++)
            {
                string r = Convert.ToString(tB[i], 16);
                r = r.PadLeft(2, '0');
                t +=r;
            }

            char[] C = t.ToCharArray();
            char[] D = new char[C.Length];
            Array.Copy(C, D, C.Length);

            for (int a = 0; a < 10; a++)
            {
                for (int b = 0; b < C.Length; b++)
                {
                    if (B[a] == C[b])
                    {
                        D[b] = A[a];
                    }
                }
            }
            return new string(D);
        }

        public byte[] Split(string numero, int pading)
        {
            // Pads with 'F' to two characters per byte and splits after every second character.
            // For example, "123" with pading 2 gives "123F", then "12-3F", then the bytes 0x12 and
            // 0x3F. Characters beyond 2 × pading are dropped, and a non-hex pair makes
            // Convert.ToByte throw FormatException.
            numero = numero.PadRight((pading * 2), 'F');
            for (int i = 2; i < numero.Length; i += 3)
            {
                numero = numero.Insert(i, "-");
            }
            string[] lista = numero.Split('-');
            byte[] tB = new byte[pading];
            for (int i = 0; i < pading; i++)
            {
                tB[i] = Convert.ToByte(lista[i], 16);
            }
            return tB;
        }

        public byte[] Split(string text)
        {
            // There is no padding, so an odd length leaves a one-character last group: "123" gives
            // 0x12 and 0x03.
            for (int i = 2; i < text.Length; i += 3) { text = text.Insert(i, "-"); }
            string[] result = text.Split('-');
            byte[] resultado = Array.ConvertAll<string, byte>(result, Converter);
            return resultado;
        }
        private byte Converter(string input)
        {
            return Convert.ToByte(input, 16);
        }

        /// <summary>
        /// Reverses the digits, then packs them in pairs with the second digit of each pair in the
        /// high nibble; a leftover odd digit gets 0xF in its high nibble. For example, "1234"
        /// reverses to "4321", packs to 0x34 and 0x12 and gives "3412", while "123" gives "23f1".
        /// Each character is taken as its value minus '0', so the input is expected to be decimal
        /// digits.
        /// </summary>
        public string Reverse(string str)
        {
            char[] array = str.ToCharArray();
            Array.Reverse(array);
            string reverse = "";
      
            byte[] tB = new byte[array.Length];
            List<byte> tBl = new List<byte>();
            for (int i = 0; i < array.Length; i++)
            {
                tB[i] = (byte)(array[i] - 48);
            }

            for (int i = 0; i < tB.Length; i++)
            {
                if ((i + 1) < array.Length)
                {

                    byte tBp = tB[i + 1];
                    tBp <<= 4;
                    tBp += tB[i];
                    tBl.Add(tBp); 
                    i++;
                }
                else
                {
                    byte tBl2 = tB[i];
                    tBl2 += 0xF0;
                    tBl.Add(tBl2);

                }           
            }
            char[] newArray = new char[tBl.Count];

            for (int i = 0; i < newArray.Length; i++)
            {
                reverse += Convert.ToString(tBl[i], 16).PadLeft(2, '0');
            }            
            return reverse;
        }

        public string UnReverse(string str) // de 2 a 2 invercion de byts
        {
            string reverse = "";
            // An odd length loses its last character because size rounds down. For example, "3412"
            // becomes 0x34 and 0x12, is reversed to 0x12 and 0x34, and gives "1234".
            int size = str.Length/2;
            byte[] tB = Split(str,size);

            Array.Reverse(tB);

            for (int i = 0; i < tB.Length; i++)
            {
                reverse += Convert.ToString(tB[i], 16).PadLeft(2, '0');
            }
            return reverse;
        }
    }
}
