using System;
using System.Windows.Forms;

namespace Lanrorel
{
    static class Program
    {
        /// <summary>
        /// Opens frmInterface. A first argument "frmE1" or "FrmProviderDetails" opens that form instead.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form form = new frmInterface();
            // args[0] == "frmE1" / "FrmProviderDetails" opens that form instead.
            if (args.Length > 0 && args[0] == "FrmProviderDetails")
                form = new RecServer.FrmProviderDetails();
            if (args.Length > 0 && args[0] == "frmE1")
                form = new frmE1();
            Application.Run(form);
        }
    }
}
