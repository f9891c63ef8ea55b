namespace Lanrorel.RecServer.SubForm
{
    partial class frmConfigPortabilidade
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigPortabilidade));
            this.label2 = new System.Windows.Forms.Label();
            this.btAddRule = new System.Windows.Forms.Button();
            this.btRemoveRule = new System.Windows.Forms.Button();
            this.listRule = new System.Windows.Forms.ListBox();
            this.txtLocal = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancell = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPortabilidadePassword = new System.Windows.Forms.TextBox();
            this.txtPortabilidadeUser = new System.Windows.Forms.TextBox();
            this.btAddExclusionEntry = new System.Windows.Forms.Button();
            this.btRemoveExclusionEntry = new System.Windows.Forms.Button();
            this.lstExclusion = new System.Windows.Forms.ListBox();
            this.btClearListExclusion = new System.Windows.Forms.Button();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.txtOP = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbServerPortabilidade = new System.Windows.Forms.ComboBox();
            this.txtServiceAddress = new System.Windows.Forms.TextBox();
            this.txtServicePort = new System.Windows.Forms.TextBox();
            this.lblServiceAddress = new System.Windows.Forms.Label();
            this.btAdvanced = new System.Windows.Forms.Button();
            this.toolTipHelper = new System.Windows.Forms.ToolTip(this.components);
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.chAllowFixe = new System.Windows.Forms.CheckBox();
            this.txtOPFixo = new System.Windows.Forms.TextBox();
            this.chCorpPlanFixo = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 198);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 13);
            this.label2.TabIndex = 61;
            this.label2.Text = "Substituição de Operadora";
            // 
            // btAddRule
            // 
            this.btAddRule.Location = new System.Drawing.Point(158, 259);
            this.btAddRule.Name = "btAddRule";
            this.btAddRule.Size = new System.Drawing.Size(64, 23);
            this.btAddRule.TabIndex = 7;
            this.btAddRule.Text = "Adicionar";
            this.btAddRule.UseVisualStyleBackColor = true;
            this.btAddRule.Click += new System.EventHandler(this.btAddRule_Click);
            // 
            // btRemoveRule
            // 
            this.btRemoveRule.Location = new System.Drawing.Point(158, 288);
            this.btRemoveRule.Name = "btRemoveRule";
            this.btRemoveRule.Size = new System.Drawing.Size(64, 23);
            this.btRemoveRule.TabIndex = 8;
            this.btRemoveRule.Text = "Remover";
            this.btRemoveRule.UseVisualStyleBackColor = true;
            this.btRemoveRule.Click += new System.EventHandler(this.btRemoveRule_Click);
            // 
            // listRule
            // 
            this.listRule.FormattingEnabled = true;
            this.listRule.Location = new System.Drawing.Point(22, 217);
            this.listRule.Name = "listRule";
            this.listRule.Size = new System.Drawing.Size(130, 134);
            this.listRule.TabIndex = 6;
            this.listRule.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listRule_KeyDown);
            this.listRule.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listRule_KeyPress);
            this.listRule.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listRule_MouseDoubleClick);
            // 
            // txtLocal
            // 
            this.txtLocal.Location = new System.Drawing.Point(134, 160);
            this.txtLocal.MaxLength = 2;
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.Size = new System.Drawing.Size(28, 20);
            this.txtLocal.TabIndex = 5;
            this.txtLocal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOPFixo_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 163);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 63;
            this.label1.Text = "Código de Área Local";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(376, 394);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 15;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancell
            // 
            this.btCancell.Location = new System.Drawing.Point(458, 394);
            this.btCancell.Name = "btCancell";
            this.btCancell.Size = new System.Drawing.Size(75, 23);
            this.btCancell.TabIndex = 16;
            this.btCancell.Text = "Cancelar";
            this.btCancell.UseVisualStyleBackColor = true;
            this.btCancell.Click += new System.EventHandler(this.btCancell_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 69;
            this.label6.Text = "Senha";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 68;
            this.label4.Text = "Usuário";
            // 
            // txtPortabilidadePassword
            // 
            this.txtPortabilidadePassword.Location = new System.Drawing.Point(63, 39);
            this.txtPortabilidadePassword.MaxLength = 30;
            this.txtPortabilidadePassword.Name = "txtPortabilidadePassword";
            this.txtPortabilidadePassword.PasswordChar = '•';
            this.txtPortabilidadePassword.Size = new System.Drawing.Size(100, 20);
            this.txtPortabilidadePassword.TabIndex = 1;
            // 
            // txtPortabilidadeUser
            // 
            this.txtPortabilidadeUser.Location = new System.Drawing.Point(63, 13);
            this.txtPortabilidadeUser.MaxLength = 30;
            this.txtPortabilidadeUser.Name = "txtPortabilidadeUser";
            this.txtPortabilidadeUser.Size = new System.Drawing.Size(100, 20);
            this.txtPortabilidadeUser.TabIndex = 0;
            // 
            // btAddExclusionEntry
            // 
            this.btAddExclusionEntry.Location = new System.Drawing.Point(452, 133);
            this.btAddExclusionEntry.Name = "btAddExclusionEntry";
            this.btAddExclusionEntry.Size = new System.Drawing.Size(63, 23);
            this.btAddExclusionEntry.TabIndex = 12;
            this.btAddExclusionEntry.Text = "Adicionar";
            this.btAddExclusionEntry.UseVisualStyleBackColor = true;
            this.btAddExclusionEntry.Click += new System.EventHandler(this.btAddExclusionEntry_Click);
            // 
            // btRemoveExclusionEntry
            // 
            this.btRemoveExclusionEntry.Location = new System.Drawing.Point(452, 162);
            this.btRemoveExclusionEntry.Name = "btRemoveExclusionEntry";
            this.btRemoveExclusionEntry.Size = new System.Drawing.Size(63, 23);
            this.btRemoveExclusionEntry.TabIndex = 13;
            this.btRemoveExclusionEntry.Text = "Remover";
            this.btRemoveExclusionEntry.UseVisualStyleBackColor = true;
            this.btRemoveExclusionEntry.Click += new System.EventHandler(this.btRemoveExclusionEntry_Click);
            // 
            // lstExclusion
            // 
            this.lstExclusion.FormattingEnabled = true;
            this.lstExclusion.Location = new System.Drawing.Point(314, 70);
            this.lstExclusion.Name = "lstExclusion";
            this.lstExclusion.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstExclusion.Size = new System.Drawing.Size(125, 212);
            this.lstExclusion.Sorted = true;
            this.lstExclusion.TabIndex = 11;
            this.lstExclusion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstExclusion_KeyDown);
            // 
            // btClearListExclusion
            // 
            this.btClearListExclusion.Location = new System.Drawing.Point(452, 191);
            this.btClearListExclusion.Name = "btClearListExclusion";
            this.btClearListExclusion.Size = new System.Drawing.Size(63, 23);
            this.btClearListExclusion.TabIndex = 14;
            this.btClearListExclusion.Text = "Limpar";
            this.btClearListExclusion.UseVisualStyleBackColor = true;
            this.btClearListExclusion.Click += new System.EventHandler(this.btClearListExclusion_Click);
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(314, 28);
            this.txtNumber.MaxLength = 12;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(97, 20);
            this.txtNumber.TabIndex = 9;
            this.txtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // txtOP
            // 
            this.txtOP.Location = new System.Drawing.Point(445, 28);
            this.txtOP.MaxLength = 2;
            this.txtOP.Name = "txtOP";
            this.txtOP.Size = new System.Drawing.Size(28, 20);
            this.txtOP.TabIndex = 10;
            this.txtOP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOP_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(420, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(19, 13);
            this.label5.TabIndex = 77;
            this.label5.Text = "-->";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(311, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(116, 13);
            this.label7.TabIndex = 79;
            this.label7.Text = "Lista Plano Corporativo";
            // 
            // cbServerPortabilidade
            // 
            this.cbServerPortabilidade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServerPortabilidade.FormattingEnabled = true;
            this.cbServerPortabilidade.Items.AddRange(new object[] {
            "Vertele",
            "Vertele(Local)"});
            this.cbServerPortabilidade.Location = new System.Drawing.Point(49, 70);
            this.cbServerPortabilidade.Name = "cbServerPortabilidade";
            this.cbServerPortabilidade.Size = new System.Drawing.Size(127, 21);
            this.cbServerPortabilidade.TabIndex = 2;
            this.cbServerPortabilidade.DropDown += new System.EventHandler(this.cbServerPortabilidade_DropDown);
            this.cbServerPortabilidade.SelectedIndexChanged += new System.EventHandler(this.cbServerPortabilidade_SelectedIndexChanged);
            // 
            // txtServiceAddress
            // 
            this.txtServiceAddress.Location = new System.Drawing.Point(42, 124);
            this.txtServiceAddress.MaxLength = 50;
            this.txtServiceAddress.Name = "txtServiceAddress";
            this.txtServiceAddress.Size = new System.Drawing.Size(100, 20);
            this.txtServiceAddress.TabIndex = 3;
            this.txtServiceAddress.Text = "127.0.0.1";
            // 
            // txtServicePort
            // 
            this.txtServicePort.Location = new System.Drawing.Point(148, 124);
            this.txtServicePort.MaxLength = 5;
            this.txtServicePort.Name = "txtServicePort";
            this.txtServicePort.Size = new System.Drawing.Size(40, 20);
            this.txtServicePort.TabIndex = 4;
            this.txtServicePort.Text = "8080";
            this.txtServicePort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOPFixo_KeyPress);
            // 
            // lblServiceAddress
            // 
            this.lblServiceAddress.AutoSize = true;
            this.lblServiceAddress.Location = new System.Drawing.Point(71, 108);
            this.lblServiceAddress.Name = "lblServiceAddress";
            this.lblServiceAddress.Size = new System.Drawing.Size(92, 13);
            this.lblServiceAddress.TabIndex = 84;
            this.lblServiceAddress.Text = "Endereço Serviço";
            // 
            // btAdvanced
            // 
            this.btAdvanced.Location = new System.Drawing.Point(182, 68);
            this.btAdvanced.Name = "btAdvanced";
            this.btAdvanced.Size = new System.Drawing.Size(24, 23);
            this.btAdvanced.TabIndex = 85;
            this.btAdvanced.Text = "...";
            this.btAdvanced.UseVisualStyleBackColor = true;
            this.btAdvanced.Click += new System.EventHandler(this.btAdvanced_Click);
            // 
            // toolTipHelper
            // 
            this.toolTipHelper.AutomaticDelay = 1000;
            this.toolTipHelper.AutoPopDelay = 6000;
            this.toolTipHelper.InitialDelay = 1500;
            this.toolTipHelper.ReshowDelay = 500;
            this.toolTipHelper.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTipHelper_Popup);
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.Control;
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessage.ForeColor = System.Drawing.Color.Red;
            this.txtMessage.Location = new System.Drawing.Point(251, 299);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(218, 33);
            this.txtMessage.TabIndex = 86;
            this.txtMessage.TabStop = false;
            // 
            // chAllowFixe
            // 
            this.chAllowFixe.AutoSize = true;
            this.chAllowFixe.Location = new System.Drawing.Point(24, 368);
            this.chAllowFixe.Name = "chAllowFixe";
            this.chAllowFixe.Size = new System.Drawing.Size(155, 17);
            this.chAllowFixe.TabIndex = 87;
            this.chAllowFixe.Text = "Redirecionamento para fixo";
            this.chAllowFixe.UseVisualStyleBackColor = true;
            this.chAllowFixe.CheckedChanged += new System.EventHandler(this.chAllowFixe_CheckedChanged);
            // 
            // txtOPFixo
            // 
            this.txtOPFixo.Enabled = false;
            this.txtOPFixo.Location = new System.Drawing.Point(82, 391);
            this.txtOPFixo.MaxLength = 2;
            this.txtOPFixo.Name = "txtOPFixo";
            this.txtOPFixo.Size = new System.Drawing.Size(46, 20);
            this.txtOPFixo.TabIndex = 88;
            this.txtOPFixo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOPFixo_KeyPress);
            // 
            // chCorpPlanFixo
            // 
            this.chCorpPlanFixo.AutoSize = true;
            this.chCorpPlanFixo.Enabled = false;
            this.chCorpPlanFixo.Location = new System.Drawing.Point(142, 394);
            this.chCorpPlanFixo.Name = "chCorpPlanFixo";
            this.chCorpPlanFixo.Size = new System.Drawing.Size(53, 17);
            this.chCorpPlanFixo.TabIndex = 89;
            this.chCorpPlanFixo.Text = "Plano";
            this.chCorpPlanFixo.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 394);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 90;
            this.label3.Text = "Operadora";
            // 
            // frmConfigPortabilidade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 427);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chCorpPlanFixo);
            this.Controls.Add(this.txtOPFixo);
            this.Controls.Add(this.chAllowFixe);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btAdvanced);
            this.Controls.Add(this.lblServiceAddress);
            this.Controls.Add(this.txtServicePort);
            this.Controls.Add(this.txtServiceAddress);
            this.Controls.Add(this.cbServerPortabilidade);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtOP);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.btClearListExclusion);
            this.Controls.Add(this.btAddExclusionEntry);
            this.Controls.Add(this.btRemoveExclusionEntry);
            this.Controls.Add(this.lstExclusion);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPortabilidadePassword);
            this.Controls.Add(this.txtPortabilidadeUser);
            this.Controls.Add(this.btCancell);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLocal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btAddRule);
            this.Controls.Add(this.btRemoveRule);
            this.Controls.Add(this.listRule);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConfigPortabilidade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuração da Portabilidade";
            this.Load += new System.EventHandler(this.frmConfigPortabilidade_Load);
            this.Shown += new System.EventHandler(this.frmConfigPortabilidade_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btAddRule;
        private System.Windows.Forms.Button btRemoveRule;
        private System.Windows.Forms.ListBox listRule;
        private System.Windows.Forms.TextBox txtLocal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancell;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPortabilidadePassword;
        private System.Windows.Forms.TextBox txtPortabilidadeUser;
        private System.Windows.Forms.Button btAddExclusionEntry;
        private System.Windows.Forms.Button btRemoveExclusionEntry;
        private System.Windows.Forms.ListBox lstExclusion;
        private System.Windows.Forms.Button btClearListExclusion;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.TextBox txtOP;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbServerPortabilidade;
        private System.Windows.Forms.TextBox txtServiceAddress;
        private System.Windows.Forms.TextBox txtServicePort;
        private System.Windows.Forms.Label lblServiceAddress;
        private System.Windows.Forms.Button btAdvanced;
        private System.Windows.Forms.ToolTip toolTipHelper;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.CheckBox chAllowFixe;
        private System.Windows.Forms.TextBox txtOPFixo;
        private System.Windows.Forms.CheckBox chCorpPlanFixo;
        private System.Windows.Forms.Label label3;
    }
}
