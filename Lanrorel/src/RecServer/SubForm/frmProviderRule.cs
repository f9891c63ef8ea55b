/*
 * Edits one rule that maps an old code to a new code. Each code is a byte whose low seven bits are
 * the number typed and whose top bit is the Plano check box. The constructors split the bytes into
 * text boxes and check boxes. The key handlers keep both fields numeric, and Enter moves from the
 * old field to the new one and then confirms. The caller gets the rule back as text through
 * GetReplace.
 */
using System;
using System.Windows.Forms;

namespace Lanrorel.RecServer.SubForm
{
    public partial class frmProviderRule : Form
    {
        public frmProviderRule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Example: src 0x85 gives the text "5" with chPlanoSrc checked, while 0x05 gives "5" with
        /// it unchecked.
        /// </summary>
        public frmProviderRule(Byte src, Byte dst)
        {
            InitializeComponent();
            txtOPOld.Text = ((src & 0x7F) & 0xff).ToString("D");
            txtOPNew.Text = ((dst & 0x7F) & 0xff).ToString("D");
            chPlanoSrc.Checked = ((src & 0x80) != 0);
            chPlanoDst.Checked = ((dst & 0x80) != 0);
        }

        public frmProviderRule(Portabilidade.ServicePortabilidade.Replace rep)
        {
            InitializeComponent();
            txtOPOld.Text = ((rep.Old & 0x7F) & 0xff).ToString("D");
            txtOPNew.Text = ((rep.New & 0x7F) & 0xff).ToString("D");
            chPlanoSrc.Checked = ((rep.Old & 0x80) != 0);
            chPlanoDst.Checked = ((rep.New & 0x80) != 0);
        }

        private void txtOPOld_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!Char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                }

                // Enter (13) gets past the digit filter as a control character, and here it moves
                // focus to the new-code field.
                if (e.KeyChar == 13)
                {
                    this.txtOPNew.Focus();
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtOPNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }

            // Enter in the second field confirms the dialog the same way the OK button does.
            if (e.KeyChar == 13)
            {
                btOK_Click(new object(), new EventArgs());
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancell_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public String GetReplace()
        {
            // Both fields must be filled, otherwise the empty string is returned. Example: 5 with
            // Plano and 12 without give "5(Plano) --> 12".
            if ((!String.IsNullOrEmpty(txtOPNew.Text)) && (!String.IsNullOrEmpty(txtOPOld.Text)))
            {
                String origin = txtOPOld.Text + ((chPlanoSrc.Checked) ? "(Plano)" : "");
                String target = txtOPNew.Text + ((chPlanoDst.Checked) ? "(Plano)" : "");

                return origin + " --> " + target;
            }
            else
            {
                return "";
            }
        }

        private void frmProviderRule_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
