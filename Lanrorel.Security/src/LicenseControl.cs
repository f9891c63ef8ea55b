/*
 * Keeps a list of applied licenses and refuses any license whose hash fails to apply or whose
 * encrypted terms equal an existing entry's. DelLicense removes the first entry matching a device
 * ID and both flags, and GetAllLicenses returns a shallow copy of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrorel.Security
{
    public class LicenseControl
    {
        public List<License> Licenses = new List<License>();

        public bool AddLicense(string id, string hash)
        {
            License lic = new License();
            if (lic.ApplyLicense(id, hash))
                if (Licenses.All(t => t.LicenseFile.GetDeviceProperties() != lic.LicenseFile.GetDeviceProperties()))
                {
                    this.Licenses.Add(lic);
                    return true;
                }
            return false;
        }
        public void DelLicense(String id, Boolean server, Boolean ticket)
        {
            int i;
            // An empty id removes nothing. The second parameter is compared with AlternativeServer
            // and the third with CallLog, and only the first match is removed.
            if (id != "")
            {
                if (Licenses.Any(t => (t.DeviceID == id) && (t.CallLog == ticket) && (t.AlternativeServer == server)))
                {
                    i = Licenses.FindIndex(t => (t.DeviceID == id) && (t.CallLog == ticket) && (t.AlternativeServer == server));
                    Licenses.RemoveAt(i);
                }
            }
        }

        public List<License> GetAllLicenses()
        {
            List<License> ret = new List<License>(Licenses);
            return ret;
        }
    }
}
