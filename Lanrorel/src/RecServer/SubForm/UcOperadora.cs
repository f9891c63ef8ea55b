using System.Windows.Forms;

namespace Lanrorel.RecServer.SubForm
{
    /// <summary>
    /// One operator in PriorConfig's occupancy panel: shows the operator's code.
    /// </summary>
    public class UcOperadora : UserControl
    {
        public Label lblOperadora = new Label { AutoSize = true };

        public UcOperadora()
        {
            Size = new System.Drawing.Size(30, 30);
            Controls.Add(lblOperadora);
        }
    }
}
