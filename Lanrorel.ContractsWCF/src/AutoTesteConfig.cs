/*
 * Lists auto-test settings per device IP: an enable flag and a start and end time window for each.
 */
using System;
using System.Collections.Generic;

namespace Lanrorel.ContractsWCF
{
    public struct ATDeviceConfig
    {
        public string IP;
        public bool Enable;
        public DateTime StartTime;
        public DateTime EndTime;
    }

    [Serializable]
    public class AutoTesteConfig
    {
        public List<ATDeviceConfig> Devices = new List<ATDeviceConfig>();
    }
}
