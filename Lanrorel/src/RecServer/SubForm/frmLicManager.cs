/*
 * Manages the service's licences. Carregar rebuilds the list from the service whenever the form
 * loads or a licence changes, and each row keeps its LicenseTerms in Tag for deletion. Applying or
 * deleting goes to the service first, is then saved with SaveConfig, and the list is reloaded
 * afterwards.
 */
using System;
using System.Windows.Forms;
using Lanrorel.ContractsWCF;
using Lanrorel.Security;

namespace Lanrorel.RecServer.SubForm
{
    /// <summary>
    /// The service's licences: lists them, applies an activation code to a device ID (the service
    /// checks it) and deletes the selected one.
    /// </summary>
    public class frmLicManager : Form
    {
        private readonly IServiceWCF serviceWcf;
        private readonly ListView listLic = new ListView { View = View.Details, FullRowSelect = true, Location = new System.Drawing.Point(10, 10), Size = new System.Drawing.Size(360, 120) };
        private readonly TextBox txtID = new TextBox { Location = new System.Drawing.Point(90, 140), Width = 200 };
        private readonly TextBox txtCode = new TextBox { Location = new System.Drawing.Point(90, 165), Width = 200 };
        private readonly Button btApply = new Button { Text = "Aplicar", Location = new System.Drawing.Point(295, 163) };
        private readonly Button btDelete = new Button { Text = "Excluir", Location = new System.Drawing.Point(295, 138) };
        private readonly Label lblMessage = new Label { Location = new System.Drawing.Point(10, 195), Width = 360, ForeColor = System.Drawing.Color.Red };

        public frmLicManager(IServiceWCF service)
        {
            serviceWcf = service;
            Text = "Gerenciar Licenças";
            ClientSize = new System.Drawing.Size(380, 220);
            StartPosition = FormStartPosition.CenterParent;
            // The column order must match the three strings built in Carregar.
            listLic.Columns.Add("Equipamento", 180);
            listLic.Columns.Add("Outros servidores", 90);
            listLic.Columns.Add("Bilhetagem", 80);
            Controls.AddRange(new Control[] { listLic, txtID, txtCode, btApply, btDelete, lblMessage,
                new Label { Text = "ID", Location = new System.Drawing.Point(10, 143), Width = 75 },
                new Label { Text = "Código", Location = new System.Drawing.Point(10, 168), Width = 75 } });
            btApply.Click += btApply_Click;
            btDelete.Click += btDelete_Click;
            // The service is first asked for licences when the form is shown, not when it is
            // constructed.
            Load += (s, e) => Carregar();
        }

        private void Carregar()
        {
            listLic.Items.Clear();
            // A null result from the service shows as an empty list.
            foreach (var l in serviceWcf.GetAllIntalledLicenses() ?? new System.Collections.Generic.List<LicenseTerms>())
                listLic.Items.Add(new ListViewItem(new[] { l.DeviceID, l.EnableOtherServer ? "Sim" : "Não", l.EnableCallLog ? "Sim" : "Não" }) { Tag = l });
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            // Both fields are trimmed, and blank input is rejected before the service is called.
            if (string.IsNullOrEmpty(txtID.Text.Trim()) || string.IsNullOrEmpty(txtCode.Text.Trim()))
                lblMessage.Text = "Informe o ID do equipamento e o código de ativação.";
            else if (!serviceWcf.ApplyLicense(txtID.Text.Trim(), txtCode.Text.Trim()))
                lblMessage.Text = "Código de ativação inválido.";
            else
            {
                // The configuration is saved only after the service accepts the code. A rejected
                // code changes nothing and leaves the typed values in place for correction.
                serviceWcf.SaveConfig();
                lblMessage.Text = "";
                Carregar();
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (listLic.SelectedItems.Count == 0)
                return;
            var l = (LicenseTerms)listLic.SelectedItems[0].Tag;
            // The licence is identified by its device ID together with both flags, all taken from
            // the row's Tag.
            serviceWcf.DeleteLicense(l.DeviceID, l.EnableOtherServer, l.EnableCallLog);
            serviceWcf.SaveConfig();
            Carregar();
        }
    }
}
