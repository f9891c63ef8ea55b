/*
 * Keeps one attached listener and a list of licenses for a device, with attach and detach methods
 * for each. The license list is created on the first license attach.
 */
using Lanrorel.Security;
using System.Collections.Generic;

namespace Lanrorel.ContractsWCF
{
    class ServiceDevice
    {
        public ListenerClient Listener;
        public List<License> Licenses;
        public void AtachListener(ListenerClient listener)
        {
            this.Listener = listener;
        }
        public void DetachListener()
        {
            this.Listener = null;
        }
        public ListenerClient GetAtachedListener()
        {
            return this.Listener;
        }
        /// <summary>
        /// A null license is skipped but still creates the empty list; duplicates are kept.
        /// </summary>
        public void AtachLicence(License lic)
        {
            if (Licenses == null)
            {
                Licenses = new List<License>();
            }
            if (lic != null)
            {
                Licenses.Add(lic);
            }
        }
        /// <summary>
        /// Remove drops only the first equal entry, so a license attached twice stays once.
        /// </summary>
        public void DetachLicense(License lic)
        {
            if (Licenses != null && Licenses.Contains(lic))
            {
                Licenses.Remove(lic);
            }
        }
        /// <summary>
        /// Returns the live list, or null if no license was ever attached.
        /// </summary>
        public List<License> GetAtachedLicense()
        {
            return Licenses;
        }
    }
}
