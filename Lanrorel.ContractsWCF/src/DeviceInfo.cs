/*
 * Classifies a board from its firmware string. DeviceType aliases map other screens' names onto
 * the same three values, and SetTypeDevice fills the non-serialized firmware, bootloader and type
 * fields.
 */
using System;
using System.Xml.Serialization;

namespace Lanrorel.ContractsWCF
{
    public enum DeviceType
    {
        Unknown = 0,
        MCE1,
        M50C,
        M60C,
        None = Unknown,
        // Boards as frmInterface sees them: M50C (MCAP) GSM only, M60C GSM and FXS (its FXS channels are polled as FXS)
        GSM = M50C, GSM_FXS = M60C, FXS = M60C,
        // Nomes do frmE1: a placa E1 (MCE1) e a FXS
        E1 = MCE1, CANAL_DIG = MCE1, SIV_E1_DRIV_v4 = MCE1, SIV_MC_FXS_v4 = FXS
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

        /// <summary>
        /// Matching is a case-insensitive substring search in the fixed order MCE1, MCAP, M60C, and
        /// the first match wins. For example, "mcap boot 2" sets BootLoader true and TypeDevice
        /// M50C. With no match, TypeDevice keeps its previous value, which is Unknown on a new
        /// instance. A null firm throws at ToUpperInvariant, after FirmwareVersion has already been
        /// set to null.
        /// </summary>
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
