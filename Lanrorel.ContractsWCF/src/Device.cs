/*
 * Holds one device's name, IP, port (10000 unless set), ticketing flag, ID and DeviceInfo. It is
 * stored within Configuration, though DeviceInfo's fields are XmlIgnore and never reach the file.
 */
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

        // Texto do menu de dispositivos do cliente, que escolhe o dispositivo por ele
        public override string ToString() { return string.IsNullOrEmpty(Name) ? IP : Name; }
    }
}
