using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lanrorel.E1_SubForms
{
    /// <summary>
    /// Asks frmE1 for a first and a last area code; GetInterval gives every code between them.
    /// </summary>
    public class DDDInterval : Form
    {
        private readonly TextBox txtInicio = new TextBox { Name = "txtInicio", MaxLength = 2 };
        private readonly TextBox txtFim = new TextBox { Name = "txtFim", MaxLength = 2 };

        public DDDInterval()
        {
            var btOK = new Button { Name = "btOK", Text = "OK" };
            var btCancel = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btOK.Click += (s, e) =>
            {
                if (GetInterval() == null)
                    MessageBox.Show("Informe dois DDDs de dois dígitos, o primeiro menor ou igual ao segundo.", Text);
                else
                    DialogResult = DialogResult.OK;
            };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.AddRange(new Control[] { new Label { Text = "De", AutoSize = true }, txtInicio, new Label { Text = "até", AutoSize = true }, txtFim, btOK, btCancel });
            Controls.Add(panel);
            Text = "Intervalo de DDD";
            ClientSize = new Size(260, 70);
            AcceptButton = btOK;
            CancelButton = btCancel;
        }

        /// <summary>
        /// Codes from the first to the last as text, e.g. 11 to 14 gives 11, 12, 13, 14. Null when
        /// either box is not a two-digit number or the first is above the last.
        /// </summary>
        public List<string> GetInterval()
        {
            if (txtInicio.Text.Length != 2 || txtFim.Text.Length != 2 || !(txtInicio.Text + txtFim.Text).All(char.IsDigit))
                return null;
            int inicio = int.Parse(txtInicio.Text), fim = int.Parse(txtFim.Text);
            if (inicio > fim)
                return null;
            return Enumerable.Range(inicio, fim - inicio + 1).Select(n => n.ToString()).ToList();
        }
    }
}
