/*
 * Holds one set of license terms and converts it to and from its encrypted string form, using
 * EncDecDefault with a key and IV derived from two fixed values. SetDeviceProperties decrypts a
 * string and parses it into Properties, and GetDeviceProperties serializes and encrypts
 * Properties. Because encryption is deterministic, the same terms always give the same ciphertext.
 */
using System;

namespace Lanrorel.Security
{
    public class LicFile
    {
        private String Key = "LICENSE_KEY_PLACEHOLDER";
        private String Seeder = "LICENSE_SEED_PLACEHOLDER";
        public String FileName = "";
        public LicenseTerms Properties = new LicenseTerms();

        public void SetDeviceProperties(String hash)
        {
            try
            {
                // Decrypt returns "---" instead of throwing on bad input. Deserialize finds no
                // name:value pair in "---", so Properties keeps its previous values rather than
                // becoming null.
                String str = EncDecDefault.Decrypt(hash,
                    EncDecDefault.Keygen(this.Key),
                    EncDecDefault.SeedIV(this.Seeder));

                this.Properties.Deserialize(str);
            }
            catch (Exception)
            {
                this.Properties = null;
            }
        }
        public String GetDeviceProperties()
        {
            try
            {
                string plainText = this.Properties.Serialize();

                string cipherText = EncDecDefault.Encrypt(plainText,
                    EncDecDefault.Keygen(this.Key), 
                    EncDecDefault.SeedIV(this.Seeder));

                return cipherText;                
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
