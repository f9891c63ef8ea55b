/*
 * Holds a device ID and two feature flags and converts them to and from a semicolon-separated list
 * of name:value pairs, for example "device:ABC;others:true;callLog:false". Deserialize applies
 * only the names it recognises, so missing or unknown pairs leave the current values unchanged.
 */
using System;

namespace Lanrorel.Security
{
    public class LicenseTerms
    {

        private const string _strDevice = "device";
        private const string _strOthers = "others";
        private const string _strCallLog = "callLog";
        private const char   _spliter    = ';';
        private const char   _qual       = ':';


        public bool EnableOtherServer = false;
        public bool EnableCallLog = false;

        public string DeviceID = "";

        public String Serialize()
        {
            String str;

            try
            {
                str = "";

                // DeviceID is written as is, so it must contain neither ';' nor ':' to read back
                // unchanged.
                str += _strDevice + _qual + this.DeviceID;
                str += _spliter;

                str += _strOthers + _qual + (this.EnableOtherServer ? "true" : "false");
                str += _spliter;

                str += _strCallLog + _qual + (this.EnableCallLog ? "true" : "false");  
            }
            catch (Exception)
            {
                str = null;
            }

            return str;
        }

        public void Deserialize(string str)
        {
            try
            {
                string[] listprop = str.Split(_spliter);
                string[] val;

                foreach (string prop in listprop)
                {
                    // Only the text between the first and second ':' is taken as the value, and a
                    // pair without ':' is skipped.
                    val = prop.Split(_qual);
                    if (val.Length > 1)
                    {
                        if (val[0] == _strDevice)
                        {
                            this.DeviceID = val[1];
                        }
                        else if (val[0] == _strOthers)
                        {
                            // Convert.ToBoolean accepts "true" and "false" in any case and throws
                            // on other text. The empty catch then stops parsing, keeping whatever
                            // fields were already set.
                            this.EnableOtherServer = Convert.ToBoolean(val[1]);
                        }
                        else if (val[0] == _strCallLog)
                        {
                            this.EnableCallLog = Convert.ToBoolean(val[1]);
                        }
                    }
                }
                
            }
            catch (Exception)
            {
            }
        }
    }
}
