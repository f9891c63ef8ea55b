/*
 * Edits portability settings that live behind an IServiceWCF instance. Load reads the area code,
 * credentials, operator replacement rules, exclusion numbers, server choice, local service URL,
 * proxy and fixed-line redirect values into the controls. From then on, edits touch only the
 * controls, _proxy and the Exclusions list. OK validates, writes every value back through the
 * service and then calls SaveConfig. Cancel sends nothing. Operator codes carry a plan flag in bit
 * 0x80, shown as the "(Plano)" suffix: RepText produces that text and GetRepEntry parses it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrorel.Portabilidade;
using System.Windows.Forms;
using System.Data.SqlClient;
using Lanrorel.Utils;
using System.Security.Permissions;
using System.ServiceModel;
using Lanrorel.ContractsWCF;
using static Lanrorel.Portabilidade.ServicePortabilidade;

namespace Lanrorel.RecServer.SubForm
{
    public partial class frmConfigPortabilidade : Form
    {
        #region Fields ---------------------------.
        /// <summary>
        /// Upper bound on the exclusion list. Adding stops once lstExclusion holds this many
        /// entries.
        /// </summary>
        private const int MaxAgenda = 1000;
        public string AreaCode = "";
        /// <summary>
        /// Holds the constructor's ID argument.
        /// </summary>
        private string _id = "";
        /// <summary>
        /// Set to the combo's index each time its drop-down opens.
        /// </summary>
        private int Last_Selected_Index;

        /// <summary>
        /// Filled by Load, then rebuilt by btOK_Click from listRule's strings. While the form is
        /// open, listRule's item order is the working copy of the rules.
        /// </summary>
        public List<Replace> Replaces = new List<Replace>();
        /// <summary>
        /// Kept in step with lstExclusion, whose items are "{Number} --&gt; {Provider}". Removal
        /// finds entries by matching that exact text.
        /// </summary>
        public List<NumberEntry> Exclusions = new List<NumberEntry>();
        private bool ServiceConnected;
        /// <summary>
        /// Objeto de acesso ao Driver via WCF
        /// </summary>
        private IServiceWCF _serviceWcf;


        #endregion

        #region Constructors ---------------------.
        /// <summary>
        /// The service must be usable before Load, which calls it without a null check.
        /// </summary>
        public frmConfigPortabilidade(IServiceWCF service, string ID="")
        {
            InitializeComponent();
            _serviceWcf = service;
            _id = ID;
        }
        #endregion

        #region  EventHandles --------------------.
        /// <summary>
        /// The rule text comes from frmProviderRule. Empty results and exact duplicates of an
        /// existing item are dropped. btOK_Click later parses each item with GetRepEntry.
        /// </summary>
        private void btAddRule_Click(object sender, EventArgs e)
        {
            using (var frm = new frmProviderRule())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string s = frm.GetReplace();
                    if(!string.IsNullOrEmpty(s) && !listRule.Items.Contains(s))
                    {
                        listRule.Items.Add(s);
                    }
                }
            }
        }
        /// <summary>
        /// Removes only the single SelectedItem. Any exception is logged as a warning and the list
        /// is left as it was.
        /// </summary>
        private void btRemoveRule_Click(object sender, EventArgs e)
        {
            try
            {
                if (listRule.SelectedItem != null)
                {
                    listRule.Items.Remove(listRule.SelectedItem);
                }
            }
            catch (Exception Ex)
            {
                Logger.Error(Ex, Logger.ErrorLevel.Warning);
            }
        }
        /// <summary>
        /// Nothing has been sent to the service yet, so closing here discards all edits.
        /// </summary>
        private void btCancell_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Parses "old --&gt; new" into a Replace. Example: "11(Plano) --&gt; 21" gives Old 11|128
        /// = 139 and New 21. Without "--&gt;" it returns a new Replace with nothing assigned. A
        /// non-numeric side makes Convert.ToInt16 throw to the caller.
        /// </summary>
        private Replace GetRepEntry(string str)
        {
            int index = str.IndexOf("-->");
            var rep = new Replace();
            if (index != -1)
            {
                string old = str.Substring(0, index).Trim();
                // index + 3 skips the three characters of "-->".
                string s_new = str.Substring(index + 3, str.Length - (index + 3)).Trim();
                if (old.Contains("(Plano)"))
                {
                    int index1 = old.IndexOf("(Plano)");
                    // Cuts off "(Plano)" and everything after it, leaving only the number.
                    old = old.Remove(index1);
                    short r = Convert.ToInt16(old);
                    // Sets bit 7 as the plan flag, the inverse of RepText: 11 becomes 139.
                    r = (short) (r | (1 << 7));
                    rep.Old = r;
                }
                else
                {
                    rep.Old = Convert.ToInt16(old);
                }

                if (s_new.Contains("(Plano)"))
                {
                    int index1 = s_new.IndexOf("(Plano)");
                    s_new = s_new.Remove(index1);
                    short r = Convert.ToInt16(s_new);
                    r = (short)(r | (1 << 7));
                    rep.New = r;
                }
                else
                {
                    rep.New = Convert.ToInt16(s_new);
                }
                
            }
            return rep;
        }
        #endregion

        #region Methods --------------------------.
        #endregion

        #region Agendamento ----------------------.
        /// <summary>
        /// Adds one number/operator pair to both Exclusions and lstExclusion.
        /// </summary>
        private void btAddExclusionEntry_Click(object sender, EventArgs e)
        {
            try
            {
                // If either box is empty, it returns without any message.
                if (string.IsNullOrEmpty (txtNumber.Text) || string.IsNullOrEmpty (txtOP.Text))
                { return; }
                // Once MaxAgenda entries exist, no more are added.
                if (lstExclusion.Items.Count >= MaxAgenda)
                {
                    // Placeholder {1} puts a line break inside the message, which suits the
                    // two-line txtMessage box.
                    txtMessage.Text = string.Format("A lista de exceções deve {1} conter no máximo {0} números", MaxAgenda, Environment.NewLine);
                    return;
                }
                var entry = new NumberEntry();
                entry.Number = txtNumber.Text;
                // txtOP has a maximum length of 2 and its key filter admits only digits, so this
                // parses values 0 to 99. A parse failure (pasted text) is reported by the catch below.
                entry.Provider = Convert.ToInt32(txtOP.Text);
                // An entry equal to one already in the list is rejected.
                if (Exclusions.Contains(entry))
                {
                    txtMessage.Text = "O número digitado já se encontra no registro";
                    return;
                }
                // Rejects the same number when it has a different operator, so each number maps to
                // one operator.
                if (Exclusions.Any(t => t.Number == entry.Number && t.Provider != entry.Provider))
                {
                    txtMessage.Text = "O número digitado já se existe associado à outra operadora";
                    return;
                }
                // The text format here must match the one used in btRemoveExclusionEntry_Click and
                // Load, or removal cannot find the entry.
                lstExclusion.Items.Add(String.Format("{0} --> {1}",entry.Number,entry.Provider));
                Exclusions.Add(entry);
                txtNumber.Text = "";
                txtMessage.Text = "";
                // Only the number box is cleared. The operator stays, so several numbers can be
                // entered for the same operator.
                txtNumber.Focus();
            }
            catch(Exception ex)
            {
                // Every exception here, mostly a failed parse of txtOP, is reported as an invalid
                // operator.
                txtMessage.Text = "Operadora inválida";
            }
          
         
            
        }

        /// <summary>
        /// Works through the selected indices from last to first. Removing a lower index first
        /// would shift the positions of the items still to be removed.
        /// </summary>
        private void btRemoveExclusionEntry_Click(object sender, EventArgs e)
        {
            try
            {
                var select_indexies = lstExclusion.SelectedIndices;
                for (int i = select_indexies.Count - 1; i >= 0; i--)
                {
                    string item = lstExclusion.Items[select_indexies[i]].ToString();
                    // Takes the first Exclusions entry whose formatted text equals the list item.
                    // If none matches, only the list item goes.
                    int pos = Exclusions.FindIndex(t => String.Format("{0} --> {1}", t.Number, t.Provider) == item);
                    if (pos != -1)
                        Exclusions.RemoveAt(pos);
                    lstExclusion.Items.RemoveAt(select_indexies[i]);
                }
                
            }
            catch(Exception ex)
            {
            }
        }

        private void btClearListExclusion_Click(object sender, EventArgs e)
        {
            try
            {
                Exclusions.Clear();
                lstExclusion.Items.Clear();
            }
            catch (Exception ex)
            {
            }

          
        }

        /// <summary>
        /// Enter jumps to the operator box while it is empty, and otherwise adds the entry.
        /// Backspace (8) and DEL (127) pass through. Any other non-digit is replaced with '\0' so
        /// the box does not take it.
        /// </summary>
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && txtOP.Text == "")
            {
                txtOP.Focus();
                return;
            }
            if (e.KeyChar == '\r')
             {
                btAddExclusionEntry_Click(sender, new EventArgs());
                return;
            }
            else if (e.KeyChar == '\b' || e.KeyChar == 127)
                return;
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                e.KeyChar = '\0';
            }
        }

        /// <summary>
        /// Same filter as txtNumber_KeyPress, except that Enter always tries to add the entry.
        /// </summary>
        private void txtOP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btAddExclusionEntry_Click(sender, new EventArgs());
                return;
            }
            else if (e.KeyChar == '\b' || e.KeyChar == 127)
                return;

            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                e.KeyChar = '\0';
            }
        }

        /// <summary>
        /// Delete removes every selected exclusion entry.
        /// </summary>
        private void lstExclusion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                btRemoveExclusionEntry_Click(sender, new EventArgs());
                return;
            }
        }
        #endregion

        /// <summary>
        /// Delete removes the selected rule. Every other key goes to AdjustIndexes, where keypad +
        /// and - reorder the rules. The final order is the order sent on OK.
        /// </summary>
        private void listRule_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                btRemoveRule_Click(sender, new EventArgs());
                return;
            }
            AdjustIndexes(e.KeyData);
        }
        private void cbServerPortabilidade_DropDown(object sender, EventArgs e)
        {
            Last_Selected_Index = cbServerPortabilidade.SelectedIndex;
        }
        private void chInteralDataBase_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Moves the selected rule one place: up on Keys.Add unless it is first, down on
        /// Keys.Subtract unless it is last. The item is removed, reinserted and reselected, so the
        /// selection follows it. Example: A,B,C with B selected and Add pressed gives B,A,C.
        /// </summary>
        private void AdjustIndexes(Keys key)
        {
            //UP
            if(key == Keys.Add)
            {
                try
                {
                    if (listRule.SelectedItem != null)
                    {
                        int index = listRule.Items.IndexOf(listRule.SelectedItem);
                        if (index != 0)
                        {
                            object sObj = listRule.SelectedItem;
                            listRule.Items.Remove(listRule.SelectedItem);
                            listRule.Items.Insert(index - 1, sObj);
                            listRule.SelectedItem = sObj;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    Logger.Error(Ex, Logger.ErrorLevel.Warning);
                }
            }
            if (key == Keys.Subtract)
            {
                try
                {
                    if (listRule.SelectedItem != null)
                    {
                        int index = listRule.Items.IndexOf(listRule.SelectedItem);
                        if (index < listRule.Items.Count - 1)
                        {
                            object sObj = listRule.SelectedItem;
                            listRule.Items.Remove(listRule.SelectedItem);
                            listRule.Items.Insert(index + 1, sObj);
                            listRule.SelectedItem = sObj;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    Logger.Error(Ex, Logger.ErrorLevel.Warning);
                }
            }
        }
        /// <summary>
        /// Both credential boxes share the same explanatory suffix. The "..." button gets a proxy
        /// hint.
        /// </summary>
        private void InitToolTip()
        {

            string softPhoneMessage = "Caso você não possua as informações de usuário e senha para consultas ao Vertele, entre em contato com sua revenda para obter as credenciais.";
            toolTipHelper.SetToolTip(txtPortabilidadeUser,"Usuário para consulta à portabilidade. " + softPhoneMessage);
            toolTipHelper.SetToolTip(txtPortabilidadePassword, "Senha para consulta à portabilidade. "+ softPhoneMessage);
            toolTipHelper.SetToolTip(btAdvanced, "Configuração de proxy");
        }
        private void toolTipHelper_Popup(object sender, PopupEventArgs e)
        {
            
        }
        /// <summary>
        /// Runs after Load has filled the boxes, so the notice appears only when the service
        /// returned neither a user nor a password.
        /// </summary>
        private void frmConfigPortabilidade_Shown(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtPortabilidadeUser.Text) && String.IsNullOrEmpty(txtPortabilidadePassword.Text))
            {
                string softPhoneMessage = "Caso você não possua as informações de usuário e senha para consultas ao Vertele, entre em contato com sua revenda para obter as credenciais.";
                MessageBox.Show(softPhoneMessage);
            }
        }
        /// <summary>
        /// Turns the selected text back into a Replace for frmProviderRule. The edited text
        /// replaces the item at the same index, which keeps the rule order. Unlike btAddRule_Click,
        /// it does not check for duplicates.
        /// </summary>
        private void listRule_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = listRule.SelectedIndex;
            if (index != -1)
            {
                Replace selectedRep = GetRepEntry((string)listRule.SelectedItem);
                using (var edit = new frmProviderRule(selectedRep))
                {
                    if (edit.ShowDialog() == DialogResult.OK)
                    {
                        string z = edit.GetReplace();
                        if (!string.IsNullOrEmpty(z))
                        {
                            listRule.Items.RemoveAt(index);
                            listRule.Items.Insert(index, z);
                        }
                    }
                }
            }
        }

        private void listRule_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// The fixed-line operator and plan inputs are editable only while redirect is checked.
        /// Their values are still loaded and saved either way.
        /// </summary>
        private void chAllowFixe_CheckedChanged(object sender, EventArgs e)
        {
            txtOPFixo.Enabled = chAllowFixe.Checked;
            chCorpPlanFixo.Enabled = chAllowFixe.Checked;
        }

        /// <summary>
        /// Shared by txtLocal, txtServicePort and txtOPFixo. Any character that is neither numeric
        /// nor a control key is marked handled, so the box ignores it.
        /// </summary>
        private void txtOPFixo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loaded in Load, replaced only by an accepted btAdvanced_Click, and sent by btOK_Click.
        /// </summary>
        private ProxyConfig _proxy;

        /// <summary>
        /// The low 7 bits give the operator number, and bit 0x80 adds "(Plano)". Example: 139 gives
        /// "11(Plano)" and 21 gives "21".
        /// </summary>
        private static string RepText(short op)
        {
            return (op & 0x7F) + ((op & 0x80) != 0 ? "(Plano)" : "");
        }

        private void frmConfigPortabilidade_Load(object sender, EventArgs e)
        {
            InitToolTip();
            txtLocal.Text = _serviceWcf.GetPortabilidadeAreaCode();
            txtPortabilidadeUser.Text = _serviceWcf.GetPortabilidadeUserName();
            txtPortabilidadePassword.Text = _serviceWcf.GetPortabilidadeUserPass();
            // A null list from the service becomes an empty list, so the loops below and OK's
            // calls always have a list.
            Replaces = _serviceWcf.GetPortabilidadeReplaceList() ?? new List<Replace>();
            foreach (var r in Replaces)
                listRule.Items.Add(RepText(r.Old) + " --> " + RepText(r.New));
            Exclusions = _serviceWcf.GetAllItemToExclusionList() ?? new List<NumberEntry>();
            foreach (var n in Exclusions)
                lstExclusion.Items.Add(String.Format("{0} --> {1}", n.Number, n.Provider));
            // Only Vertele_local selects index 1, and any other value selects index 0. Setting
            // SelectedIndex raises SelectedIndexChanged, which sets the address fields'
            // visibility.
            cbServerPortabilidade.SelectedIndex = _serviceWcf.GetServerPortabilidade() == ServerPortabilidade.ChosenServer.Vertele_local ? 1 : 0;
            string url = _serviceWcf.GetLocalServiceURL();
            if (!string.IsNullOrEmpty(url))
            {
                // A non-empty URL must be absolute, or the Uri constructor throws and Load stops
                // here.
                var uri = new Uri(url);
                txtServiceAddress.Text = uri.Host;
                txtServicePort.Text = uri.Port.ToString();
            }
            _proxy = _serviceWcf.GetProxyConfig() ?? new ProxyConfig();
            chAllowFixe.Checked = _serviceWcf.GetAllowFixePortabilidade();
            byte opFixo = _serviceWcf.GetOPFixoPortabilidade();
            // Splits the stored byte. Example: 149 (0x95) shows "21" with the plan box checked.
            txtOPFixo.Text = (opFixo & 0x7F).ToString();
            chCorpPlanFixo.Checked = (opFixo & 0x80) != 0;
        }

        /// <summary>
        /// "Vertele(Local)" asks a local service: its address and port are shown only then.
        /// </summary>
        private void cbServerPortabilidade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Load's assignment of SelectedIndex also reaches here, so the initial visibility
            // follows the stored server.
            lblServiceAddress.Visible = txtServiceAddress.Visible = txtServicePort.Visible = cbServerPortabilidade.SelectedIndex == 1;
        }

        /// <summary>
        /// Checks run in order, and the first failure shows its message and keeps the form open. No
        /// service call happens until every check passes.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtLocal.Text))
            {
                txtMessage.Text = "Informe o código de área local";
                return;
            }
            if (cbServerPortabilidade.SelectedIndex == 1 && (string.IsNullOrEmpty(txtServiceAddress.Text) || string.IsNullOrEmpty(txtServicePort.Text)))
            {
                txtMessage.Text = "Informe o endereço e a porta do serviço local";
                return;
            }
            if (chAllowFixe.Checked && string.IsNullOrEmpty(txtOPFixo.Text))
            {
                txtMessage.Text = "Informe a operadora para o redirecionamento para fixo";
                return;
            }

            _serviceWcf.SetPortabilidadeAreaCode(txtLocal.Text);
            _serviceWcf.SetPortabilidadeUserName(txtPortabilidadeUser.Text);
            _serviceWcf.SetPortabilidadeUserPass(txtPortabilidadePassword.Text);
            // Rebuilds the rules from the list text in display order, so keypad reordering changes
            // what is saved.
            Replaces = listRule.Items.Cast<string>().Select(GetRepEntry).ToList();
            _serviceWcf.SetPortabilidadeReplaceList(Replaces);
            // Clearing first and then adding each entry leaves the service holding exactly the
            // Exclusions list.
            _serviceWcf.DelAllToExclusionList();
            foreach (var n in Exclusions)
                _serviceWcf.AddItemToExclusionList(n);
            _serviceWcf.SetServerPortabilidade(ServerPortabilidade.GetServer(cbServerPortabilidade.Text));
            _serviceWcf.SetLocalServiceURL("http://" + txtServiceAddress.Text + ":" + txtServicePort.Text + "/");
            _serviceWcf.SetProxyConfig(_proxy);
            _serviceWcf.SetAllowFixePortabilidade(chAllowFixe.Checked);
            // Puts the plan flag back into bit 7: "21" with Plano checked is sent as 21|0x80 =
            // 149. With txtOPFixo empty, no operator value is sent.
            if (!string.IsNullOrEmpty(txtOPFixo.Text))
                _serviceWcf.SetOPFixoPortabilidade((byte)(Convert.ToByte(txtOPFixo.Text) | (chCorpPlanFixo.Checked ? 0x80 : 0)));
            // Runs after every setter, once the whole configuration has been sent.
            _serviceWcf.SaveConfig();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Proxy settings, kept in _proxy and sent with the others by btOK_Click.
        /// </summary>
        private void btAdvanced_Click(object sender, EventArgs e)
        {
            // Builds the proxy dialog in code. It is shown modally over this form and disposed by
            // the using block.
            using (var f = new Form { Text = "Configuração de proxy", ClientSize = new System.Drawing.Size(260, 150), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                var chEnable = new CheckBox { Text = "Habilitar proxy", Checked = _proxy.Enable, Location = new System.Drawing.Point(10, 5) };
                // Shows "host:port", or just the host when Port is -1.
                var txtHost = new TextBox { Text = _proxy.Port == -1 ? _proxy.Host : _proxy.Host + ":" + _proxy.Port, Location = new System.Drawing.Point(110, 35), Width = 140 };
                var txtUser = new TextBox { Text = _proxy.User, Location = new System.Drawing.Point(110, 60), Width = 140 };
                var txtPass = new TextBox { Text = _proxy.Password, Location = new System.Drawing.Point(110, 85), Width = 140, UseSystemPasswordChar = true };
                var btOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(175, 115) };
                f.Controls.AddRange(new Control[] { chEnable, txtHost, txtUser, txtPass, btOk,
                    new Label { Text = "Endereço:porta", Location = new System.Drawing.Point(10, 38) },
                    new Label { Text = "Usuário", Location = new System.Drawing.Point(10, 63) },
                    new Label { Text = "Senha", Location = new System.Drawing.Point(10, 88) } });
                f.AcceptButton = btOk;
                // Any result other than OK leaves _proxy unchanged.
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    var proxy = new ProxyConfig { Enable = chEnable.Checked, User = txtUser.Text, Password = txtPass.Text };
                    // The Address setter takes the host:port text. If anything in the block
                    // throws, _proxy keeps its earlier value because the assignment below is
                    // skipped.
                    proxy.Address = txtHost.Text;
                    _proxy = proxy;
                }
                catch (Exception)
                {
                    txtMessage.Text = "Endereço do proxy inválido";
                }
            }
        }

    }
}
