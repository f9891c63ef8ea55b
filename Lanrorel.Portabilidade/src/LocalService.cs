/*
 * Sends form data to a URL by HTTP POST and returns the decrypted reply. A random per-call key is
 * appended to the form data, and the body is encrypted with a fixed key and IV. The reply is
 * decrypted with a key derived from that random value. PostData drives the round trip and calls
 * RandomGenerator for the key, while ConstructData builds an equip/pw/numero query string of the
 * same form.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Threading;
using System.Security.Cryptography;
using Lanrorel.Security;

namespace Lanrorel.Portabilidade
{
    public class LocalService
    {
        private object Obj = new object();


        /// <summary> Faz um Post em XWWW-Url Encoded </summary>
        /// <returns> null se for erro ou a string de resposta </returns>
        public string PostData(string url, string data)
        {
            try
            {
                // The per-call key travels inside the encrypted body and the reply is decrypted
                // with Keygen(k), so both sides must use this value for the response to decode.
                string k = RandomGenerator();
                data += "&key=" + k;

                string cyph = EncDecDefault.Encrypt(data, EncDecDefault.Keygen("KEYGEN_PASSPHRASE_PLACEHOLDER"), EncDecDefault.SeedIV("SEED_IV_PLACEHOLDER"));

                // If encryption yields null or empty, the plaintext form data is sent instead.
                if (!string.IsNullOrEmpty(cyph))
                {
                    data = cyph;
                }

                WebRequest req = WebRequest.Create(url);
                req.Method = "POST";
                req.Headers["SourceApp"] = "Lanrorel V1.01";

                byte[] send = Encoding.UTF8.GetBytes(data);

                // width url encoded content
                req.ContentType = "application/x-www-form-urlencoded";

                req.ContentLength = send.Length;
                // The timeout is in milliseconds, and a timeout throws into the catch, which
                // returns null.
                req.Timeout = 5000;

                Stream sout = req.GetRequestStream();

                if (sout != null) {

                    sout.Write(send, 0, send.Length);
                    sout.Close();


                    WebResponse res = req.GetResponse();
                    var status = ((HttpWebResponse)res).StatusCode;
                    sout = res.GetResponseStream();
                    if (sout != null)
                    {
                        var reader = new StreamReader(sout);
                        string response = reader.ReadToEnd();

                        reader.Close();
                        sout.Close();
                        res.Close();

                        // NUL characters are stripped from both ends of the decrypted text.
                        return EncDecDefault.Decrypt(response, EncDecDefault.Keygen(k), EncDecDefault.SeedIV("SEED_IV_PLACEHOLDER")).Trim('\0');
                    }
                }
                // An empty string means no stream was obtained, which is distinct from the null
                // returned on an exception.
                return "";
            }
            catch (Exception e)
            {
                // Any failure in the request, the response or decryption yields null.
                return null;
            }
        }

        #region Metodos Internos - Criptografia

        /// <summary>
        /// Each of five bytes in 0..253 becomes unpadded lowercase hex, so the key is 5 to 10
        /// characters long, e.g. bytes 10 and 200 give "a" and "c8".
        /// </summary>
        private string RandomGenerator()
        {
            string res = "";
            using (RNGCryptoServiceProvider r = new RNGCryptoServiceProvider())
            {
                byte[] b = new byte[1];
                for (int x = 0; x < 5; x++)
                {
                    do
                    {
                        r.GetBytes(b);
                    } while (b[0] > 253);
                    int n = b[0];
                    res += Convert.ToString(n, 16);
                }
            }
            return res;
        }

        #endregion


        /// <summary> Constroi um dado para ser acessado sem SickData </summary>
        public static string ConstructData(string num, string user, string pass)
        {
            // A null user or pass becomes empty before escaping, and num is appended as given.
            return "equip=" + Uri.EscapeDataString(user ?? "") + "&pw=" + Uri.EscapeDataString(pass ?? "") + "&numero=" + num;
        }


    }
}
