/*
 * A small options dialog; the caller reads the two check boxes back after it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lanrorel.ExternalTools
{
    /// <summary>
    /// frmInterface's options: bit 0 of GetParameters = no warnings; GetEnableMultiple = set several channels at once.
    /// </summary>
    public class Config : Form
    {
        private readonly CheckBox chSemAvisos = new CheckBox { Text = "Não mostrar avisos", AutoSize = true, Left = 10, Top = 10 };
        private readonly CheckBox chMultiplo = new CheckBox { Text = "Configurar vários canais", AutoSize = true, Left = 10, Top = 35 };

        public Config(bool enableMultiple)
        {
            Text = "Configurações";
            ClientSize = new Size(220, 100);
            // Only the multiple-channel box starts from the caller's value; the no-warnings box
            // always opens unchecked.
            chMultiplo.Checked = enableMultiple;
            // DialogResult.OK closes the form when it is shown with ShowDialog, and AcceptButton
            // makes Enter do the same.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 10, Top = 65 };
            Controls.AddRange(new Control[] { chSemAvisos, chMultiplo, ok });
            AcceptButton = ok;
        }

        public byte GetParameters()
        {
            // Bit 0 is the only bit ever set, so the result is 0 or 1.
            return (byte)(chSemAvisos.Checked ? 1 : 0);
        }

        public bool GetEnableMultiple()
        {
            return chMultiplo.Checked;
        }
    }
}
