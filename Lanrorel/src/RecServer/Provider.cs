namespace Lanrorel.RecServer {
    /// <summary>
    /// Network settings of one board (module) as the settings window reads and sends them.
    /// </summary>
    public class Provider {
        public string IP = "", Name = "", Mask = "", Gateway = "", Mac = "";
        public int Port;

        public Provider() {
        }

        public Provider(string ip, int port, string name, string mask, string gateway, string mac) {
            IP = ip; Port = port; Name = name; Mask = mask; Gateway = gateway; Mac = mac;
        }
    }
}
