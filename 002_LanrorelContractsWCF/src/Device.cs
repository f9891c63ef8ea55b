using System;
using System.Xml.Serialization;

namespace Lanrorel.ContractsWCF
{
    [Serializable]
    public class Device
    {
        public string Name = "";
        public string IP = "";
        public bool   EnableTicketing = false;

        public int Port = 10000;
        public string ID = "";
        
        public DeviceInfo Info = new DeviceInfo();
    }
}
