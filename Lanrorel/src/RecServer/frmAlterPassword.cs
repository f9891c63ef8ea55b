/*
 * Takes the current, new and confirmed passwords in controls built in code rather than in a
 * designer. On OK it runs its checks in a fixed order and stops at the first one that fails,
 * showing the reason in red. Enter runs the same handler, because btOK is the AcceptButton.
 */
using System;
using System.Windows.Forms;
using Lanrorel.ContractsWCF;
using Lanrorel.RecUtils;

namespace Lanrorel.RecServer
{
    /// <summary>
    /// Changes the service's Admin password; the service keeps, and ValidateUser compares, its SHA-1.
    /// The service changes it only for a session that logged in with the current one.
    /// </summary>
    public class frmAlterPassword : Form
    {
        private readonly IServiceWCF serviceWcf;
        private readonly TextBox txtCurrent = new TextBox { UseSystemPasswordChar = true, Location = new System.Drawing.Point(110, 10), Width = 150 };
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true, Location = new System.Drawing.Point(110, 35), Width = 150 };
        private readonly TextBox txtConfirm = new TextBox { UseSystemPasswordChar = true, Location = new System.Drawing.Point(110, 60), Width = 150 };
        private readonly Button btOK = new Button { Text = "OK", Location = new System.Drawing.Point(185, 87) };
        private readonly Label lblMessage = new Label { Location = new System.Drawing.Point(10, 117), Width = 250, ForeColor = System.Drawing.Color.Red };

        public frmAlterPassword(IServiceWCF service)
        {
            serviceWcf = service;
            Text = "Alterar Senha";
            ClientSize = new System.Drawing.Size(270, 140);
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { txtCurrent, txtPassword, txtConfirm, btOK, lblMessage,
                new Label { Text = "Senha atual", Location = new System.Drawing.Point(10, 13) },
                new Label { Text = "Nova senha", Location = new System.Drawing.Point(10, 38) },
                new Label { Text = "Confirmar", Location = new System.Drawing.Point(10, 63) } });
            AcceptButton = btOK;
            btOK.Click += btOK_Click;
        }

        /// <summary>
        /// The local checks come first, so an empty or mismatched new password never reaches the
        /// service. The current password is hashed and verified with ValidateUser before the new
        /// hash is sent. If AlterUserPassword returns false, no message is set and the dialog stays
        /// open.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPassword.Text))
                lblMessage.Text = "Informe a nova senha.";
            else if (txtPassword.Text != txtConfirm.Text)
                lblMessage.Text = "As senhas não conferem.";
            else if (!serviceWcf.ValidateUser("Admin", Hash.Generate(txtCurrent.Text)))
                lblMessage.Text = "Senha atual inválida.";
            else if (serviceWcf.AlterUserPassword(Hash.Generate(txtPassword.Text)))
            {
                // SaveConfig is called only after AlterUserPassword has returned true, and only
                // then does the dialog close with OK.
                serviceWcf.SaveConfig();
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
