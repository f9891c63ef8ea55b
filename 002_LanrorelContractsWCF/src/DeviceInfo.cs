using System;
using System.Xml.Serialization;

namespace Lanrorel.ContractsWCF
{
    public enum DeviceType
    {
        Unknown = 0,
        MCE1,
        M50C,
        M60C
    }

    public class DeviceInfo
    {
        private const string MCE1 = "MCE1";
        private const string M50C = "MCAP";
        private const string M60C = "M60C";
        private const string BootStr = "BOOT";
        
        [XmlIgnore]
        public string FirmwareVersion;

        [XmlIgnore]
        public DeviceType TypeDevice;

        [XmlIgnore]
        public bool BootLoader;

        public void SetTypeDevice( string firm )
        {
            FirmwareVersion = firm;
            var upper = firm.ToUpperInvariant();
            BootLoader = upper.Contains( BootStr );
            if( upper.Contains(MCE1))
            {
                TypeDevice = DeviceType.MCE1;
                return;
            }
            if( upper.Contains(M50C))
            {
                TypeDevice = DeviceType.M50C;
                return;
            }
            if( upper.Contains(M60C))
            {
                TypeDevice = DeviceType.M60C;
                return;
            }
        }        
    }
}
