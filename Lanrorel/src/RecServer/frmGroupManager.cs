/*
 * Shows the monitor channels of the board at ip in a grid. The user can change each channel's
 * number and group, the auto-test start and end times, and the enable flag. Load fills the grid
 * and the time pickers from the service. Save writes the edited rows back into the same Channel
 * objects and sends everything to the service, calling SaveAutoTesteConfig last. Row i of the grid
 * stands for channels[i]: Load sets up that order and Save relies on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrorel.ChannelControl;
using Lanrorel.ContractsWCF;

namespace Lanrorel.RecServer
{
    /// <summary>
    /// The channel monitor of one board: each channel's number and group, the auto-test time
    /// window and its enable.
    /// </summary>
    public class frmGroupManager : Form
    {
        private readonly IServiceWCF serviceWcf;
        private readonly string ip;
        /// <summary>
        /// Filled in Load. Save edits these objects in place and sends the whole list back.
        /// </summary>
        private List<Channel> channels = new List<Channel>();
        private readonly DataGridView gridChannels = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly DateTimePicker dtStart = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Dock = DockStyle.Bottom };
        private readonly DateTimePicker dtEnd = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Dock = DockStyle.Bottom };
        private readonly CheckBox chEnable = new CheckBox { Text = "Habilitar auto teste", Dock = DockStyle.Bottom };
        private readonly Button btSave = new Button { Text = "Salvar", Dock = DockStyle.Bottom };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom, ForeColor = System.Drawing.Color.Red };

        public frmGroupManager(IServiceWCF service, string ip)
        {
            serviceWcf = service;
            this.ip = ip;
            Text = "Auto Teste - " + ip;
            ClientSize = new System.Drawing.Size(360, 400);
            StartPosition = FormStartPosition.CenterParent;
            gridChannels.Columns.Add("ID", "Canal");
            gridChannels.Columns.Add("Number", "Número");
            gridChannels.Columns.Add("Group", "Grupo");
            gridChannels.Columns[0].ReadOnly = true;
            Controls.AddRange(new Control[] { gridChannels, new Label { Text = "Início", Dock = DockStyle.Bottom }, dtStart,
                new Label { Text = "Fim", Dock = DockStyle.Bottom }, dtEnd, chEnable, lblMessage, btSave });
            btSave.Click += btSave_Click;
            Load += frmGroupManager_Load;
        }

        private void frmGroupManager_Load(object sender, EventArgs e)
        {
            // A null reply becomes an empty list, so the grid stays empty and Save later sends an
            // empty list.
            channels = serviceWcf.GetMonitorChannel(ip) ?? new List<Channel>();
            foreach (var c in channels)
                gridChannels.Rows.Add(c.ID, c.Number, c.GroupID.ToString());
            var time = serviceWcf.GetMonitorStartStop(ip);
            // When the service returns no time window, the pickers keep their initial values, and
            // Save sends those values.
            if (time != null)
            {
                dtStart.Value = time.Item1;
                dtEnd.Value = time.Item2;
            }
            chEnable.Checked = serviceWcf.GetEnableAutoTeste(ip);
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Groups are parsed row by row. Example: "x" in the row of channel 3 stops with "Grupo
            // inválido no canal 3." and sends nothing. The Channel objects of the earlier rows,
            // however, already hold their edited values.
            for (int i = 0; i < channels.Count; i++)
            {
                int group;
                // Convert.ToString turns an empty cell into an empty string, which TryParse
                // rejects, so a blank group also fails.
                if (!int.TryParse(Convert.ToString(gridChannels.Rows[i].Cells[2].Value), out group))
                {
                    lblMessage.Text = "Grupo inválido no canal " + channels[i].ID + ".";
                    return;
                }
                channels[i].Number = Convert.ToString(gridChannels.Rows[i].Cells[1].Value);
                channels[i].GroupID = group;
            }
            // These calls run only after every row has parsed. The service gets the channels, the
            // time window and the enable flag, in that order, before SaveAutoTesteConfig.
            serviceWcf.SetMonitorChannelConfig(ip, channels);
            serviceWcf.SetMonitorStartStop(ip, dtStart.Value, dtEnd.Value);
            serviceWcf.SetEnableAutoTeste(ip, chEnable.Checked);
            serviceWcf.SaveAutoTesteConfig();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
