using System.Windows.Forms;

namespace Lanrorel.RecServer.SubForm
{
    public partial class frmTicketConfig : Form
    {
        public frmTicketConfig()
        {
            InitializeComponent();
        }
    }
}
