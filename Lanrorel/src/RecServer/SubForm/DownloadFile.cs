/*
 * Lets the user browse the service's log files and save one locally. Names appear without their
 * directory, and a download streams the file in chunks into a file chosen with a save dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Lanrorel.ContractsWCF;

namespace Lanrorel.RecServer.SubForm
{
    /// <summary>
    /// Lists the service's call log files (ListFiles) and copies the chosen one here through
    /// OpenFile / DownloadNext; DropFiles then closes it on the service.
    /// </summary>
    public class DownloadFile : Form
    {
        private readonly IServiceWCF serviceWcf;
        private readonly ListBox listFiles = new ListBox { Dock = DockStyle.Fill };
        private readonly Button btDownload = new Button { Text = "Download", Dock = DockStyle.Bottom };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom, ForeColor = System.Drawing.Color.Red };

        public DownloadFile(IServiceWCF service)
        {
            serviceWcf = service;
            Text = "Arquivos de log do serviço";
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { listFiles, lblMessage, btDownload });
            btDownload.Click += btDownload_Click;
            // A null list from the service shows as an empty list. Path.GetFileName strips any
            // directory, so only the bare name is offered and later sent to OpenFile.
            Load += (s, e) => listFiles.Items.AddRange(Array.ConvertAll((serviceWcf.ListFiles() ?? new System.Collections.Generic.List<string>()).ToArray(), Path.GetFileName));
        }

        private void btDownload_Click(object sender, EventArgs e)
        {
            if (listFiles.SelectedItem == null)
            {
                lblMessage.Text = "Selecione um arquivo.";
                return;
            }
            using (var sfd = new SaveFileDialog { FileName = (string)listFiles.SelectedItem })
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    Baixar((string)listFiles.SelectedItem, sfd.FileName);
        }

        private void Baixar(string name, string path)
        {
            try
            {
                // A result of 0 means the service could not open the file; the finally block still
                // calls DropFiles.
                if (serviceWcf.OpenFile(name) == 0)
                {
                    lblMessage.Text = "Não foi possível abrir o arquivo.";
                    return;
                }
                // File.Create overwrites an existing file. Chunks are written until the service
                // returns null or an empty array.
                using (var fs = File.Create(path))
                    for (byte[] b; (b = serviceWcf.DownloadNext()) != null && b.Length > 0;)
                        fs.Write(b, 0, b.Length);
                lblMessage.Text = "Arquivo salvo em " + path;
            }
            finally
            {
                // Runs on success, refusal and exception alike. Exceptions are not caught here and
                // go on to the caller of the click handler.
                serviceWcf.DropFiles();
            }
        }
    }
}
