/*
 * Holds the whole service configuration that XML.Write encrypts into configService.xml and
 * XML.Read restores. It covers the device list, chosen server, exclusion numbers, replace rules,
 * license control, server and local URLs, credentials, area code, proxy, and the AlowFixe and
 * OPFixo values.
 */
using System;
using System.Collections.Generic;
using Lanrorel.Portabilidade;
using static Lanrorel.Portabilidade.ServerPortabilidade;
using static Lanrorel.Portabilidade.ServicePortabilidade;
using Lanrorel.Security;


namespace Lanrorel.ContractsWCF
{
    [Serializable]
    public class Configuration
    {
        public List<Device> DeviceList = new List<Device>();
        public ChosenServer Server;
        public List<NumberEntry> EntryNumber = new List<NumberEntry>();
        public List<Replace> Replaces = new List<Replace>();
        public LicenseControl LicenseControl = new LicenseControl();

        public string CustomServerName = "";
        public string CustomServerURL = "";
        public string UrlLocalService = "";        

        public string User = "";
        public string Password = "";

        public string AreaCode = "";

        public ProxyConfig Proxy = new ProxyConfig();

        private string _userPassword = "da33898f0746fbdb8ec42c92a6f36f9820888416";
        public string UserLoginPassword
        {
            get { return _userPassword; }
            // Null or empty assignments are ignored, so the current value (the initial one
            // included) is kept. XmlSerializer also goes through this setter, so an empty element
            // in the file leaves the prior value in place.
            set
            {
                if (string.IsNullOrEmpty(value))
                    return;
                _userPassword = value;
            }
        }

        public bool AlowFixe;
        public byte OPFixo;
    }
}
