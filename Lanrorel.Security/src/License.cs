/*
 * Wraps one LicFile with an activation flag and exposes the decoded terms as read-only properties,
 * which fall back to null or false when no terms are loaded. ApplyLicense decrypts a hash into the
 * terms and accepts it only if the embedded device ID matches the given ID. Equals compares
 * licenses by device ID and the two feature flags only.
 */
using System;

namespace Lanrorel.Security
{
    public class License
    {
        public LicFile LicenseFile = new LicFile();
        public Boolean Active = false;

        public String DeviceID
        {
            get
            {
                if ((this.LicenseFile != null) && (this.LicenseFile.Properties != null))
                {
                    return LicenseFile.Properties.DeviceID;
                }
                else
                {
                    return null;
                }
            }
        }
        public Boolean CallLog
        {
            get
            {
                return ((this.LicenseFile != null) &&
                        (this.LicenseFile.Properties != null) &&
                        (this.LicenseFile.Properties.EnableCallLog));
            }
        }
        public Boolean AlternativeServer
        {
            get
            {
                return ((this.LicenseFile != null) &&
                        (this.LicenseFile.Properties != null) &&
                        (this.LicenseFile.Properties.EnableOtherServer));
            }
        }

        /// <summary>
        /// SetDeviceProperties overwrites fields of the terms held by LicenseFile, so those terms
        /// stay changed even when this method returns false.
        /// </summary>
        public Boolean ApplyLicense(string ID, String hash)
        {
            try
            {
                LicenseFile.SetDeviceProperties(hash);
                // Properties becomes null only if an exception escapes parsing inside
                // SetDeviceProperties.
                if (LicenseFile.Properties != null)
                {
                    return (this.LicenseFile.Properties.DeviceID == ID);
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }

        public void SetEnableLicense(Boolean enable)
        {
            this.Active = enable;
        }

        public Boolean GetEnableLicense()
        {
            return this.Active;
        }

        /// <summary>
        /// Active is not compared, so an active and an inactive license with the same device ID and
        /// flags are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is License)
            {
                License ptr = (License) obj;
                if ((ptr.DeviceID == this.DeviceID) &&
                    (ptr.CallLog == this.CallLog) &&
                    (ptr.AlternativeServer == this.AlternativeServer))
                {
                    return true;
                }                
            }
            return false;
        }

    }
}
