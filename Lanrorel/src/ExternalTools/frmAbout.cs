/*
 * Shows an About window with one label holding the application's product name and version.
 */
using System.Windows.Forms;

namespace Lanrorel.ExternalTools
{
    public class frmAbout : Form
    {
        public frmAbout()
        {
            Text = "Sobre";
            Controls.Add(new Label { Text = Application.ProductName + " " + Application.ProductVersion, AutoSize = true, Left = 10, Top = 10 });
        }
    }
}
