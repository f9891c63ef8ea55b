namespace Lanrorel.RecServer
{
    partial class FrmProviderDetails
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProviderDetails));
            this.timerToGetRequisits = new System.Windows.Forms.Timer(this.components);
            this.timerToSetRequisits = new System.Windows.Forms.Timer(this.components);
            this.tabService = new System.Windows.Forms.TabPage();
            this.lblMessageService = new System.Windows.Forms.Label();
            this.btServiceDesconnection = new System.Windows.Forms.Button();
            this.gbServiceConfig = new System.Windows.Forms.GroupBox();
            this.btUpdatePassword = new System.Windows.Forms.Button();
            this.cbBilhetagem = new System.Windows.Forms.CheckBox();
            this.btAutoTest = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btDownLoadFile = new System.Windows.Forms.Button();
            this.btLoadSMSNumber = new System.Windows.Forms.Button();
            this.btAltSMSNumber = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSMSNumber = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btCfgPortabilidade = new System.Windows.Forms.Button();
            this.btConfigPrior = new System.Windows.Forms.Button();
            this.chEnablePortabilidade = new System.Windows.Forms.CheckBox();
            this.cbCallLog = new System.Windows.Forms.CheckBox();
            this.btConnectToService = new System.Windows.Forms.Button();
            this.lblServiceMessage = new System.Windows.Forms.Label();
            this.txtServicePort = new System.Windows.Forms.TextBox();
            this.txtServiceDNS = new System.Windows.Forms.TextBox();
            this.tabGravador = new System.Windows.Forms.TabPage();
            this.gbProviderDetails = new System.Windows.Forms.GroupBox();
            this.btRemoveAll = new System.Windows.Forms.Button();
            this.cbItems = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMessages = new System.Windows.Forms.TextBox();
            this.gbProviderConfig = new System.Windows.Forms.GroupBox();
            this.txtFirmware = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btRemoveChannel = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.lblMask = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mskTxtPort = new System.Windows.Forms.MaskedTextBox();
            this.lblGateway = new System.Windows.Forms.Label();
            this.txtMac = new System.Windows.Forms.TextBox();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.lblMac = new System.Windows.Forms.Label();
            this.btnSendSettings = new System.Windows.Forms.Button();
            this.txtMask = new System.Windows.Forms.TextBox();
            this.tcProviderConfig = new System.Windows.Forms.TabControl();
            this.timerServiceCon = new System.Windows.Forms.Timer(this.components);
            this.tabService.SuspendLayout();
            this.gbServiceConfig.SuspendLayout();
            this.tabGravador.SuspendLayout();
            this.gbProviderDetails.SuspendLayout();
            this.gbProviderConfig.SuspendLayout();
            this.tcProviderConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerToGetRequisits
            // 
            this.timerToGetRequisits.Interval = 500;
            this.timerToGetRequisits.Tick += new System.EventHandler(this.timerToGetRequisits_Tick);
            // 
            // timerToSetRequisits
            // 
            this.timerToSetRequisits.Interval = 500;
            this.timerToSetRequisits.Tick += new System.EventHandler(this.timerToSetRequisits_Tick);
            // 
            // tabService
            // 
            this.tabService.Controls.Add(this.lblMessageService);
            this.tabService.Controls.Add(this.btServiceDesconnection);
            this.tabService.Controls.Add(this.gbServiceConfig);
            this.tabService.Controls.Add(this.btConnectToService);
            this.tabService.Controls.Add(this.lblServiceMessage);
            this.tabService.Controls.Add(this.txtServicePort);
            this.tabService.Controls.Add(this.txtServiceDNS);
            this.tabService.Location = new System.Drawing.Point(4, 22);
            this.tabService.Name = "tabService";
            this.tabService.Size = new System.Drawing.Size(418, 418);
            this.tabService.TabIndex = 2;
            this.tabService.Text = "Serviço";
            this.tabService.UseVisualStyleBackColor = true;
            this.tabService.Click += new System.EventHandler(this.tabService_Click);
            // 
            // lblMessageService
            // 
            this.lblMessageService.AutoSize = true;
            this.lblMessageService.ForeColor = System.Drawing.Color.Red;
            this.lblMessageService.Location = new System.Drawing.Point(57, 60);
            this.lblMessageService.Name = "lblMessageService";
            this.lblMessageService.Size = new System.Drawing.Size(77, 13);
            this.lblMessageService.TabIndex = 14;
            this.lblMessageService.Text = "Desconectado";
            // 
            // btServiceDesconnection
            // 
            this.btServiceDesconnection.Location = new System.Drawing.Point(291, 55);
            this.btServiceDesconnection.Name = "btServiceDesconnection";
            this.btServiceDesconnection.Size = new System.Drawing.Size(85, 23);
            this.btServiceDesconnection.TabIndex = 3;
            this.btServiceDesconnection.Text = "Desconectar";
            this.btServiceDesconnection.UseVisualStyleBackColor = true;
            this.btServiceDesconnection.Click += new System.EventHandler(this.btServiceDesconnection_Click);
            // 
            // gbServiceConfig
            // 
            this.gbServiceConfig.Controls.Add(this.btUpdatePassword);
            this.gbServiceConfig.Controls.Add(this.cbBilhetagem);
            this.gbServiceConfig.Controls.Add(this.btAutoTest);
            this.gbServiceConfig.Controls.Add(this.linkLabel1);
            this.gbServiceConfig.Controls.Add(this.btDownLoadFile);
            this.gbServiceConfig.Controls.Add(this.btLoadSMSNumber);
            this.gbServiceConfig.Controls.Add(this.btAltSMSNumber);
            this.gbServiceConfig.Controls.Add(this.label6);
            this.gbServiceConfig.Controls.Add(this.txtSMSNumber);
            this.gbServiceConfig.Controls.Add(this.label4);
            this.gbServiceConfig.Controls.Add(this.btCfgPortabilidade);
            this.gbServiceConfig.Controls.Add(this.btConfigPrior);
            this.gbServiceConfig.Controls.Add(this.chEnablePortabilidade);
            this.gbServiceConfig.Controls.Add(this.cbCallLog);
            this.gbServiceConfig.Enabled = false;
            this.gbServiceConfig.Location = new System.Drawing.Point(19, 84);
            this.gbServiceConfig.Name = "gbServiceConfig";
            this.gbServiceConfig.Size = new System.Drawing.Size(379, 301);
            this.gbServiceConfig.TabIndex = 12;
            this.gbServiceConfig.TabStop = false;
            this.gbServiceConfig.Text = "Configurações";
            this.gbServiceConfig.Enter += new System.EventHandler(this.gbServiceConfig_Enter);
            // 
            // btUpdatePassword
            // 
            this.btUpdatePassword.Location = new System.Drawing.Point(276, 233);
            this.btUpdatePassword.Name = "btUpdatePassword";
            this.btUpdatePassword.Size = new System.Drawing.Size(81, 36);
            this.btUpdatePassword.TabIndex = 15;
            this.btUpdatePassword.Text = "Alterar Senha";
            this.btUpdatePassword.UseVisualStyleBackColor = true;
            this.btUpdatePassword.Click += new System.EventHandler(this.btUpdatePassword_Click);
            // 
            // cbBilhetagem
            // 
            this.cbBilhetagem.AutoSize = true;
            this.cbBilhetagem.Location = new System.Drawing.Point(19, 157);
            this.cbBilhetagem.Name = "cbBilhetagem";
            this.cbBilhetagem.Size = new System.Drawing.Size(119, 17);
            this.cbBilhetagem.TabIndex = 9;
            this.cbBilhetagem.Text = "Habilitar Bilhetagem";
            this.cbBilhetagem.UseVisualStyleBackColor = true;
            this.cbBilhetagem.CheckedChanged += new System.EventHandler(this.cbBilhetagem_CheckedChanged);
            // 
            // btAutoTest
            // 
            this.btAutoTest.Location = new System.Drawing.Point(276, 191);
            this.btAutoTest.Name = "btAutoTest";
            this.btAutoTest.Size = new System.Drawing.Size(81, 36);
            this.btAutoTest.TabIndex = 13;
            this.btAutoTest.Text = "Configurar Auto Teste";
            this.btAutoTest.UseVisualStyleBackColor = true;
            this.btAutoTest.Click += new System.EventHandler(this.btAutoTest_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(268, 278);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(99, 13);
            this.linkLabel1.TabIndex = 14;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Gerenciar Licenças";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btDownLoadFile
            // 
            this.btDownLoadFile.Location = new System.Drawing.Point(183, 120);
            this.btDownLoadFile.Name = "btDownLoadFile";
            this.btDownLoadFile.Size = new System.Drawing.Size(75, 23);
            this.btDownLoadFile.TabIndex = 8;
            this.btDownLoadFile.Text = "Download";
            this.btDownLoadFile.UseVisualStyleBackColor = true;
            this.btDownLoadFile.Click += new System.EventHandler(this.btDownLoadFile_Click);
            // 
            // btLoadSMSNumber
            // 
            this.btLoadSMSNumber.Enabled = false;
            this.btLoadSMSNumber.Location = new System.Drawing.Point(29, 256);
            this.btLoadSMSNumber.Name = "btLoadSMSNumber";
            this.btLoadSMSNumber.Size = new System.Drawing.Size(56, 23);
            this.btLoadSMSNumber.TabIndex = 11;
            this.btLoadSMSNumber.Text = "Carregar";
            this.btLoadSMSNumber.UseVisualStyleBackColor = true;
            this.btLoadSMSNumber.Click += new System.EventHandler(this.btLoadSMSNumber_Click);
            // 
            // btAltSMSNumber
            // 
            this.btAltSMSNumber.Enabled = false;
            this.btAltSMSNumber.Location = new System.Drawing.Point(91, 256);
            this.btAltSMSNumber.Name = "btAltSMSNumber";
            this.btAltSMSNumber.Size = new System.Drawing.Size(56, 23);
            this.btAltSMSNumber.TabIndex = 12;
            this.btAltSMSNumber.Text = "Alterar";
            this.btAltSMSNumber.UseVisualStyleBackColor = true;
            this.btAltSMSNumber.Click += new System.EventHandler(this.btAltSMSNumber_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 214);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(145, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Numero para alertas via SMS";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // txtSMSNumber
            // 
            this.txtSMSNumber.Enabled = false;
            this.txtSMSNumber.Location = new System.Drawing.Point(27, 230);
            this.txtSMSNumber.MaxLength = 16;
            this.txtSMSNumber.Name = "txtSMSNumber";
            this.txtSMSNumber.Size = new System.Drawing.Size(120, 20);
            this.txtSMSNumber.TabIndex = 10;
            this.txtSMSNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSMSNumber_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Configurar Prioridade";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btCfgPortabilidade
            // 
            this.btCfgPortabilidade.Enabled = false;
            this.btCfgPortabilidade.Location = new System.Drawing.Point(183, 35);
            this.btCfgPortabilidade.Name = "btCfgPortabilidade";
            this.btCfgPortabilidade.Size = new System.Drawing.Size(75, 23);
            this.btCfgPortabilidade.TabIndex = 5;
            this.btCfgPortabilidade.Text = "Configurar";
            this.btCfgPortabilidade.UseVisualStyleBackColor = true;
            this.btCfgPortabilidade.Click += new System.EventHandler(this.btCfgPortabilidade_Click);
            // 
            // btConfigPrior
            // 
            this.btConfigPrior.Enabled = false;
            this.btConfigPrior.Location = new System.Drawing.Point(184, 64);
            this.btConfigPrior.Name = "btConfigPrior";
            this.btConfigPrior.Size = new System.Drawing.Size(75, 23);
            this.btConfigPrior.TabIndex = 6;
            this.btConfigPrior.Text = "Configurar";
            this.btConfigPrior.UseVisualStyleBackColor = true;
            this.btConfigPrior.Click += new System.EventHandler(this.btConfigPrior_Click);
            // 
            // chEnablePortabilidade
            // 
            this.chEnablePortabilidade.AutoSize = true;
            this.chEnablePortabilidade.Location = new System.Drawing.Point(19, 39);
            this.chEnablePortabilidade.Name = "chEnablePortabilidade";
            this.chEnablePortabilidade.Size = new System.Drawing.Size(128, 17);
            this.chEnablePortabilidade.TabIndex = 4;
            this.chEnablePortabilidade.Text = "Habilitar Portabilidade";
            this.chEnablePortabilidade.UseVisualStyleBackColor = true;
            this.chEnablePortabilidade.CheckedChanged += new System.EventHandler(this.chEnablePortabilidade_CheckedChanged);
            // 
            // cbCallLog
            // 
            this.cbCallLog.AutoSize = true;
            this.cbCallLog.Location = new System.Drawing.Point(19, 124);
            this.cbCallLog.Name = "cbCallLog";
            this.cbCallLog.Size = new System.Drawing.Size(162, 17);
            this.cbCallLog.TabIndex = 7;
            this.cbCallLog.Text = "Habilitar Log de Portabildade";
            this.cbCallLog.UseVisualStyleBackColor = true;
            this.cbCallLog.CheckedChanged += new System.EventHandler(this.cbCallLog_CheckedChanged);
            // 
            // btConnectToService
            // 
            this.btConnectToService.Location = new System.Drawing.Point(291, 26);
            this.btConnectToService.Name = "btConnectToService";
            this.btConnectToService.Size = new System.Drawing.Size(85, 23);
            this.btConnectToService.TabIndex = 2;
            this.btConnectToService.Text = "Conectar";
            this.btConnectToService.UseVisualStyleBackColor = true;
            this.btConnectToService.Click += new System.EventHandler(this.btConnectToService_Click);
            // 
            // lblServiceMessage
            // 
            this.lblServiceMessage.AutoSize = true;
            this.lblServiceMessage.Location = new System.Drawing.Point(155, 204);
            this.lblServiceMessage.Name = "lblServiceMessage";
            this.lblServiceMessage.Size = new System.Drawing.Size(0, 13);
            this.lblServiceMessage.TabIndex = 10;
            // 
            // txtServicePort
            // 
            this.txtServicePort.Location = new System.Drawing.Point(216, 29);
            this.txtServicePort.MaxLength = 5;
            this.txtServicePort.Name = "txtServicePort";
            this.txtServicePort.Size = new System.Drawing.Size(54, 20);
            this.txtServicePort.TabIndex = 1;
            this.txtServicePort.Text = "5002";
            // 
            // txtServiceDNS
            // 
            this.txtServiceDNS.Location = new System.Drawing.Point(51, 29);
            this.txtServiceDNS.MaxLength = 150;
            this.txtServiceDNS.Name = "txtServiceDNS";
            this.txtServiceDNS.Size = new System.Drawing.Size(159, 20);
            this.txtServiceDNS.TabIndex = 0;
            this.txtServiceDNS.Text = "localhost";
            // 
            // tabGravador
            // 
            this.tabGravador.Controls.Add(this.gbProviderDetails);
            this.tabGravador.Controls.Add(this.txtMessages);
            this.tabGravador.Controls.Add(this.gbProviderConfig);
            this.tabGravador.Location = new System.Drawing.Point(4, 22);
            this.tabGravador.Name = "tabGravador";
            this.tabGravador.Padding = new System.Windows.Forms.Padding(3);
            this.tabGravador.Size = new System.Drawing.Size(418, 418);
            this.tabGravador.TabIndex = 1;
            this.tabGravador.Text = "Rede";
            this.tabGravador.UseVisualStyleBackColor = true;
            // 
            // gbProviderDetails
            // 
            this.gbProviderDetails.Controls.Add(this.btRemoveAll);
            this.gbProviderDetails.Controls.Add(this.cbItems);
            this.gbProviderDetails.Controls.Add(this.label3);
            this.gbProviderDetails.Location = new System.Drawing.Point(10, 2);
            this.gbProviderDetails.Name = "gbProviderDetails";
            this.gbProviderDetails.Size = new System.Drawing.Size(398, 52);
            this.gbProviderDetails.TabIndex = 0;
            this.gbProviderDetails.TabStop = false;
            // 
            // btRemoveAll
            // 
            this.btRemoveAll.Location = new System.Drawing.Point(317, 13);
            this.btRemoveAll.Name = "btRemoveAll";
            this.btRemoveAll.Size = new System.Drawing.Size(75, 23);
            this.btRemoveAll.TabIndex = 2;
            this.btRemoveAll.Text = "Limpar";
            this.btRemoveAll.UseVisualStyleBackColor = true;
            this.btRemoveAll.Click += new System.EventHandler(this.btRemoveAll_Click);
            // 
            // cbItems
            // 
            this.cbItems.FormattingEnabled = true;
            this.cbItems.Location = new System.Drawing.Point(59, 13);
            this.cbItems.Name = "cbItems";
            this.cbItems.Size = new System.Drawing.Size(238, 21);
            this.cbItems.TabIndex = 1;
            this.cbItems.DropDown += new System.EventHandler(this.cbItems_DropDown);
            this.cbItems.SelectedIndexChanged += new System.EventHandler(this.cbItems_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Nome";
            // 
            // txtMessages
            // 
            this.txtMessages.AcceptsReturn = true;
            this.txtMessages.AcceptsTab = true;
            this.txtMessages.Location = new System.Drawing.Point(10, 314);
            this.txtMessages.MaxLength = 2000;
            this.txtMessages.Multiline = true;
            this.txtMessages.Name = "txtMessages";
            this.txtMessages.ReadOnly = true;
            this.txtMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessages.Size = new System.Drawing.Size(398, 98);
            this.txtMessages.TabIndex = 0;
            this.txtMessages.TabStop = false;
            this.txtMessages.TextChanged += new System.EventHandler(this.txtMessages_TextChanged);
            // 
            // gbProviderConfig
            // 
            this.gbProviderConfig.Controls.Add(this.txtFirmware);
            this.gbProviderConfig.Controls.Add(this.label7);
            this.gbProviderConfig.Controls.Add(this.txtNome);
            this.gbProviderConfig.Controls.Add(this.label2);
            this.gbProviderConfig.Controls.Add(this.btRemoveChannel);
            this.gbProviderConfig.Controls.Add(this.label23);
            this.gbProviderConfig.Controls.Add(this.txtVersion);
            this.gbProviderConfig.Controls.Add(this.label18);
            this.gbProviderConfig.Controls.Add(this.lblMask);
            this.gbProviderConfig.Controls.Add(this.label5);
            this.gbProviderConfig.Controls.Add(this.mskTxtPort);
            this.gbProviderConfig.Controls.Add(this.lblGateway);
            this.gbProviderConfig.Controls.Add(this.txtMac);
            this.gbProviderConfig.Controls.Add(this.txtIP);
            this.gbProviderConfig.Controls.Add(this.label1);
            this.gbProviderConfig.Controls.Add(this.btnTestConnection);
            this.gbProviderConfig.Controls.Add(this.txtGateway);
            this.gbProviderConfig.Controls.Add(this.lblMac);
            this.gbProviderConfig.Controls.Add(this.btnSendSettings);
            this.gbProviderConfig.Controls.Add(this.txtMask);
            this.gbProviderConfig.Location = new System.Drawing.Point(10, 60);
            this.gbProviderConfig.Name = "gbProviderConfig";
            this.gbProviderConfig.Size = new System.Drawing.Size(398, 248);
            this.gbProviderConfig.TabIndex = 0;
            this.gbProviderConfig.TabStop = false;
            this.gbProviderConfig.Text = "Configurações da Interface";
            // 
            // txtFirmware
            // 
            this.txtFirmware.Location = new System.Drawing.Point(82, 206);
            this.txtFirmware.MaxLength = 60;
            this.txtFirmware.Name = "txtFirmware";
            this.txtFirmware.ReadOnly = true;
            this.txtFirmware.Size = new System.Drawing.Size(275, 20);
            this.txtFirmware.TabIndex = 13;
            this.txtFirmware.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 206);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Firmware";
            // 
            // txtNome
            // 
            this.txtNome.Location = new System.Drawing.Point(82, 21);
            this.txtNome.MaxLength = 20;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(127, 20);
            this.txtNome.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Nome";
            // 
            // btRemoveChannel
            // 
            this.btRemoveChannel.Location = new System.Drawing.Point(258, 128);
            this.btRemoveChannel.Name = "btRemoveChannel";
            this.btRemoveChannel.Size = new System.Drawing.Size(99, 27);
            this.btRemoveChannel.TabIndex = 11;
            this.btRemoveChannel.Text = "Remover";
            this.btRemoveChannel.UseVisualStyleBackColor = true;
            this.btRemoveChannel.Click += new System.EventHandler(this.btRemoveChannel_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(267, 128);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(0, 15);
            this.label23.TabIndex = 2;
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(82, 177);
            this.txtVersion.MaxLength = 30;
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(127, 20);
            this.txtVersion.TabIndex = 5;
            this.txtVersion.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 180);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(18, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "ID";
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(17, 76);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(33, 13);
            this.lblMask.TabIndex = 0;
            this.lblMask.Text = "Mask";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Porta";
            // 
            // mskTxtPort
            // 
            this.mskTxtPort.Location = new System.Drawing.Point(82, 125);
            this.mskTxtPort.Mask = "99999";
            this.mskTxtPort.Name = "mskTxtPort";
            this.mskTxtPort.PromptChar = ' ';
            this.mskTxtPort.Size = new System.Drawing.Size(127, 20);
            this.mskTxtPort.TabIndex = 7;
            this.mskTxtPort.Text = "10000";
            this.mskTxtPort.TextChanged += new System.EventHandler(this.mskTxtPort_TextChanged);
            this.mskTxtPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Enter_KeyPress);
            this.mskTxtPort.Leave += new System.EventHandler(this.mskTxtPort_Leave);
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.Location = new System.Drawing.Point(17, 102);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(49, 13);
            this.lblGateway.TabIndex = 0;
            this.lblGateway.Text = "Gateway";
            // 
            // txtMac
            // 
            this.txtMac.Location = new System.Drawing.Point(82, 151);
            this.txtMac.MaxLength = 17;
            this.txtMac.Name = "txtMac";
            this.txtMac.Size = new System.Drawing.Size(127, 20);
            this.txtMac.TabIndex = 8;
            this.txtMac.TextChanged += new System.EventHandler(this.txtMac_TextChanged);
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(82, 47);
            this.txtIP.MaxLength = 15;
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(127, 20);
            this.txtIP.TabIndex = 4;
            this.txtIP.Text = "10.1.1.162";
            this.txtIP.TextChanged += new System.EventHandler(this.txtIP_TextChanged);
            this.txtIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Enter_KeyPress);
            this.txtIP.Leave += new System.EventHandler(this.txtIP_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IP";
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(258, 62);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(99, 27);
            this.btnTestConnection.TabIndex = 9;
            this.btnTestConnection.Text = "Adicionar";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(82, 99);
            this.txtGateway.MaxLength = 15;
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(127, 20);
            this.txtGateway.TabIndex = 6;
            this.txtGateway.TextChanged += new System.EventHandler(this.txtGateway_TextChanged);
            // 
            // lblMac
            // 
            this.lblMac.AutoSize = true;
            this.lblMac.Location = new System.Drawing.Point(18, 154);
            this.lblMac.Name = "lblMac";
            this.lblMac.Size = new System.Drawing.Size(30, 13);
            this.lblMac.TabIndex = 0;
            this.lblMac.Text = "MAC";
            // 
            // btnSendSettings
            // 
            this.btnSendSettings.Enabled = false;
            this.btnSendSettings.Location = new System.Drawing.Point(258, 95);
            this.btnSendSettings.Name = "btnSendSettings";
            this.btnSendSettings.Size = new System.Drawing.Size(99, 27);
            this.btnSendSettings.TabIndex = 10;
            this.btnSendSettings.Text = "Enviar";
            this.btnSendSettings.UseVisualStyleBackColor = true;
            this.btnSendSettings.Click += new System.EventHandler(this.btnSendSettings_Click);
            // 
            // txtMask
            // 
            this.txtMask.Location = new System.Drawing.Point(82, 73);
            this.txtMask.MaxLength = 15;
            this.txtMask.Name = "txtMask";
            this.txtMask.Size = new System.Drawing.Size(127, 20);
            this.txtMask.TabIndex = 5;
            this.txtMask.TextChanged += new System.EventHandler(this.txtMask_TextChanged);
            // 
            // tcProviderConfig
            // 
            this.tcProviderConfig.Controls.Add(this.tabGravador);
            this.tcProviderConfig.Controls.Add(this.tabService);
            this.tcProviderConfig.Location = new System.Drawing.Point(5, 5);
            this.tcProviderConfig.Name = "tcProviderConfig";
            this.tcProviderConfig.SelectedIndex = 0;
            this.tcProviderConfig.Size = new System.Drawing.Size(426, 444);
            this.tcProviderConfig.TabIndex = 2;
            // 
            // timerServiceCon
            // 
            this.timerServiceCon.Enabled = true;
            this.timerServiceCon.Interval = 500;
            this.timerServiceCon.Tick += new System.EventHandler(this.timerServiceCon_Tick);
            // 
            // FrmProviderDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(436, 452);
            this.Controls.Add(this.tcProviderConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(452, 490);
            this.MinimumSize = new System.Drawing.Size(452, 469);
            this.Name = "FrmProviderDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prodígio - Rede";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmProviderDetails_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmProviderDetails_FormClosed);
            this.Load += new System.EventHandler(this.FrmProviderDetails_Load);
            this.tabService.ResumeLayout(false);
            this.tabService.PerformLayout();
            this.gbServiceConfig.ResumeLayout(false);
            this.gbServiceConfig.PerformLayout();
            this.tabGravador.ResumeLayout(false);
            this.tabGravador.PerformLayout();
            this.gbProviderDetails.ResumeLayout(false);
            this.gbProviderDetails.PerformLayout();
            this.gbProviderConfig.ResumeLayout(false);
            this.gbProviderConfig.PerformLayout();
            this.tcProviderConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Timer timerToGetRequisits;
        private System.Windows.Forms.Timer timerToSetRequisits;
        private System.Windows.Forms.TabPage tabService;
        private System.Windows.Forms.Label lblMessageService;
        private System.Windows.Forms.Button btServiceDesconnection;
        private System.Windows.Forms.GroupBox gbServiceConfig;
        private System.Windows.Forms.Button btConfigPrior;
        private System.Windows.Forms.CheckBox cbCallLog;
        private System.Windows.Forms.Button btConnectToService;
        private System.Windows.Forms.Label lblServiceMessage;
        private System.Windows.Forms.TextBox txtServicePort;
        private System.Windows.Forms.TextBox txtServiceDNS;
        private System.Windows.Forms.TabPage tabGravador;
        private System.Windows.Forms.TextBox txtMessages;
        private System.Windows.Forms.GroupBox gbProviderConfig;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btRemoveChannel;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblMask;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MaskedTextBox mskTxtPort;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.TextBox txtMac;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.Label lblMac;
        private System.Windows.Forms.Button btnSendSettings;
        private System.Windows.Forms.TextBox txtMask;
        private System.Windows.Forms.TabControl tcProviderConfig;
        private System.Windows.Forms.Button btCfgPortabilidade;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSMSNumber;
        private System.Windows.Forms.Button btLoadSMSNumber;
        private System.Windows.Forms.Button btAltSMSNumber;
        private System.Windows.Forms.Button btDownLoadFile;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button btAutoTest;
        private System.Windows.Forms.CheckBox cbBilhetagem;
        private System.Windows.Forms.Timer timerServiceCon;
        private System.Windows.Forms.CheckBox chEnablePortabilidade;
        private System.Windows.Forms.TextBox txtFirmware;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox gbProviderDetails;
        private System.Windows.Forms.Button btRemoveAll;
        private System.Windows.Forms.ComboBox cbItems;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btUpdatePassword;

    }
}
