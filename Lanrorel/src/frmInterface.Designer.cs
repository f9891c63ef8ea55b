using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms; 
using Lanrorel.ProtocolControl; 
using Microsoft.Win32;
using Lanrorel.Security;
using Lanrorel.Portabilidade;
using System.ServiceModel;

namespace Lanrorel
{
    public partial class frmInterface : Form
    {
        /// <summary>
        /// Designer-generated layout; control names are wired to handlers by name, so renaming
        /// breaks event bindings.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInterface));
            this.cbChannelNumber = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label28 = new System.Windows.Forms.Label();
            this.btCarregar = new System.Windows.Forms.Button();
            this.sinalGraf = new System.Windows.Forms.Label();
            this.NivelSinal = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.tabPage = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chenableMinuteCtrl = new System.Windows.Forms.CheckBox();
            this.chEnablePrior = new System.Windows.Forms.CheckBox();
            this.chUnableChannel = new System.Windows.Forms.CheckBox();
            this.txtRx = new System.Windows.Forms.TextBox();
            this.txtTx = new System.Windows.Forms.TextBox();
            this.trackRx = new System.Windows.Forms.TrackBar();
            this.trackTx = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbIni9 = new System.Windows.Forms.ComboBox();
            this.cbIni8 = new System.Windows.Forms.ComboBox();
            this.cbIni7 = new System.Windows.Forms.ComboBox();
            this.cbIni6 = new System.Windows.Forms.ComboBox();
            this.cbIni5 = new System.Windows.Forms.ComboBox();
            this.cbIni4 = new System.Windows.Forms.ComboBox();
            this.cbIni3 = new System.Windows.Forms.ComboBox();
            this.cbIni2 = new System.Windows.Forms.ComboBox();
            this.cbIni1 = new System.Windows.Forms.ComboBox();
            this.cbPermissao = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chBloqueioEntrante = new System.Windows.Forms.CheckBox();
            this.chWhitelist = new System.Windows.Forms.CheckBox();
            this.chBloqueioID = new System.Windows.Forms.CheckBox();
            this.chFidelizador = new System.Windows.Forms.CheckBox();
            this.chCallBack = new System.Windows.Forms.CheckBox();
            this.btDefault = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label27 = new System.Windows.Forms.Label();
            this.numUDgroup = new System.Windows.Forms.NumericUpDown();
            this.cbStartProccess = new System.Windows.Forms.CheckBox();
            this.txtNumAutoTeste = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.btResetGSM = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.cbBanda2 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cbBanda1 = new System.Windows.Forms.ComboBox();
            this.tempoMaxSainte = new System.Windows.Forms.MaskedTextBox();
            this.tempoMaxEntrante = new System.Windows.Forms.MaskedTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.CodigoLocal = new System.Windows.Forms.MaskedTextBox();
            this.DigitosDDD = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDigiLocal = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.btResetCountSIM1 = new System.Windows.Forms.Button();
            this.panelMinutesSIM2 = new System.Windows.Forms.Panel();
            this.lblMessageLanrorel = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.txtLeftingMinutesSIM2 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txtToleranceMinSIM2 = new System.Windows.Forms.TextBox();
            this.rbExpireDateSIM2 = new System.Windows.Forms.RadioButton();
            this.rbExpireValSIM2 = new System.Windows.Forms.RadioButton();
            this.txtLimitMinSIM2 = new System.Windows.Forms.TextBox();
            this.txtExpireSIM2 = new System.Windows.Forms.TextBox();
            this.lblExpireSIM2 = new System.Windows.Forms.Label();
            this.panelMinutesSIM1 = new System.Windows.Forms.Panel();
            this.label35 = new System.Windows.Forms.Label();
            this.txtLeftingMinutesSIM1 = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.txtToleranceMinSIM1 = new System.Windows.Forms.TextBox();
            this.rbExpireDateSIM1 = new System.Windows.Forms.RadioButton();
            this.rbExpireValSIM1 = new System.Windows.Forms.RadioButton();
            this.txtLimitMinSIM1 = new System.Windows.Forms.TextBox();
            this.txtExpireSIM1 = new System.Windows.Forms.TextBox();
            this.lblExpireSIM1 = new System.Windows.Forms.Label();
            this.txtPIN1 = new System.Windows.Forms.TextBox();
            this.txtPIN2 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cbSim2 = new System.Windows.Forms.ComboBox();
            this.mskSIM2 = new System.Windows.Forms.MaskedTextBox();
            this.cbSim1 = new System.Windows.Forms.ComboBox();
            this.mskSIM1 = new System.Windows.Forms.MaskedTextBox();
            this.rdOPSim2 = new System.Windows.Forms.RadioButton();
            this.rdOPSim1 = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.chCallBackAll = new System.Windows.Forms.CheckBox();
            this.chDigitos = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button15 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lstCallback = new System.Windows.Forms.ListBox();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.txtAddL1 = new System.Windows.Forms.TextBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lstBlacklist = new System.Windows.Forms.ListBox();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.txtAddL2 = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lblFirmwareGSM = new System.Windows.Forms.Label();
            this.btBootLoader = new System.Windows.Forms.Button();
            this.txtArquivo = new System.Windows.Forms.TextBox();
            this.txtVersao = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.btEnviarFirmware = new System.Windows.Forms.Button();
            this.btArquivo = new System.Windows.Forms.Button();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.linkDeselectAll = new System.Windows.Forms.LinkLabel();
            this.linkSelectAll = new System.Windows.Forms.LinkLabel();
            this.chGSM29 = new System.Windows.Forms.CheckBox();
            this.chGSM28 = new System.Windows.Forms.CheckBox();
            this.chGSM27 = new System.Windows.Forms.CheckBox();
            this.chGSM26 = new System.Windows.Forms.CheckBox();
            this.chGSM25 = new System.Windows.Forms.CheckBox();
            this.chGSM24 = new System.Windows.Forms.CheckBox();
            this.chGSM23 = new System.Windows.Forms.CheckBox();
            this.chGSM22 = new System.Windows.Forms.CheckBox();
            this.chGSM21 = new System.Windows.Forms.CheckBox();
            this.chGSM20 = new System.Windows.Forms.CheckBox();
            this.chGSM19 = new System.Windows.Forms.CheckBox();
            this.chGSM18 = new System.Windows.Forms.CheckBox();
            this.chGSM17 = new System.Windows.Forms.CheckBox();
            this.chGSM16 = new System.Windows.Forms.CheckBox();
            this.chGSM15 = new System.Windows.Forms.CheckBox();
            this.chGSM14 = new System.Windows.Forms.CheckBox();
            this.chGSM13 = new System.Windows.Forms.CheckBox();
            this.chGSM12 = new System.Windows.Forms.CheckBox();
            this.chGSM11 = new System.Windows.Forms.CheckBox();
            this.chGSM10 = new System.Windows.Forms.CheckBox();
            this.chGSM9 = new System.Windows.Forms.CheckBox();
            this.chGSM8 = new System.Windows.Forms.CheckBox();
            this.chGSM7 = new System.Windows.Forms.CheckBox();
            this.chGSM6 = new System.Windows.Forms.CheckBox();
            this.chGSM5 = new System.Windows.Forms.CheckBox();
            this.chGSM4 = new System.Windows.Forms.CheckBox();
            this.chGSM3 = new System.Windows.Forms.CheckBox();
            this.chGSM2 = new System.Windows.Forms.CheckBox();
            this.chGSM1 = new System.Windows.Forms.CheckBox();
            this.chGSM0 = new System.Windows.Forms.CheckBox();
            this.btEnviar = new System.Windows.Forms.Button();
            this.arquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbrir = new System.Windows.Forms.ToolStripMenuItem();
            this.exportarListaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSalvar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSalvarComo = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.configuraçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.carregarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enviarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mensagemTexto = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timerConnection = new System.Windows.Forms.Timer(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGSM = new System.Windows.Forms.TabPage();
            this.tabFXS = new System.Windows.Forms.TabPage();
            this.btEnviarFXS = new System.Windows.Forms.Button();
            this.btCarregarFXS = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.cbFXSChannels = new System.Windows.Forms.ComboBox();
            this.lblErrorFXS = new System.Windows.Forms.Label();
            this.tabCtrlFXS = new System.Windows.Forms.TabControl();
            this.tabFXSConfig = new System.Windows.Forms.TabPage();
            this.cbInversaoPortabilidade = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chDisableFXSChannel = new System.Windows.Forms.CheckBox();
            this.cbWaveFormFXS = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btResetFXS = new System.Windows.Forms.Button();
            this.mskFlashTimeFXS = new System.Windows.Forms.MaskedTextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.cbBinaTypeFXS = new System.Windows.Forms.ComboBox();
            this.label62 = new System.Windows.Forms.Label();
            this.mskDigitsDDDFXS = new System.Windows.Forms.MaskedTextBox();
            this.label100 = new System.Windows.Forms.Label();
            this.mskDigitsLocalFXS = new System.Windows.Forms.MaskedTextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.btDefaultFXS = new System.Windows.Forms.Button();
            this.tabFXSStatus = new System.Windows.Forms.TabPage();
            this.chCanalFXS50 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS49 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS48 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS47 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS46 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS45 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS44 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS43 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS42 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS41 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS40 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS39 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS38 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS37 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS36 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS35 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS34 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS33 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS32 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS31 = new System.Windows.Forms.CheckBox();
            this.linkClearSelectionFXS = new System.Windows.Forms.LinkLabel();
            this.linkSelectAllFXS = new System.Windows.Forms.LinkLabel();
            this.chCanalFXS30 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS29 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS28 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS27 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS26 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS25 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS24 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS23 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS22 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS21 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS20 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS19 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS18 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS17 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS16 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS15 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS14 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS13 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS12 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS11 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS10 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS9 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS8 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS7 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS6 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS5 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS4 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS3 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS2 = new System.Windows.Forms.CheckBox();
            this.chCanalFXS1 = new System.Windows.Forms.CheckBox();
            this.tabFXSFirmware = new System.Windows.Forms.TabPage();
            this.lblFirmwareFXS = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.cbSlotsFXS = new System.Windows.Forms.ComboBox();
            this.btBootLoaderFXS = new System.Windows.Forms.Button();
            this.txtFileFirmwareFXS = new System.Windows.Forms.TextBox();
            this.txtEquipFirmwareFXS = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.btEnviarFirmwareFXS = new System.Windows.Forms.Button();
            this.btFirmwareArquivoFXS = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.chLoadAuto = new System.Windows.Forms.CheckBox();
            this.chLoadAutoFXS = new System.Windows.Forms.CheckBox();
            this.tabPage.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackRx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTx)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDgroup)).BeginInit();
            this.tabPage7.SuspendLayout();
            this.panelMinutesSIM2.SuspendLayout();
            this.panelMinutesSIM1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.menuStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabGSM.SuspendLayout();
            this.tabFXS.SuspendLayout();
            this.tabCtrlFXS.SuspendLayout();
            this.tabFXSConfig.SuspendLayout();
            this.tabFXSStatus.SuspendLayout();
            this.tabFXSFirmware.SuspendLayout();
            this.SuspendLayout();
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.Red;
            this.label28.Location = new System.Drawing.Point(235, 12);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(0, 16);
            this.label28.TabIndex = 28;
            // 
            // btCarregar
            // 
            this.btCarregar.AutoEllipsis = true;
            this.btCarregar.Enabled = false;
            this.btCarregar.Location = new System.Drawing.Point(31, 46);
            this.btCarregar.Name = "btCarregar";
            this.btCarregar.Size = new System.Drawing.Size(75, 23);
            this.btCarregar.TabIndex = 22;
            this.btCarregar.Tag = "";
            this.btCarregar.Text = "Carregar";
            this.btCarregar.UseVisualStyleBackColor = true;
            this.btCarregar.Click += new System.EventHandler(this.btCarregar_Click);
            // 
            // sinalGraf
            // 
            this.sinalGraf.Image = ((System.Drawing.Image)(resources.GetObject("sinalGraf.Image")));
            this.sinalGraf.Location = new System.Drawing.Point(514, 186);
            this.sinalGraf.Name = "sinalGraf";
            this.sinalGraf.Size = new System.Drawing.Size(20, 235);
            this.sinalGraf.TabIndex = 27;
            this.sinalGraf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NivelSinal
            // 
            this.NivelSinal.AutoSize = true;
            this.NivelSinal.Location = new System.Drawing.Point(502, 173);
            this.NivelSinal.Name = "NivelSinal";
            this.NivelSinal.Size = new System.Drawing.Size(50, 13);
            this.NivelSinal.TabIndex = 26;
            this.NivelSinal.Text = "sem sinal";
            this.NivelSinal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(504, 159);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(30, 13);
            this.label25.TabIndex = 25;
            this.label25.Text = "Sinal";
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPage
            // 
            this.tabPage.Controls.Add(this.tabPage1);
            this.tabPage.Controls.Add(this.tabPage2);
            this.tabPage.Controls.Add(this.tabPage7);
            this.tabPage.Controls.Add(this.tabPage4);
            this.tabPage.Controls.Add(this.tabPage5);
            this.tabPage.Controls.Add(this.tabPage3);
            this.tabPage.Controls.Add(this.tabPage6);
            this.tabPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPage.Location = new System.Drawing.Point(31, 92);
            this.tabPage.Name = "tabPage";
            this.tabPage.SelectedIndex = 0;
            this.tabPage.Size = new System.Drawing.Size(462, 371);
            this.tabPage.TabIndex = 24;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.chenableMinuteCtrl);
            this.tabPage1.Controls.Add(this.chEnablePrior);
            this.tabPage1.Controls.Add(this.chUnableChannel);
            this.tabPage1.Controls.Add(this.txtRx);
            this.tabPage1.Controls.Add(this.txtTx);
            this.tabPage1.Controls.Add(this.trackRx);
            this.tabPage1.Controls.Add(this.trackTx);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.cbIni9);
            this.tabPage1.Controls.Add(this.cbIni8);
            this.tabPage1.Controls.Add(this.cbIni7);
            this.tabPage1.Controls.Add(this.cbIni6);
            this.tabPage1.Controls.Add(this.cbIni5);
            this.tabPage1.Controls.Add(this.cbIni4);
            this.tabPage1.Controls.Add(this.cbIni3);
            this.tabPage1.Controls.Add(this.cbIni2);
            this.tabPage1.Controls.Add(this.cbIni1);
            this.tabPage1.Controls.Add(this.cbPermissao);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.chBloqueioEntrante);
            this.tabPage1.Controls.Add(this.chWhitelist);
            this.tabPage1.Controls.Add(this.chBloqueioID);
            this.tabPage1.Controls.Add(this.chFidelizador);
            this.tabPage1.Controls.Add(this.chCallBack);
            this.tabPage1.Controls.Add(this.btDefault);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(454, 345);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Configuração";
            // 
            // chenableMinuteCtrl
            // 
            this.chenableMinuteCtrl.AutoSize = true;
            this.chenableMinuteCtrl.Location = new System.Drawing.Point(25, 232);
            this.chenableMinuteCtrl.Name = "chenableMinuteCtrl";
            this.chenableMinuteCtrl.Size = new System.Drawing.Size(161, 17);
            this.chenableMinuteCtrl.TabIndex = 31;
            this.chenableMinuteCtrl.Text = "Habilitar Controle de Minutos";
            this.chenableMinuteCtrl.UseVisualStyleBackColor = true;
            // 
            // chEnablePrior
            // 
            this.chEnablePrior.AutoSize = true;
            this.chEnablePrior.Location = new System.Drawing.Point(25, 186);
            this.chEnablePrior.Name = "chEnablePrior";
            this.chEnablePrior.Size = new System.Drawing.Size(151, 17);
            this.chEnablePrior.TabIndex = 10;
            this.chEnablePrior.Text = "Habilitar Plano Corporativo";
            this.chEnablePrior.UseVisualStyleBackColor = true;
            // 
            // chUnableChannel
            // 
            this.chUnableChannel.AutoSize = true;
            this.chUnableChannel.Location = new System.Drawing.Point(25, 209);
            this.chUnableChannel.Name = "chUnableChannel";
            this.chUnableChannel.Size = new System.Drawing.Size(105, 17);
            this.chUnableChannel.TabIndex = 11;
            this.chUnableChannel.Text = "Desabilitar Canal";
            this.chUnableChannel.UseVisualStyleBackColor = true;
            // 
            // txtRx
            // 
            this.txtRx.Enabled = false;
            this.txtRx.Location = new System.Drawing.Point(400, 151);
            this.txtRx.Name = "txtRx";
            this.txtRx.Size = new System.Drawing.Size(20, 20);
            this.txtRx.TabIndex = 30;
            this.txtRx.Text = "4";
            this.txtRx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRx.TextChanged += new System.EventHandler(this.txtRx_TextChanged);
            // 
            // txtTx
            // 
            this.txtTx.Enabled = false;
            this.txtTx.HideSelection = false;
            this.txtTx.Location = new System.Drawing.Point(400, 84);
            this.txtTx.Name = "txtTx";
            this.txtTx.Size = new System.Drawing.Size(20, 20);
            this.txtTx.TabIndex = 29;
            this.txtTx.Text = "4";
            this.txtTx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTx.TextChanged += new System.EventHandler(this.txtTx_TextChanged);
            // 
            // trackRx
            // 
            this.trackRx.Location = new System.Drawing.Point(311, 151);
            this.trackRx.Maximum = 9;
            this.trackRx.Name = "trackRx";
            this.trackRx.Size = new System.Drawing.Size(90, 45);
            this.trackRx.TabIndex = 14;
            this.trackRx.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackRx.Value = 4;
            this.trackRx.Scroll += new System.EventHandler(this.trackRx_Scroll);
            // 
            // trackTx
            // 
            this.trackTx.Location = new System.Drawing.Point(311, 84);
            this.trackTx.Maximum = 9;
            this.trackTx.Name = "trackTx";
            this.trackTx.Size = new System.Drawing.Size(90, 45);
            this.trackTx.TabIndex = 13;
            this.trackTx.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackTx.Value = 4;
            this.trackTx.Scroll += new System.EventHandler(this.trackTx_Scroll);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(308, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "Volume Recepção (Rx)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(308, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Volume Transmisão (Tx)";
            // 
            // cbIni9
            // 
            this.cbIni9.FormattingEnabled = true;
            this.cbIni9.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni9.Location = new System.Drawing.Point(383, 309);
            this.cbIni9.Name = "cbIni9";
            this.cbIni9.Size = new System.Drawing.Size(30, 21);
            this.cbIni9.TabIndex = 23;
            this.cbIni9.Text = "9";
            // 
            // cbIni8
            // 
            this.cbIni8.FormattingEnabled = true;
            this.cbIni8.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni8.Location = new System.Drawing.Point(347, 309);
            this.cbIni8.Name = "cbIni8";
            this.cbIni8.Size = new System.Drawing.Size(30, 21);
            this.cbIni8.TabIndex = 22;
            this.cbIni8.Text = "8";
            // 
            // cbIni7
            // 
            this.cbIni7.FormattingEnabled = true;
            this.cbIni7.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni7.Location = new System.Drawing.Point(311, 309);
            this.cbIni7.Name = "cbIni7";
            this.cbIni7.Size = new System.Drawing.Size(30, 21);
            this.cbIni7.TabIndex = 21;
            this.cbIni7.Text = "7";
            // 
            // cbIni6
            // 
            this.cbIni6.FormattingEnabled = true;
            this.cbIni6.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni6.Location = new System.Drawing.Point(275, 309);
            this.cbIni6.Name = "cbIni6";
            this.cbIni6.Size = new System.Drawing.Size(30, 21);
            this.cbIni6.TabIndex = 20;
            this.cbIni6.Text = "6";
            // 
            // cbIni5
            // 
            this.cbIni5.FormattingEnabled = true;
            this.cbIni5.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni5.Location = new System.Drawing.Point(239, 309);
            this.cbIni5.Name = "cbIni5";
            this.cbIni5.Size = new System.Drawing.Size(30, 21);
            this.cbIni5.TabIndex = 19;
            this.cbIni5.Text = "5";
            // 
            // cbIni4
            // 
            this.cbIni4.FormattingEnabled = true;
            this.cbIni4.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni4.Location = new System.Drawing.Point(203, 309);
            this.cbIni4.Name = "cbIni4";
            this.cbIni4.Size = new System.Drawing.Size(30, 21);
            this.cbIni4.TabIndex = 18;
            this.cbIni4.Text = "4";
            // 
            // cbIni3
            // 
            this.cbIni3.FormattingEnabled = true;
            this.cbIni3.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni3.Location = new System.Drawing.Point(167, 309);
            this.cbIni3.Name = "cbIni3";
            this.cbIni3.Size = new System.Drawing.Size(30, 21);
            this.cbIni3.TabIndex = 17;
            this.cbIni3.Text = "3";
            // 
            // cbIni2
            // 
            this.cbIni2.FormattingEnabled = true;
            this.cbIni2.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni2.Location = new System.Drawing.Point(131, 309);
            this.cbIni2.Name = "cbIni2";
            this.cbIni2.Size = new System.Drawing.Size(30, 21);
            this.cbIni2.TabIndex = 16;
            this.cbIni2.Text = "2";
            // 
            // cbIni1
            // 
            this.cbIni1.FormattingEnabled = true;
            this.cbIni1.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cbIni1.Location = new System.Drawing.Point(95, 309);
            this.cbIni1.Name = "cbIni1";
            this.cbIni1.Size = new System.Drawing.Size(30, 21);
            this.cbIni1.TabIndex = 15;
            this.cbIni1.Text = "1";
            // 
            // cbPermissao
            // 
            this.cbPermissao.FormattingEnabled = true;
            this.cbPermissao.Items.AddRange(new object[] {
            "Nenhuma",
            "Para celular",
            "Para fixo",
            "Para celular e fixo"});
            this.cbPermissao.Location = new System.Drawing.Point(143, 275);
            this.cbPermissao.Name = "cbPermissao";
            this.cbPermissao.Size = new System.Drawing.Size(109, 21);
            this.cbPermissao.TabIndex = 12;
            this.cbPermissao.Text = "Para celular e fixo";
            this.cbPermissao.SelectedIndexChanged += new System.EventHandler(this.cbPermissao_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 312);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Digito inicial";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 279);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Permissão de chamada";
            // 
            // chBloqueioEntrante
            // 
            this.chBloqueioEntrante.AutoSize = true;
            this.chBloqueioEntrante.Location = new System.Drawing.Point(25, 163);
            this.chBloqueioEntrante.Name = "chBloqueioEntrante";
            this.chBloqueioEntrante.Size = new System.Drawing.Size(171, 17);
            this.chBloqueioEntrante.TabIndex = 9;
            this.chBloqueioEntrante.Text = "Bloqueio de chamada entrante";
            this.chBloqueioEntrante.UseVisualStyleBackColor = true;
            // 
            // chWhitelist
            // 
            this.chWhitelist.AutoSize = true;
            this.chWhitelist.Location = new System.Drawing.Point(25, 139);
            this.chWhitelist.Name = "chWhitelist";
            this.chWhitelist.Size = new System.Drawing.Size(66, 17);
            this.chWhitelist.TabIndex = 8;
            this.chWhitelist.Text = "Whitelist";
            this.chWhitelist.UseVisualStyleBackColor = true;
            // 
            // chBloqueioID
            // 
            this.chBloqueioID.AutoSize = true;
            this.chBloqueioID.Location = new System.Drawing.Point(25, 115);
            this.chBloqueioID.Name = "chBloqueioID";
            this.chBloqueioID.Size = new System.Drawing.Size(140, 17);
            this.chBloqueioID.TabIndex = 7;
            this.chBloqueioID.Text = "Bloqueio de envio de ID";
            this.chBloqueioID.UseVisualStyleBackColor = true;
            // 
            // chFidelizador
            // 
            this.chFidelizador.AutoSize = true;
            this.chFidelizador.Location = new System.Drawing.Point(25, 91);
            this.chFidelizador.Name = "chFidelizador";
            this.chFidelizador.Size = new System.Drawing.Size(76, 17);
            this.chFidelizador.TabIndex = 6;
            this.chFidelizador.Text = "Fidelizador";
            this.chFidelizador.UseVisualStyleBackColor = true;
            // 
            // chCallBack
            // 
            this.chCallBack.AutoSize = true;
            this.chCallBack.Location = new System.Drawing.Point(25, 67);
            this.chCallBack.Name = "chCallBack";
            this.chCallBack.Size = new System.Drawing.Size(67, 17);
            this.chCallBack.TabIndex = 5;
            this.chCallBack.Text = "Callback";
            this.chCallBack.UseVisualStyleBackColor = true;
            this.chCallBack.CheckedChanged += new System.EventHandler(this.chCallBack_CheckedChanged);
            // 
            // btDefault
            // 
            this.btDefault.AutoEllipsis = true;
            this.btDefault.Enabled = false;
            this.btDefault.Location = new System.Drawing.Point(25, 26);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(75, 23);
            this.btDefault.TabIndex = 4;
            this.btDefault.Tag = "";
            this.btDefault.Text = "Default";
            this.btDefault.UseVisualStyleBackColor = true;
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.label27);
            this.tabPage2.Controls.Add(this.numUDgroup);
            this.tabPage2.Controls.Add(this.cbStartProccess);
            this.tabPage2.Controls.Add(this.txtNumAutoTeste);
            this.tabPage2.Controls.Add(this.label22);
            this.tabPage2.Controls.Add(this.btResetGSM);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.cbBanda2);
            this.tabPage2.Controls.Add(this.label26);
            this.tabPage2.Controls.Add(this.cbBanda1);
            this.tabPage2.Controls.Add(this.tempoMaxSainte);
            this.tabPage2.Controls.Add(this.tempoMaxEntrante);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.CodigoLocal);
            this.tabPage2.Controls.Add(this.DigitosDDD);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.txtDigiLocal);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(454, 345);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Avançado";
            this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(260, 198);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(36, 13);
            this.label27.TabIndex = 27;
            this.label27.Text = "Grupo";
            // 
            // numUDgroup
            // 
            this.numUDgroup.Location = new System.Drawing.Point(296, 195);
            this.numUDgroup.Name = "numUDgroup";
            this.numUDgroup.Size = new System.Drawing.Size(36, 20);
            this.numUDgroup.TabIndex = 26;
            // 
            // cbStartProccess
            // 
            this.cbStartProccess.AutoSize = true;
            this.cbStartProccess.Location = new System.Drawing.Point(338, 197);
            this.cbStartProccess.Name = "cbStartProccess";
            this.cbStartProccess.Size = new System.Drawing.Size(110, 17);
            this.cbStartProccess.TabIndex = 25;
            this.cbStartProccess.Text = "Iniciar o Processo";
            this.cbStartProccess.UseVisualStyleBackColor = true;
            this.cbStartProccess.CheckedChanged += new System.EventHandler(this.cbStartProccess_CheckedChanged);
            // 
            // txtNumAutoTeste
            // 
            this.txtNumAutoTeste.AcceptsReturn = true;
            this.txtNumAutoTeste.Location = new System.Drawing.Point(125, 195);
            this.txtNumAutoTeste.MaxLength = 14;
            this.txtNumAutoTeste.Name = "txtNumAutoTeste";
            this.txtNumAutoTeste.Size = new System.Drawing.Size(129, 20);
            this.txtNumAutoTeste.TabIndex = 24;
            this.txtNumAutoTeste.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Text_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(20, 201);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(99, 13);
            this.label22.TabIndex = 21;
            this.label22.Text = "Numero Auto-Teste";
            // 
            // btResetGSM
            // 
            this.btResetGSM.Enabled = false;
            this.btResetGSM.Location = new System.Drawing.Point(360, 280);
            this.btResetGSM.Name = "btResetGSM";
            this.btResetGSM.Size = new System.Drawing.Size(75, 23);
            this.btResetGSM.TabIndex = 20;
            this.btResetGSM.Text = "Reset";
            this.btResetGSM.UseVisualStyleBackColor = true;
            this.btResetGSM.Click += new System.EventHandler(this.btResetGSM_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(21, 150);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(126, 13);
            this.label15.TabIndex = 19;
            this.label15.Text = "Seleção de Banda SIM 2";
            // 
            // cbBanda2
            // 
            this.cbBanda2.FormattingEnabled = true;
            this.cbBanda2.Items.AddRange(new object[] {
            "GSM900 e GSM1800",
            "GSM850 e GSM1900",
            "GSM850",
            "GSM900",
            "GSM1800",
            "GSM1900",
            "Todas as bandas GSM"});
            this.cbBanda2.Location = new System.Drawing.Point(150, 147);
            this.cbBanda2.Name = "cbBanda2";
            this.cbBanda2.Size = new System.Drawing.Size(193, 21);
            this.cbBanda2.TabIndex = 18;
            this.cbBanda2.SelectedIndexChanged += new System.EventHandler(this.cbBanda2_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(20, 123);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(126, 13);
            this.label26.TabIndex = 17;
            this.label26.Text = "Seleção de Banda SIM 1";
            // 
            // cbBanda1
            // 
            this.cbBanda1.FormattingEnabled = true;
            this.cbBanda1.Items.AddRange(new object[] {
            "GSM900 e GSM1800",
            "GSM850 e GSM1900",
            "GSM850",
            "GSM900",
            "GSM1800",
            "GSM1900",
            "Todas as bandas GSM"});
            this.cbBanda1.Location = new System.Drawing.Point(150, 120);
            this.cbBanda1.Name = "cbBanda1";
            this.cbBanda1.Size = new System.Drawing.Size(193, 21);
            this.cbBanda1.TabIndex = 16;
            // 
            // tempoMaxSainte
            // 
            this.tempoMaxSainte.Location = new System.Drawing.Point(290, 79);
            this.tempoMaxSainte.Mask = "##";
            this.tempoMaxSainte.Name = "tempoMaxSainte";
            this.tempoMaxSainte.Size = new System.Drawing.Size(25, 20);
            this.tempoMaxSainte.TabIndex = 15;
            this.tempoMaxSainte.Text = "00";
            this.tempoMaxSainte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tempoMaxSainte.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Text_KeyPress);
            this.tempoMaxSainte.Leave += new System.EventHandler(this.tempoMaxSainte_Leave);
            // 
            // tempoMaxEntrante
            // 
            this.tempoMaxEntrante.Location = new System.Drawing.Point(200, 79);
            this.tempoMaxEntrante.Mask = "##";
            this.tempoMaxEntrante.Name = "tempoMaxEntrante";
            this.tempoMaxEntrante.Size = new System.Drawing.Size(25, 20);
            this.tempoMaxEntrante.TabIndex = 14;
            this.tempoMaxEntrante.Text = "00";
            this.tempoMaxEntrante.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tempoMaxEntrante.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Text_KeyPress);
            this.tempoMaxEntrante.Leave += new System.EventHandler(this.tempoMaxEntrante_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(242, 82);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 13;
            this.label14.Text = "Sainte";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(147, 82);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 13);
            this.label13.TabIndex = 12;
            this.label13.Text = "Entrante";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(20, 82);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(120, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "Tempo max. da ligação:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(30, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Código local";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // CodigoLocal
            // 
            this.CodigoLocal.Location = new System.Drawing.Point(155, 42);
            this.CodigoLocal.Mask = "##";
            this.CodigoLocal.Name = "CodigoLocal";
            this.CodigoLocal.Size = new System.Drawing.Size(25, 20);
            this.CodigoLocal.TabIndex = 4;
            this.CodigoLocal.Text = "51";
            this.CodigoLocal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CodigoLocal.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.CodigoLocal_MaskInputRejected);
            this.CodigoLocal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Text_KeyPress);
            this.CodigoLocal.Leave += new System.EventHandler(this.CodigoLocal_Leave);
            // 
            // DigitosDDD
            // 
            this.DigitosDDD.Location = new System.Drawing.Point(155, 272);
            this.DigitosDDD.Mask = "##";
            this.DigitosDDD.Name = "DigitosDDD";
            this.DigitosDDD.Size = new System.Drawing.Size(25, 20);
            this.DigitosDDD.TabIndex = 3;
            this.DigitosDDD.Text = "13";
            this.DigitosDDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.DigitosDDD.Visible = false;
            this.DigitosDDD.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.DigitosDDD_MaskInputRejected);
            this.DigitosDDD.Leave += new System.EventHandler(this.DigitosDDD_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(30, 275);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(119, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Número de digitos DDD";
            this.label7.Visible = false;
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // txtDigiLocal
            // 
            this.txtDigiLocal.Location = new System.Drawing.Point(155, 240);
            this.txtDigiLocal.Mask = "##";
            this.txtDigiLocal.Name = "txtDigiLocal";
            this.txtDigiLocal.Size = new System.Drawing.Size(25, 20);
            this.txtDigiLocal.TabIndex = 1;
            this.txtDigiLocal.Text = "08";
            this.txtDigiLocal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDigiLocal.Visible = false;
            this.txtDigiLocal.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.txtDigiLocal_MaskInputRejected);
            this.txtDigiLocal.Leave += new System.EventHandler(this.txtDigiLocal_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(30, 243);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Número de digitos local";
            this.label6.Visible = false;
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage7.Controls.Add(this.btResetCountSIM1);
            this.tabPage7.Controls.Add(this.panelMinutesSIM2);
            this.tabPage7.Controls.Add(this.panelMinutesSIM1);
            this.tabPage7.Controls.Add(this.txtPIN1);
            this.tabPage7.Controls.Add(this.txtPIN2);
            this.tabPage7.Controls.Add(this.label23);
            this.tabPage7.Controls.Add(this.cbSim2);
            this.tabPage7.Controls.Add(this.mskSIM2);
            this.tabPage7.Controls.Add(this.cbSim1);
            this.tabPage7.Controls.Add(this.mskSIM1);
            this.tabPage7.Controls.Add(this.rdOPSim2);
            this.tabPage7.Controls.Add(this.rdOPSim1);
            this.tabPage7.Controls.Add(this.label24);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(454, 345);
            this.tabPage7.TabIndex = 8;
            this.tabPage7.Text = "Operadora";
            // 
            // btResetCountSIM1
            // 
            this.btResetCountSIM1.Location = new System.Drawing.Point(407, 3);
            this.btResetCountSIM1.Name = "btResetCountSIM1";
            this.btResetCountSIM1.Size = new System.Drawing.Size(44, 21);
            this.btResetCountSIM1.TabIndex = 38;
            this.btResetCountSIM1.Text = "Reset";
            this.btResetCountSIM1.UseVisualStyleBackColor = true;
            this.btResetCountSIM1.Click += new System.EventHandler(this.btResetCountSIM1_Click);
            // 
            // panelMinutesSIM2
            // 
            this.panelMinutesSIM2.Controls.Add(this.lblMessageLanrorel);
            this.panelMinutesSIM2.Controls.Add(this.label36);
            this.panelMinutesSIM2.Controls.Add(this.txtLeftingMinutesSIM2);
            this.panelMinutesSIM2.Controls.Add(this.label33);
            this.panelMinutesSIM2.Controls.Add(this.label34);
            this.panelMinutesSIM2.Controls.Add(this.txtToleranceMinSIM2);
            this.panelMinutesSIM2.Controls.Add(this.rbExpireDateSIM2);
            this.panelMinutesSIM2.Controls.Add(this.rbExpireValSIM2);
            this.panelMinutesSIM2.Controls.Add(this.txtLimitMinSIM2);
            this.panelMinutesSIM2.Controls.Add(this.txtExpireSIM2);
            this.panelMinutesSIM2.Controls.Add(this.lblExpireSIM2);
            this.panelMinutesSIM2.Location = new System.Drawing.Point(3, 245);
            this.panelMinutesSIM2.Name = "panelMinutesSIM2";
            this.panelMinutesSIM2.Size = new System.Drawing.Size(442, 97);
            this.panelMinutesSIM2.TabIndex = 76;
            // 
            // lblMessageLanrorel
            // 
            this.lblMessageLanrorel.AutoSize = true;
            this.lblMessageLanrorel.ForeColor = System.Drawing.Color.Red;
            this.lblMessageLanrorel.Location = new System.Drawing.Point(40, 71);
            this.lblMessageLanrorel.Name = "lblMessageLanrorel";
            this.lblMessageLanrorel.Size = new System.Drawing.Size(377, 26);
            this.lblMessageLanrorel.TabIndex = 77;
            this.lblMessageLanrorel.Text = "ATENÇÃO: Para o correto funcionamento desse serviço, as placas XR-3GSM \r\ndevem se" +
    "r adquiridas com a função de controle de franquia.";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(340, 36);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(55, 13);
            this.label36.TabIndex = 92;
            this.label36.Text = "Restantes";
            // 
            // txtLeftingMinutesSIM2
            // 
            this.txtLeftingMinutesSIM2.Location = new System.Drawing.Point(401, 33);
            this.txtLeftingMinutesSIM2.MaxLength = 3;
            this.txtLeftingMinutesSIM2.Name = "txtLeftingMinutesSIM2";
            this.txtLeftingMinutesSIM2.ReadOnly = true;
            this.txtLeftingMinutesSIM2.Size = new System.Drawing.Size(36, 20);
            this.txtLeftingMinutesSIM2.TabIndex = 91;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(197, 36);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(57, 13);
            this.label33.TabIndex = 88;
            this.label33.Text = "Tolerância";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(37, 36);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(75, 13);
            this.label34.TabIndex = 86;
            this.label34.Text = "Minutos SIM 2";
            // 
            // txtToleranceMinSIM2
            // 
            this.txtToleranceMinSIM2.Location = new System.Drawing.Point(273, 33);
            this.txtToleranceMinSIM2.MaxLength = 3;
            this.txtToleranceMinSIM2.Name = "txtToleranceMinSIM2";
            this.txtToleranceMinSIM2.Size = new System.Drawing.Size(43, 20);
            this.txtToleranceMinSIM2.TabIndex = 80;
            this.txtToleranceMinSIM2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // rbExpireDateSIM2
            // 
            this.rbExpireDateSIM2.AutoSize = true;
            this.rbExpireDateSIM2.Location = new System.Drawing.Point(273, 7);
            this.rbExpireDateSIM2.Name = "rbExpireDateSIM2";
            this.rbExpireDateSIM2.Size = new System.Drawing.Size(122, 17);
            this.rbExpireDateSIM2.TabIndex = 78;
            this.rbExpireDateSIM2.Text = "Data de Vencimento";
            this.rbExpireDateSIM2.UseVisualStyleBackColor = true;
            this.rbExpireDateSIM2.CheckedChanged += new System.EventHandler(this.rbExpireDateSIM2_CheckedChanged);
            // 
            // rbExpireValSIM2
            // 
            this.rbExpireValSIM2.AutoSize = true;
            this.rbExpireValSIM2.Checked = true;
            this.rbExpireValSIM2.Location = new System.Drawing.Point(200, 7);
            this.rbExpireValSIM2.Name = "rbExpireValSIM2";
            this.rbExpireValSIM2.Size = new System.Drawing.Size(66, 17);
            this.rbExpireValSIM2.TabIndex = 77;
            this.rbExpireValSIM2.TabStop = true;
            this.rbExpireValSIM2.Text = "Validade";
            this.rbExpireValSIM2.UseVisualStyleBackColor = true;
            this.rbExpireValSIM2.CheckedChanged += new System.EventHandler(this.rbExpireValSIM2_CheckedChanged);
            // 
            // txtLimitMinSIM2
            // 
            this.txtLimitMinSIM2.Location = new System.Drawing.Point(118, 33);
            this.txtLimitMinSIM2.MaxLength = 5;
            this.txtLimitMinSIM2.Name = "txtLimitMinSIM2";
            this.txtLimitMinSIM2.Size = new System.Drawing.Size(59, 20);
            this.txtLimitMinSIM2.TabIndex = 79;
            this.txtLimitMinSIM2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // txtExpireSIM2
            // 
            this.txtExpireSIM2.Location = new System.Drawing.Point(118, 7);
            this.txtExpireSIM2.MaxLength = 2;
            this.txtExpireSIM2.Name = "txtExpireSIM2";
            this.txtExpireSIM2.Size = new System.Drawing.Size(60, 20);
            this.txtExpireSIM2.TabIndex = 76;
            this.txtExpireSIM2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // lblExpireSIM2
            // 
            this.lblExpireSIM2.AutoSize = true;
            this.lblExpireSIM2.Location = new System.Drawing.Point(37, 9);
            this.lblExpireSIM2.Name = "lblExpireSIM2";
            this.lblExpireSIM2.Size = new System.Drawing.Size(28, 13);
            this.lblExpireSIM2.TabIndex = 78;
            this.lblExpireSIM2.Text = "Dias";
            // 
            // panelMinutesSIM1
            // 
            this.panelMinutesSIM1.Controls.Add(this.label35);
            this.panelMinutesSIM1.Controls.Add(this.txtLeftingMinutesSIM1);
            this.panelMinutesSIM1.Controls.Add(this.label38);
            this.panelMinutesSIM1.Controls.Add(this.label40);
            this.panelMinutesSIM1.Controls.Add(this.txtToleranceMinSIM1);
            this.panelMinutesSIM1.Controls.Add(this.rbExpireDateSIM1);
            this.panelMinutesSIM1.Controls.Add(this.rbExpireValSIM1);
            this.panelMinutesSIM1.Controls.Add(this.txtLimitMinSIM1);
            this.panelMinutesSIM1.Controls.Add(this.txtExpireSIM1);
            this.panelMinutesSIM1.Controls.Add(this.lblExpireSIM1);
            this.panelMinutesSIM1.Location = new System.Drawing.Point(6, 77);
            this.panelMinutesSIM1.Name = "panelMinutesSIM1";
            this.panelMinutesSIM1.Size = new System.Drawing.Size(442, 95);
            this.panelMinutesSIM1.TabIndex = 67;
            this.panelMinutesSIM1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMinutesSIM1_Paint);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(337, 35);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(55, 13);
            this.label35.TabIndex = 90;
            this.label35.Text = "Restantes";
            // 
            // txtLeftingMinutesSIM1
            // 
            this.txtLeftingMinutesSIM1.Location = new System.Drawing.Point(398, 32);
            this.txtLeftingMinutesSIM1.MaxLength = 3;
            this.txtLeftingMinutesSIM1.Name = "txtLeftingMinutesSIM1";
            this.txtLeftingMinutesSIM1.ReadOnly = true;
            this.txtLeftingMinutesSIM1.Size = new System.Drawing.Size(36, 20);
            this.txtLeftingMinutesSIM1.TabIndex = 89;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(194, 35);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(57, 13);
            this.label38.TabIndex = 88;
            this.label38.Text = "Tolerância";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(37, 35);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(75, 13);
            this.label40.TabIndex = 86;
            this.label40.Text = "Minutos SIM 1";
            // 
            // txtToleranceMinSIM1
            // 
            this.txtToleranceMinSIM1.Location = new System.Drawing.Point(270, 32);
            this.txtToleranceMinSIM1.MaxLength = 3;
            this.txtToleranceMinSIM1.Name = "txtToleranceMinSIM1";
            this.txtToleranceMinSIM1.Size = new System.Drawing.Size(43, 20);
            this.txtToleranceMinSIM1.TabIndex = 71;
            this.txtToleranceMinSIM1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // rbExpireDateSIM1
            // 
            this.rbExpireDateSIM1.AutoSize = true;
            this.rbExpireDateSIM1.Location = new System.Drawing.Point(270, 7);
            this.rbExpireDateSIM1.Name = "rbExpireDateSIM1";
            this.rbExpireDateSIM1.Size = new System.Drawing.Size(122, 17);
            this.rbExpireDateSIM1.TabIndex = 69;
            this.rbExpireDateSIM1.Text = "Data de Vencimento";
            this.rbExpireDateSIM1.UseVisualStyleBackColor = true;
            this.rbExpireDateSIM1.CheckedChanged += new System.EventHandler(this.rbExpireDateSIM1_CheckedChanged);
            // 
            // rbExpireValSIM1
            // 
            this.rbExpireValSIM1.AutoSize = true;
            this.rbExpireValSIM1.Checked = true;
            this.rbExpireValSIM1.Location = new System.Drawing.Point(197, 7);
            this.rbExpireValSIM1.Name = "rbExpireValSIM1";
            this.rbExpireValSIM1.Size = new System.Drawing.Size(66, 17);
            this.rbExpireValSIM1.TabIndex = 68;
            this.rbExpireValSIM1.TabStop = true;
            this.rbExpireValSIM1.Text = "Validade";
            this.rbExpireValSIM1.UseVisualStyleBackColor = true;
            this.rbExpireValSIM1.CheckedChanged += new System.EventHandler(this.rbExpireValSIM1_CheckedChanged);
            // 
            // txtLimitMinSIM1
            // 
            this.txtLimitMinSIM1.Location = new System.Drawing.Point(118, 32);
            this.txtLimitMinSIM1.MaxLength = 5;
            this.txtLimitMinSIM1.Name = "txtLimitMinSIM1";
            this.txtLimitMinSIM1.Size = new System.Drawing.Size(60, 20);
            this.txtLimitMinSIM1.TabIndex = 70;
            this.txtLimitMinSIM1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // txtExpireSIM1
            // 
            this.txtExpireSIM1.Location = new System.Drawing.Point(118, 6);
            this.txtExpireSIM1.MaxLength = 2;
            this.txtExpireSIM1.Name = "txtExpireSIM1";
            this.txtExpireSIM1.Size = new System.Drawing.Size(60, 20);
            this.txtExpireSIM1.TabIndex = 67;
            this.txtExpireSIM1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // lblExpireSIM1
            // 
            this.lblExpireSIM1.AutoSize = true;
            this.lblExpireSIM1.Location = new System.Drawing.Point(37, 9);
            this.lblExpireSIM1.Name = "lblExpireSIM1";
            this.lblExpireSIM1.Size = new System.Drawing.Size(28, 13);
            this.lblExpireSIM1.TabIndex = 78;
            this.lblExpireSIM1.Text = "Dias";
            // 
            // txtPIN1
            // 
            this.txtPIN1.Location = new System.Drawing.Point(124, 52);
            this.txtPIN1.MaxLength = 4;
            this.txtPIN1.Name = "txtPIN1";
            this.txtPIN1.Size = new System.Drawing.Size(60, 20);
            this.txtPIN1.TabIndex = 66;
            this.txtPIN1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // txtPIN2
            // 
            this.txtPIN2.Location = new System.Drawing.Point(121, 222);
            this.txtPIN2.MaxLength = 4;
            this.txtPIN2.Name = "txtPIN2";
            this.txtPIN2.Size = new System.Drawing.Size(60, 20);
            this.txtPIN2.TabIndex = 75;
            this.txtPIN2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(40, 222);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(25, 13);
            this.label23.TabIndex = 60;
            this.label23.Text = "PIN";
            // 
            // cbSim2
            // 
            this.cbSim2.FormattingEnabled = true;
            this.cbSim2.Items.AddRange(new object[] {
            "",
            "Brasil Telecom",
            "Claro",
            "CTBC Telecom",
            "Oi",
            "Sercomtel",
            "Tim",
            "Vivo"});
            this.cbSim2.Location = new System.Drawing.Point(186, 186);
            this.cbSim2.Name = "cbSim2";
            this.cbSim2.Size = new System.Drawing.Size(111, 21);
            this.cbSim2.TabIndex = 74;
            this.cbSim2.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged_1);
            // 
            // mskSIM2
            // 
            this.mskSIM2.Location = new System.Drawing.Point(160, 187);
            this.mskSIM2.Mask = "##";
            this.mskSIM2.Name = "mskSIM2";
            this.mskSIM2.Size = new System.Drawing.Size(20, 20);
            this.mskSIM2.TabIndex = 73;
            this.mskSIM2.Text = "00";
            this.mskSIM2.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.mskSIM2_MaskInputRejected);
            this.mskSIM2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            this.mskSIM2.Leave += new System.EventHandler(this.mskSIM2_Leave);
            // 
            // cbSim1
            // 
            this.cbSim1.FormattingEnabled = true;
            this.cbSim1.Items.AddRange(new object[] {
            "",
            "Brasil Telecom",
            "Claro",
            "CTBC Telecom",
            "Oi",
            "Sercomtel",
            "Tim",
            "Vivo"});
            this.cbSim1.Location = new System.Drawing.Point(186, 21);
            this.cbSim1.Name = "cbSim1";
            this.cbSim1.Size = new System.Drawing.Size(111, 21);
            this.cbSim1.TabIndex = 65;
            this.cbSim1.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged_1);
            // 
            // mskSIM1
            // 
            this.mskSIM1.Location = new System.Drawing.Point(160, 21);
            this.mskSIM1.Mask = "##";
            this.mskSIM1.Name = "mskSIM1";
            this.mskSIM1.Size = new System.Drawing.Size(20, 20);
            this.mskSIM1.TabIndex = 64;
            this.mskSIM1.Text = "00";
            this.mskSIM1.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.mskSIM1_MaskInputRejected);
            this.mskSIM1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numeric_KeyPress);
            this.mskSIM1.Leave += new System.EventHandler(this.mskSIM1_Leave);
            // 
            // rdOPSim2
            // 
            this.rdOPSim2.AutoSize = true;
            this.rdOPSim2.Location = new System.Drawing.Point(28, 190);
            this.rdOPSim2.Name = "rdOPSim2";
            this.rdOPSim2.Size = new System.Drawing.Size(126, 17);
            this.rdOPSim2.TabIndex = 72;
            this.rdOPSim2.Text = "Operadora SimCard 2";
            this.rdOPSim2.UseVisualStyleBackColor = true;
            // 
            // rdOPSim1
            // 
            this.rdOPSim1.AutoSize = true;
            this.rdOPSim1.Checked = true;
            this.rdOPSim1.Location = new System.Drawing.Point(28, 22);
            this.rdOPSim1.Name = "rdOPSim1";
            this.rdOPSim1.Size = new System.Drawing.Size(126, 17);
            this.rdOPSim1.TabIndex = 63;
            this.rdOPSim1.TabStop = true;
            this.rdOPSim1.Text = "Operadora SimCard 1";
            this.rdOPSim1.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(43, 55);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(25, 13);
            this.label24.TabIndex = 50;
            this.label24.Text = "PIN";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.chCallBackAll);
            this.tabPage4.Controls.Add(this.chDigitos);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.button15);
            this.tabPage4.Controls.Add(this.label19);
            this.tabPage4.Controls.Add(this.label18);
            this.tabPage4.Controls.Add(this.lstCallback);
            this.tabPage4.Controls.Add(this.button8);
            this.tabPage4.Controls.Add(this.button7);
            this.tabPage4.Controls.Add(this.button6);
            this.tabPage4.Controls.Add(this.txtAddL1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(454, 345);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Callback";
            // 
            // chCallBackAll
            // 
            this.chCallBackAll.AutoSize = true;
            this.chCallBackAll.Location = new System.Drawing.Point(70, 284);
            this.chCallBackAll.Name = "chCallBackAll";
            this.chCallBackAll.Size = new System.Drawing.Size(232, 17);
            this.chCallBackAll.TabIndex = 13;
            this.chCallBackAll.Text = "Habilitar Callback para numeros fora da lista";
            this.chCallBackAll.UseVisualStyleBackColor = true;
            // 
            // chDigitos
            // 
            this.chDigitos.AutoSize = true;
            this.chDigitos.Location = new System.Drawing.Point(70, 261);
            this.chDigitos.Name = "chDigitos";
            this.chDigitos.Size = new System.Drawing.Size(151, 17);
            this.chDigitos.TabIndex = 12;
            this.chDigitos.Text = "Permitir menos de 8 digitos";
            this.chDigitos.UseVisualStyleBackColor = true;
            this.chDigitos.CheckedChanged += new System.EventHandler(this.chDigitos_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(67, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Agenda vazia";
            this.label1.Visible = false;
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(176, 46);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(45, 23);
            this.button15.TabIndex = 7;
            this.button15.Text = "->";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Location = new System.Drawing.Point(236, 25);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(61, 16);
            this.label19.TabIndex = 6;
            this.label19.Text = "Callback";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(236, 220);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(72, 13);
            this.label18.TabIndex = 5;
            this.label18.Text = "Agenda vazia";
            // 
            // lstCallback
            // 
            this.lstCallback.FormattingEnabled = true;
            this.lstCallback.Location = new System.Drawing.Point(233, 48);
            this.lstCallback.Name = "lstCallback";
            this.lstCallback.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCallback.Size = new System.Drawing.Size(147, 160);
            this.lstCallback.Sorted = true;
            this.lstCallback.TabIndex = 11;
            this.lstCallback.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstCallback_KeyDown);
            this.lstCallback.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstCallback_KeyPress);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(70, 167);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(100, 23);
            this.button8.TabIndex = 10;
            this.button8.Text = "Importar agenda";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(70, 126);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(100, 23);
            this.button7.TabIndex = 9;
            this.button7.Text = "Limpar agenda";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(70, 86);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(100, 23);
            this.button6.TabIndex = 8;
            this.button6.Text = "Deletar";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // txtAddL1
            // 
            this.txtAddL1.AcceptsReturn = true;
            this.txtAddL1.Location = new System.Drawing.Point(70, 48);
            this.txtAddL1.MaxLength = 10;
            this.txtAddL1.Name = "txtAddL1";
            this.txtAddL1.Size = new System.Drawing.Size(100, 20);
            this.txtAddL1.TabIndex = 0;
            this.txtAddL1.TextChanged += new System.EventHandler(this.txtAddL1_TextChanged);
            this.txtAddL1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddL1_KeyPress);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.button9);
            this.tabPage5.Controls.Add(this.label20);
            this.tabPage5.Controls.Add(this.label21);
            this.tabPage5.Controls.Add(this.lstBlacklist);
            this.tabPage5.Controls.Add(this.button10);
            this.tabPage5.Controls.Add(this.button11);
            this.tabPage5.Controls.Add(this.button17);
            this.tabPage5.Controls.Add(this.txtAddL2);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(454, 345);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "BlackList";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(67, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Agenda vazia";
            this.label9.Visible = false;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(176, 46);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(45, 23);
            this.button9.TabIndex = 10;
            this.button9.Text = "->";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(236, 25);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(62, 16);
            this.label20.TabIndex = 14;
            this.label20.Text = "BlackList";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(236, 220);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(72, 13);
            this.label21.TabIndex = 13;
            this.label21.Text = "Agenda vazia";
            // 
            // lstBlacklist
            // 
            this.lstBlacklist.FormattingEnabled = true;
            this.lstBlacklist.Location = new System.Drawing.Point(233, 48);
            this.lstBlacklist.Name = "lstBlacklist";
            this.lstBlacklist.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBlacklist.Size = new System.Drawing.Size(147, 160);
            this.lstBlacklist.Sorted = true;
            this.lstBlacklist.TabIndex = 14;
            this.lstBlacklist.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBlacklist_KeyDown);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(70, 167);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(100, 23);
            this.button10.TabIndex = 13;
            this.button10.Text = "Importar agenda";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(70, 126);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(100, 23);
            this.button11.TabIndex = 12;
            this.button11.Text = "Limpar agenda";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(70, 86);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(100, 23);
            this.button17.TabIndex = 11;
            this.button17.Text = "Deletar";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // txtAddL2
            // 
            this.txtAddL2.AcceptsReturn = true;
            this.txtAddL2.Location = new System.Drawing.Point(70, 48);
            this.txtAddL2.MaxLength = 10;
            this.txtAddL2.Name = "txtAddL2";
            this.txtAddL2.Size = new System.Drawing.Size(100, 20);
            this.txtAddL2.TabIndex = 9;
            this.txtAddL2.TextChanged += new System.EventHandler(this.txtAddL2_TextChanged);
            this.txtAddL2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddL2_KeyPress);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.lblFirmwareGSM);
            this.tabPage3.Controls.Add(this.btBootLoader);
            this.tabPage3.Controls.Add(this.txtArquivo);
            this.tabPage3.Controls.Add(this.txtVersao);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.btEnviarFirmware);
            this.tabPage3.Controls.Add(this.btArquivo);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(454, 345);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Firmware";
            // 
            // lblFirmwareGSM
            // 
            this.lblFirmwareGSM.AutoSize = true;
            this.lblFirmwareGSM.ForeColor = System.Drawing.Color.Red;
            this.lblFirmwareGSM.Location = new System.Drawing.Point(82, 212);
            this.lblFirmwareGSM.Name = "lblFirmwareGSM";
            this.lblFirmwareGSM.Size = new System.Drawing.Size(0, 13);
            this.lblFirmwareGSM.TabIndex = 17;
            // 
            // btBootLoader
            // 
            this.btBootLoader.Enabled = false;
            this.btBootLoader.Location = new System.Drawing.Point(188, 79);
            this.btBootLoader.Name = "btBootLoader";
            this.btBootLoader.Size = new System.Drawing.Size(75, 23);
            this.btBootLoader.TabIndex = 6;
            this.btBootLoader.Text = "Bootloader";
            this.btBootLoader.UseVisualStyleBackColor = true;
            this.btBootLoader.Click += new System.EventHandler(this.btBootLoader_Click);
            // 
            // txtArquivo
            // 
            this.txtArquivo.Enabled = false;
            this.txtArquivo.Location = new System.Drawing.Point(235, 166);
            this.txtArquivo.Name = "txtArquivo";
            this.txtArquivo.Size = new System.Drawing.Size(100, 20);
            this.txtArquivo.TabIndex = 5;
            this.txtArquivo.TextChanged += new System.EventHandler(this.txtArquivo_TextChanged);
            // 
            // txtVersao
            // 
            this.txtVersao.Enabled = false;
            this.txtVersao.Location = new System.Drawing.Point(235, 135);
            this.txtVersao.Name = "txtVersao";
            this.txtVersao.Size = new System.Drawing.Size(100, 20);
            this.txtVersao.TabIndex = 4;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(109, 169);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(94, 13);
            this.label17.TabIndex = 3;
            this.label17.Text = "Arquivo carregado";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(109, 135);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(119, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "Versão no equipamento";
            // 
            // btEnviarFirmware
            // 
            this.btEnviarFirmware.Enabled = false;
            this.btEnviarFirmware.Location = new System.Drawing.Point(292, 79);
            this.btEnviarFirmware.Name = "btEnviarFirmware";
            this.btEnviarFirmware.Size = new System.Drawing.Size(75, 23);
            this.btEnviarFirmware.TabIndex = 1;
            this.btEnviarFirmware.Text = "Enviar";
            this.btEnviarFirmware.UseVisualStyleBackColor = true;
            this.btEnviarFirmware.Click += new System.EventHandler(this.btEnviarFirmware_Click);
            // 
            // btArquivo
            // 
            this.btArquivo.Location = new System.Drawing.Point(85, 79);
            this.btArquivo.Name = "btArquivo";
            this.btArquivo.Size = new System.Drawing.Size(75, 23);
            this.btArquivo.TabIndex = 0;
            this.btArquivo.Text = "Arquivo";
            this.btArquivo.UseVisualStyleBackColor = true;
            this.btArquivo.Click += new System.EventHandler(this.btArquivo_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage6.Controls.Add(this.linkDeselectAll);
            this.tabPage6.Controls.Add(this.linkSelectAll);
            this.tabPage6.Controls.Add(this.chGSM29);
            this.tabPage6.Controls.Add(this.chGSM28);
            this.tabPage6.Controls.Add(this.chGSM27);
            this.tabPage6.Controls.Add(this.chGSM26);
            this.tabPage6.Controls.Add(this.chGSM25);
            this.tabPage6.Controls.Add(this.chGSM24);
            this.tabPage6.Controls.Add(this.chGSM23);
            this.tabPage6.Controls.Add(this.chGSM22);
            this.tabPage6.Controls.Add(this.chGSM21);
            this.tabPage6.Controls.Add(this.chGSM20);
            this.tabPage6.Controls.Add(this.chGSM19);
            this.tabPage6.Controls.Add(this.chGSM18);
            this.tabPage6.Controls.Add(this.chGSM17);
            this.tabPage6.Controls.Add(this.chGSM16);
            this.tabPage6.Controls.Add(this.chGSM15);
            this.tabPage6.Controls.Add(this.chGSM14);
            this.tabPage6.Controls.Add(this.chGSM13);
            this.tabPage6.Controls.Add(this.chGSM12);
            this.tabPage6.Controls.Add(this.chGSM11);
            this.tabPage6.Controls.Add(this.chGSM10);
            this.tabPage6.Controls.Add(this.chGSM9);
            this.tabPage6.Controls.Add(this.chGSM8);
            this.tabPage6.Controls.Add(this.chGSM7);
            this.tabPage6.Controls.Add(this.chGSM6);
            this.tabPage6.Controls.Add(this.chGSM5);
            this.tabPage6.Controls.Add(this.chGSM4);
            this.tabPage6.Controls.Add(this.chGSM3);
            this.tabPage6.Controls.Add(this.chGSM2);
            this.tabPage6.Controls.Add(this.chGSM1);
            this.tabPage6.Controls.Add(this.chGSM0);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(454, 345);
            this.tabPage6.TabIndex = 7;
            this.tabPage6.Text = "Status";
            // 
            // linkDeselectAll
            // 
            this.linkDeselectAll.AutoSize = true;
            this.linkDeselectAll.Enabled = false;
            this.linkDeselectAll.Location = new System.Drawing.Point(368, 290);
            this.linkDeselectAll.Name = "linkDeselectAll";
            this.linkDeselectAll.Size = new System.Drawing.Size(80, 13);
            this.linkDeselectAll.TabIndex = 32;
            this.linkDeselectAll.TabStop = true;
            this.linkDeselectAll.Text = "Limpar Seleção";
            this.linkDeselectAll.Visible = false;
            this.linkDeselectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDeselectAll_LinkClicked);
            // 
            // linkSelectAll
            // 
            this.linkSelectAll.AutoSize = true;
            this.linkSelectAll.Enabled = false;
            this.linkSelectAll.Location = new System.Drawing.Point(260, 290);
            this.linkSelectAll.Name = "linkSelectAll";
            this.linkSelectAll.Size = new System.Drawing.Size(90, 13);
            this.linkSelectAll.TabIndex = 31;
            this.linkSelectAll.TabStop = true;
            this.linkSelectAll.Text = "Selecionar Todos";
            this.linkSelectAll.Visible = false;
            this.linkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSelectAll_LinkClicked);
            // 
            // chGSM29
            // 
            this.chGSM29.AutoCheck = false;
            this.chGSM29.AutoSize = true;
            this.chGSM29.Enabled = false;
            this.chGSM29.ForeColor = System.Drawing.Color.White;
            this.chGSM29.Location = new System.Drawing.Point(334, 241);
            this.chGSM29.Name = "chGSM29";
            this.chGSM29.Size = new System.Drawing.Size(83, 17);
            this.chGSM29.TabIndex = 30;
            this.chGSM29.Text = "Interface 30";
            this.chGSM29.UseVisualStyleBackColor = true;
            this.chGSM29.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM28
            // 
            this.chGSM28.AutoCheck = false;
            this.chGSM28.AutoSize = true;
            this.chGSM28.Enabled = false;
            this.chGSM28.ForeColor = System.Drawing.Color.White;
            this.chGSM28.Location = new System.Drawing.Point(334, 218);
            this.chGSM28.Name = "chGSM28";
            this.chGSM28.Size = new System.Drawing.Size(83, 17);
            this.chGSM28.TabIndex = 29;
            this.chGSM28.Text = "Interface 29";
            this.chGSM28.UseVisualStyleBackColor = true;
            this.chGSM28.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM27
            // 
            this.chGSM27.AutoCheck = false;
            this.chGSM27.AutoSize = true;
            this.chGSM27.Enabled = false;
            this.chGSM27.ForeColor = System.Drawing.Color.White;
            this.chGSM27.Location = new System.Drawing.Point(334, 195);
            this.chGSM27.Name = "chGSM27";
            this.chGSM27.Size = new System.Drawing.Size(83, 17);
            this.chGSM27.TabIndex = 28;
            this.chGSM27.Text = "Interface 28";
            this.chGSM27.UseVisualStyleBackColor = true;
            this.chGSM27.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM26
            // 
            this.chGSM26.AutoCheck = false;
            this.chGSM26.AutoSize = true;
            this.chGSM26.Enabled = false;
            this.chGSM26.ForeColor = System.Drawing.Color.White;
            this.chGSM26.Location = new System.Drawing.Point(334, 172);
            this.chGSM26.Name = "chGSM26";
            this.chGSM26.Size = new System.Drawing.Size(83, 17);
            this.chGSM26.TabIndex = 27;
            this.chGSM26.Text = "Interface 27";
            this.chGSM26.UseVisualStyleBackColor = true;
            this.chGSM26.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM25
            // 
            this.chGSM25.AutoCheck = false;
            this.chGSM25.AutoSize = true;
            this.chGSM25.Enabled = false;
            this.chGSM25.ForeColor = System.Drawing.Color.White;
            this.chGSM25.Location = new System.Drawing.Point(334, 149);
            this.chGSM25.Name = "chGSM25";
            this.chGSM25.Size = new System.Drawing.Size(83, 17);
            this.chGSM25.TabIndex = 26;
            this.chGSM25.Text = "Interface 26";
            this.chGSM25.UseVisualStyleBackColor = true;
            this.chGSM25.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM24
            // 
            this.chGSM24.AutoCheck = false;
            this.chGSM24.AutoSize = true;
            this.chGSM24.Enabled = false;
            this.chGSM24.ForeColor = System.Drawing.Color.White;
            this.chGSM24.Location = new System.Drawing.Point(334, 126);
            this.chGSM24.Name = "chGSM24";
            this.chGSM24.Size = new System.Drawing.Size(83, 17);
            this.chGSM24.TabIndex = 25;
            this.chGSM24.Text = "Interface 25";
            this.chGSM24.UseVisualStyleBackColor = true;
            this.chGSM24.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM23
            // 
            this.chGSM23.AutoCheck = false;
            this.chGSM23.AutoSize = true;
            this.chGSM23.Enabled = false;
            this.chGSM23.ForeColor = System.Drawing.Color.White;
            this.chGSM23.Location = new System.Drawing.Point(334, 103);
            this.chGSM23.Name = "chGSM23";
            this.chGSM23.Size = new System.Drawing.Size(83, 17);
            this.chGSM23.TabIndex = 24;
            this.chGSM23.Text = "Interface 24";
            this.chGSM23.UseVisualStyleBackColor = true;
            this.chGSM23.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM22
            // 
            this.chGSM22.AutoCheck = false;
            this.chGSM22.AutoSize = true;
            this.chGSM22.Enabled = false;
            this.chGSM22.ForeColor = System.Drawing.Color.White;
            this.chGSM22.Location = new System.Drawing.Point(334, 80);
            this.chGSM22.Name = "chGSM22";
            this.chGSM22.Size = new System.Drawing.Size(83, 17);
            this.chGSM22.TabIndex = 23;
            this.chGSM22.Text = "Interface 23";
            this.chGSM22.UseVisualStyleBackColor = true;
            this.chGSM22.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM21
            // 
            this.chGSM21.AutoCheck = false;
            this.chGSM21.AutoSize = true;
            this.chGSM21.Enabled = false;
            this.chGSM21.ForeColor = System.Drawing.Color.White;
            this.chGSM21.Location = new System.Drawing.Point(334, 57);
            this.chGSM21.Name = "chGSM21";
            this.chGSM21.Size = new System.Drawing.Size(83, 17);
            this.chGSM21.TabIndex = 22;
            this.chGSM21.Text = "Interface 22";
            this.chGSM21.UseVisualStyleBackColor = true;
            this.chGSM21.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM20
            // 
            this.chGSM20.AutoCheck = false;
            this.chGSM20.AutoSize = true;
            this.chGSM20.Enabled = false;
            this.chGSM20.ForeColor = System.Drawing.Color.White;
            this.chGSM20.Location = new System.Drawing.Point(334, 34);
            this.chGSM20.Name = "chGSM20";
            this.chGSM20.Size = new System.Drawing.Size(83, 17);
            this.chGSM20.TabIndex = 21;
            this.chGSM20.Text = "Interface 21";
            this.chGSM20.UseVisualStyleBackColor = true;
            this.chGSM20.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM19
            // 
            this.chGSM19.AutoCheck = false;
            this.chGSM19.AutoSize = true;
            this.chGSM19.Enabled = false;
            this.chGSM19.ForeColor = System.Drawing.Color.White;
            this.chGSM19.Location = new System.Drawing.Point(174, 241);
            this.chGSM19.Name = "chGSM19";
            this.chGSM19.Size = new System.Drawing.Size(83, 17);
            this.chGSM19.TabIndex = 20;
            this.chGSM19.Text = "Interface 20";
            this.chGSM19.UseVisualStyleBackColor = true;
            this.chGSM19.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM18
            // 
            this.chGSM18.AutoCheck = false;
            this.chGSM18.AutoSize = true;
            this.chGSM18.Enabled = false;
            this.chGSM18.ForeColor = System.Drawing.Color.White;
            this.chGSM18.Location = new System.Drawing.Point(174, 218);
            this.chGSM18.Name = "chGSM18";
            this.chGSM18.Size = new System.Drawing.Size(83, 17);
            this.chGSM18.TabIndex = 19;
            this.chGSM18.Text = "Interface 19";
            this.chGSM18.UseVisualStyleBackColor = true;
            this.chGSM18.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM17
            // 
            this.chGSM17.AutoCheck = false;
            this.chGSM17.AutoSize = true;
            this.chGSM17.Enabled = false;
            this.chGSM17.ForeColor = System.Drawing.Color.White;
            this.chGSM17.Location = new System.Drawing.Point(174, 195);
            this.chGSM17.Name = "chGSM17";
            this.chGSM17.Size = new System.Drawing.Size(83, 17);
            this.chGSM17.TabIndex = 18;
            this.chGSM17.Text = "Interface 18";
            this.chGSM17.UseVisualStyleBackColor = true;
            this.chGSM17.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM16
            // 
            this.chGSM16.AutoCheck = false;
            this.chGSM16.AutoSize = true;
            this.chGSM16.Enabled = false;
            this.chGSM16.ForeColor = System.Drawing.Color.White;
            this.chGSM16.Location = new System.Drawing.Point(174, 172);
            this.chGSM16.Name = "chGSM16";
            this.chGSM16.Size = new System.Drawing.Size(83, 17);
            this.chGSM16.TabIndex = 17;
            this.chGSM16.Text = "Interface 17";
            this.chGSM16.UseVisualStyleBackColor = true;
            this.chGSM16.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM15
            // 
            this.chGSM15.AutoCheck = false;
            this.chGSM15.AutoSize = true;
            this.chGSM15.Enabled = false;
            this.chGSM15.ForeColor = System.Drawing.Color.White;
            this.chGSM15.Location = new System.Drawing.Point(174, 149);
            this.chGSM15.Name = "chGSM15";
            this.chGSM15.Size = new System.Drawing.Size(83, 17);
            this.chGSM15.TabIndex = 16;
            this.chGSM15.Text = "Interface 16";
            this.chGSM15.UseVisualStyleBackColor = true;
            this.chGSM15.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM14
            // 
            this.chGSM14.AutoCheck = false;
            this.chGSM14.AutoSize = true;
            this.chGSM14.Enabled = false;
            this.chGSM14.ForeColor = System.Drawing.Color.White;
            this.chGSM14.Location = new System.Drawing.Point(174, 126);
            this.chGSM14.Name = "chGSM14";
            this.chGSM14.Size = new System.Drawing.Size(83, 17);
            this.chGSM14.TabIndex = 15;
            this.chGSM14.Text = "Interface 15";
            this.chGSM14.UseVisualStyleBackColor = true;
            this.chGSM14.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM13
            // 
            this.chGSM13.AutoCheck = false;
            this.chGSM13.AutoSize = true;
            this.chGSM13.Enabled = false;
            this.chGSM13.ForeColor = System.Drawing.Color.White;
            this.chGSM13.Location = new System.Drawing.Point(174, 103);
            this.chGSM13.Name = "chGSM13";
            this.chGSM13.Size = new System.Drawing.Size(83, 17);
            this.chGSM13.TabIndex = 14;
            this.chGSM13.Text = "Interface 14";
            this.chGSM13.UseVisualStyleBackColor = true;
            this.chGSM13.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM12
            // 
            this.chGSM12.AutoCheck = false;
            this.chGSM12.AutoSize = true;
            this.chGSM12.Enabled = false;
            this.chGSM12.ForeColor = System.Drawing.Color.White;
            this.chGSM12.Location = new System.Drawing.Point(174, 80);
            this.chGSM12.Name = "chGSM12";
            this.chGSM12.Size = new System.Drawing.Size(83, 17);
            this.chGSM12.TabIndex = 13;
            this.chGSM12.Text = "Interface 13";
            this.chGSM12.UseVisualStyleBackColor = true;
            this.chGSM12.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM11
            // 
            this.chGSM11.AutoCheck = false;
            this.chGSM11.AutoSize = true;
            this.chGSM11.Enabled = false;
            this.chGSM11.ForeColor = System.Drawing.Color.White;
            this.chGSM11.Location = new System.Drawing.Point(174, 57);
            this.chGSM11.Name = "chGSM11";
            this.chGSM11.Size = new System.Drawing.Size(83, 17);
            this.chGSM11.TabIndex = 12;
            this.chGSM11.Text = "Interface 12";
            this.chGSM11.UseVisualStyleBackColor = true;
            this.chGSM11.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM10
            // 
            this.chGSM10.AutoCheck = false;
            this.chGSM10.AutoSize = true;
            this.chGSM10.Enabled = false;
            this.chGSM10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chGSM10.ForeColor = System.Drawing.Color.White;
            this.chGSM10.Location = new System.Drawing.Point(174, 34);
            this.chGSM10.Name = "chGSM10";
            this.chGSM10.Size = new System.Drawing.Size(83, 17);
            this.chGSM10.TabIndex = 11;
            this.chGSM10.Text = "Interface 11";
            this.chGSM10.UseVisualStyleBackColor = true;
            this.chGSM10.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM9
            // 
            this.chGSM9.AutoCheck = false;
            this.chGSM9.AutoSize = true;
            this.chGSM9.Enabled = false;
            this.chGSM9.ForeColor = System.Drawing.Color.White;
            this.chGSM9.Location = new System.Drawing.Point(22, 240);
            this.chGSM9.Name = "chGSM9";
            this.chGSM9.Size = new System.Drawing.Size(83, 17);
            this.chGSM9.TabIndex = 10;
            this.chGSM9.Text = "Interface 10";
            this.chGSM9.UseVisualStyleBackColor = true;
            this.chGSM9.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM8
            // 
            this.chGSM8.AutoCheck = false;
            this.chGSM8.AutoSize = true;
            this.chGSM8.Enabled = false;
            this.chGSM8.ForeColor = System.Drawing.Color.White;
            this.chGSM8.Location = new System.Drawing.Point(22, 217);
            this.chGSM8.Name = "chGSM8";
            this.chGSM8.Size = new System.Drawing.Size(77, 17);
            this.chGSM8.TabIndex = 9;
            this.chGSM8.Text = "Interface 9";
            this.chGSM8.UseVisualStyleBackColor = true;
            this.chGSM8.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM7
            // 
            this.chGSM7.AutoCheck = false;
            this.chGSM7.AutoSize = true;
            this.chGSM7.Enabled = false;
            this.chGSM7.ForeColor = System.Drawing.Color.White;
            this.chGSM7.Location = new System.Drawing.Point(22, 194);
            this.chGSM7.Name = "chGSM7";
            this.chGSM7.Size = new System.Drawing.Size(77, 17);
            this.chGSM7.TabIndex = 8;
            this.chGSM7.Text = "Interface 8";
            this.chGSM7.UseVisualStyleBackColor = true;
            this.chGSM7.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM6
            // 
            this.chGSM6.AutoCheck = false;
            this.chGSM6.AutoSize = true;
            this.chGSM6.Enabled = false;
            this.chGSM6.ForeColor = System.Drawing.Color.White;
            this.chGSM6.Location = new System.Drawing.Point(22, 171);
            this.chGSM6.Name = "chGSM6";
            this.chGSM6.Size = new System.Drawing.Size(77, 17);
            this.chGSM6.TabIndex = 7;
            this.chGSM6.Text = "Interface 7";
            this.chGSM6.UseVisualStyleBackColor = true;
            this.chGSM6.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM5
            // 
            this.chGSM5.AutoCheck = false;
            this.chGSM5.AutoSize = true;
            this.chGSM5.Enabled = false;
            this.chGSM5.ForeColor = System.Drawing.Color.White;
            this.chGSM5.Location = new System.Drawing.Point(22, 148);
            this.chGSM5.Name = "chGSM5";
            this.chGSM5.Size = new System.Drawing.Size(77, 17);
            this.chGSM5.TabIndex = 6;
            this.chGSM5.Text = "Interface 6";
            this.chGSM5.UseVisualStyleBackColor = true;
            this.chGSM5.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM4
            // 
            this.chGSM4.AutoCheck = false;
            this.chGSM4.AutoSize = true;
            this.chGSM4.Enabled = false;
            this.chGSM4.ForeColor = System.Drawing.Color.White;
            this.chGSM4.Location = new System.Drawing.Point(22, 125);
            this.chGSM4.Name = "chGSM4";
            this.chGSM4.Size = new System.Drawing.Size(77, 17);
            this.chGSM4.TabIndex = 5;
            this.chGSM4.Text = "Interface 5";
            this.chGSM4.UseVisualStyleBackColor = true;
            this.chGSM4.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM3
            // 
            this.chGSM3.AutoCheck = false;
            this.chGSM3.AutoSize = true;
            this.chGSM3.Enabled = false;
            this.chGSM3.ForeColor = System.Drawing.Color.White;
            this.chGSM3.Location = new System.Drawing.Point(22, 102);
            this.chGSM3.Name = "chGSM3";
            this.chGSM3.Size = new System.Drawing.Size(77, 17);
            this.chGSM3.TabIndex = 4;
            this.chGSM3.Text = "Interface 4";
            this.chGSM3.UseVisualStyleBackColor = true;
            this.chGSM3.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM2
            // 
            this.chGSM2.AutoCheck = false;
            this.chGSM2.AutoSize = true;
            this.chGSM2.Enabled = false;
            this.chGSM2.ForeColor = System.Drawing.Color.White;
            this.chGSM2.Location = new System.Drawing.Point(22, 79);
            this.chGSM2.Name = "chGSM2";
            this.chGSM2.Size = new System.Drawing.Size(77, 17);
            this.chGSM2.TabIndex = 3;
            this.chGSM2.Text = "Interface 3";
            this.chGSM2.UseVisualStyleBackColor = true;
            this.chGSM2.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM1
            // 
            this.chGSM1.AutoCheck = false;
            this.chGSM1.AutoSize = true;
            this.chGSM1.Enabled = false;
            this.chGSM1.ForeColor = System.Drawing.Color.White;
            this.chGSM1.Location = new System.Drawing.Point(22, 56);
            this.chGSM1.Name = "chGSM1";
            this.chGSM1.Size = new System.Drawing.Size(77, 17);
            this.chGSM1.TabIndex = 2;
            this.chGSM1.Text = "Interface 2";
            this.chGSM1.UseVisualStyleBackColor = true;
            this.chGSM1.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // chGSM0
            // 
            this.chGSM0.AutoCheck = false;
            this.chGSM0.AutoSize = true;
            this.chGSM0.Enabled = false;
            this.chGSM0.ForeColor = System.Drawing.Color.White;
            this.chGSM0.Location = new System.Drawing.Point(22, 33);
            this.chGSM0.Name = "chGSM0";
            this.chGSM0.Size = new System.Drawing.Size(77, 17);
            this.chGSM0.TabIndex = 1;
            this.chGSM0.Text = "Interface 1";
            this.chGSM0.UseVisualStyleBackColor = true;
            this.chGSM0.Click += new System.EventHandler(this.ChooseChannel);
            // 
            // btEnviar
            // 
            this.btEnviar.Enabled = false;
            this.btEnviar.Location = new System.Drawing.Point(130, 46);
            this.btEnviar.Name = "btEnviar";
            this.btEnviar.Size = new System.Drawing.Size(75, 23);
            this.btEnviar.TabIndex = 23;
            this.btEnviar.Text = "Enviar";
            this.btEnviar.UseVisualStyleBackColor = true;
            this.btEnviar.Click += new System.EventHandler(this.btEnviar_Click);
            // 
            // arquivoToolStripMenuItem
            // 
            this.arquivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbrir,
            this.exportarListaToolStripMenuItem,
            this.menuSalvar,
            this.menuSalvarComo,
            this.sairToolStripMenuItem,
            this.configuraçõesToolStripMenuItem,
            this.sairToolStripMenuItem1});
            this.arquivoToolStripMenuItem.Name = "arquivoToolStripMenuItem";
            this.arquivoToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.arquivoToolStripMenuItem.Text = "Arquivo";
            // 
            // menuAbrir
            // 
            this.menuAbrir.Name = "menuAbrir";
            this.menuAbrir.Size = new System.Drawing.Size(151, 22);
            this.menuAbrir.Text = "Abrir";
            this.menuAbrir.Click += new System.EventHandler(this.menuAbrir_Click);
            // 
            // exportarListaToolStripMenuItem
            // 
            this.exportarListaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportarToolStripMenuItem,
            this.importarToolStripMenuItem});
            this.exportarListaToolStripMenuItem.Name = "exportarListaToolStripMenuItem";
            this.exportarListaToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.exportarListaToolStripMenuItem.Text = "CallBack";
            this.exportarListaToolStripMenuItem.Click += new System.EventHandler(this.exportarListaToolStripMenuItem_Click);
            // 
            // exportarToolStripMenuItem
            // 
            this.exportarToolStripMenuItem.Name = "exportarToolStripMenuItem";
            this.exportarToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.exportarToolStripMenuItem.Text = "Exportar";
            this.exportarToolStripMenuItem.Click += new System.EventHandler(this.exportarToolStripMenuItem_Click);
            // 
            // importarToolStripMenuItem
            // 
            this.importarToolStripMenuItem.Name = "importarToolStripMenuItem";
            this.importarToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.importarToolStripMenuItem.Text = "Importar";
            this.importarToolStripMenuItem.Click += new System.EventHandler(this.importarToolStripMenuItem_Click);
            // 
            // menuSalvar
            // 
            this.menuSalvar.Name = "menuSalvar";
            this.menuSalvar.Size = new System.Drawing.Size(151, 22);
            this.menuSalvar.Text = "Salvar";
            this.menuSalvar.Click += new System.EventHandler(this.menuSalvar_Click);
            // 
            // menuSalvarComo
            // 
            this.menuSalvarComo.Name = "menuSalvarComo";
            this.menuSalvarComo.Size = new System.Drawing.Size(151, 22);
            this.menuSalvarComo.Text = "Salvar como....";
            this.menuSalvarComo.Click += new System.EventHandler(this.menuSalvarComo_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(148, 6);
            // 
            // configuraçõesToolStripMenuItem
            // 
            this.configuraçõesToolStripMenuItem.Name = "configuraçõesToolStripMenuItem";
            this.configuraçõesToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.configuraçõesToolStripMenuItem.Text = "Configurações";
            this.configuraçõesToolStripMenuItem.Click += new System.EventHandler(this.configuraçõesToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem1
            // 
            this.sairToolStripMenuItem1.Name = "sairToolStripMenuItem1";
            this.sairToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.sairToolStripMenuItem1.Size = new System.Drawing.Size(151, 22);
            this.sairToolStripMenuItem1.Text = "Sair";
            this.sairToolStripMenuItem1.Click += new System.EventHandler(this.sairToolStripMenuItem1_Click);
            // 
            // dadosToolStripMenuItem
            // 
            this.dadosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.carregarToolStripMenuItem,
            this.enviarToolStripMenuItem,
            this.testAllToolStripMenuItem});
            this.dadosToolStripMenuItem.Name = "dadosToolStripMenuItem";
            this.dadosToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.dadosToolStripMenuItem.Text = "Dados";
            // 
            // carregarToolStripMenuItem
            // 
            this.carregarToolStripMenuItem.Name = "carregarToolStripMenuItem";
            this.carregarToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.carregarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.carregarToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.carregarToolStripMenuItem.Text = "Carregar";
            this.carregarToolStripMenuItem.Click += new System.EventHandler(this.carregarToolStripMenuItem_Click);
            // 
            // enviarToolStripMenuItem
            // 
            this.enviarToolStripMenuItem.Name = "enviarToolStripMenuItem";
            this.enviarToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.enviarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.enviarToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.enviarToolStripMenuItem.Text = "Enviar";
            this.enviarToolStripMenuItem.Click += new System.EventHandler(this.enviarToolStripMenuItem_Click);
            // 
            // testAllToolStripMenuItem
            // 
            this.testAllToolStripMenuItem.Name = "testAllToolStripMenuItem";
            this.testAllToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.testAllToolStripMenuItem.Text = "Test All";
            this.testAllToolStripMenuItem.Visible = false;
            this.testAllToolStripMenuItem.Click += new System.EventHandler(this.testAllToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.helpToolStripMenuItem.Text = "Ajuda";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.aboutToolStripMenuItem.Text = "Sobre...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // menuStrip2
            // 
            this.menuStrip2.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arquivoToolStripMenuItem,
            this.dadosToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip2.Location = new System.Drawing.Point(0, 0);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new System.Drawing.Size(653, 24);
            this.menuStrip2.TabIndex = 29;
            this.menuStrip2.Text = "menuStrip2";
            this.menuStrip2.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip2_ItemClicked);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.Checked = true;
            this.deviceToolStripMenuItem.CheckOnClick = true;
            this.deviceToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.deviceToolStripMenuItem.Text = "Interface";
            this.deviceToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.deviceToolStripMenuItem_DropDownItemClicked);
            this.deviceToolStripMenuItem.Click += new System.EventHandler(this.deviceToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mensagemTexto,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 624);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(653, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // mensagemTexto
            // 
            this.mensagemTexto.AutoSize = false;
            this.mensagemTexto.ForeColor = System.Drawing.Color.Red;
            this.mensagemTexto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mensagemTexto.Name = "mensagemTexto";
            this.mensagemTexto.Size = new System.Drawing.Size(350, 17);
            this.mensagemTexto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Maximum = 1000;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(150, 16);
            this.toolStripProgressBar1.Step = 1;
            this.toolStripProgressBar1.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrorel.Properties.Resources.Logomarca_Dalnetra_PB;
            this.pictureBox1.Location = new System.Drawing.Point(204, 546);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(246, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // timerConnection
            // 
            this.timerConnection.Enabled = true;
            this.timerConnection.Interval = 1500;
            this.timerConnection.Tick += new System.EventHandler(this.timerConnection_Tick);
            // 
            // cbChannelNumber
            // 
            this.cbChannelNumber.FormattingEnabled = true;
            this.cbChannelNumber.Location = new System.Drawing.Point(408, 52);
            this.cbChannelNumber.Name = "cbChannelNumber";
            this.cbChannelNumber.Size = new System.Drawing.Size(139, 21);
            this.cbChannelNumber.TabIndex = 36;
            this.cbChannelNumber.DropDown += new System.EventHandler(this.cbChannelNumber_DropDown);
            this.cbChannelNumber.SelectedIndexChanged += new System.EventHandler(this.cbChannelNumber_SelectedIndexChanged);
            this.cbChannelNumber.DropDownClosed += new System.EventHandler(this.cbChannelNumber_DropDownClosed);
            // 
            // toolTip1
            // 
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(421, 36);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(113, 13);
            this.label11.TabIndex = 37;
            this.label11.Text = "Interfaces Disponíveis";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabGSM);
            this.tabControl.Controls.Add(this.tabFXS);
            this.tabControl.Location = new System.Drawing.Point(31, 39);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(576, 501);
            this.tabControl.TabIndex = 38;
            // 
            // tabGSM
            // 
            this.tabGSM.BackColor = System.Drawing.SystemColors.Control;
            this.tabGSM.Controls.Add(this.chLoadAuto);
            this.tabGSM.Controls.Add(this.btCarregar);
            this.tabGSM.Controls.Add(this.label11);
            this.tabGSM.Controls.Add(this.btEnviar);
            this.tabGSM.Controls.Add(this.cbChannelNumber);
            this.tabGSM.Controls.Add(this.tabPage);
            this.tabGSM.Controls.Add(this.label25);
            this.tabGSM.Controls.Add(this.NivelSinal);
            this.tabGSM.Controls.Add(this.sinalGraf);
            this.tabGSM.Controls.Add(this.label28);
            this.tabGSM.Location = new System.Drawing.Point(4, 22);
            this.tabGSM.Name = "tabGSM";
            this.tabGSM.Padding = new System.Windows.Forms.Padding(3);
            this.tabGSM.Size = new System.Drawing.Size(568, 475);
            this.tabGSM.TabIndex = 0;
            this.tabGSM.Text = "GSM";
            // 
            // tabFXS
            // 
            this.tabFXS.BackColor = System.Drawing.SystemColors.Control;
            this.tabFXS.Controls.Add(this.chLoadAutoFXS);
            this.tabFXS.Controls.Add(this.btEnviarFXS);
            this.tabFXS.Controls.Add(this.btCarregarFXS);
            this.tabFXS.Controls.Add(this.label57);
            this.tabFXS.Controls.Add(this.cbFXSChannels);
            this.tabFXS.Controls.Add(this.lblErrorFXS);
            this.tabFXS.Controls.Add(this.tabCtrlFXS);
            this.tabFXS.Location = new System.Drawing.Point(4, 22);
            this.tabFXS.Name = "tabFXS";
            this.tabFXS.Padding = new System.Windows.Forms.Padding(3);
            this.tabFXS.Size = new System.Drawing.Size(568, 475);
            this.tabFXS.TabIndex = 1;
            this.tabFXS.Text = "FXS";
            // 
            // btEnviarFXS
            // 
            this.btEnviarFXS.Enabled = false;
            this.btEnviarFXS.Location = new System.Drawing.Point(113, 52);
            this.btEnviarFXS.Name = "btEnviarFXS";
            this.btEnviarFXS.Size = new System.Drawing.Size(75, 23);
            this.btEnviarFXS.TabIndex = 66;
            this.btEnviarFXS.Text = "Enviar";
            this.btEnviarFXS.UseVisualStyleBackColor = true;
            this.btEnviarFXS.Click += new System.EventHandler(this.btEnviarFXS_Click);
            // 
            // btCarregarFXS
            // 
            this.btCarregarFXS.AutoEllipsis = true;
            this.btCarregarFXS.Enabled = false;
            this.btCarregarFXS.Location = new System.Drawing.Point(17, 52);
            this.btCarregarFXS.Name = "btCarregarFXS";
            this.btCarregarFXS.Size = new System.Drawing.Size(75, 23);
            this.btCarregarFXS.TabIndex = 65;
            this.btCarregarFXS.Tag = "";
            this.btCarregarFXS.Text = "Carregar";
            this.btCarregarFXS.UseVisualStyleBackColor = true;
            this.btCarregarFXS.Click += new System.EventHandler(this.btCarregarFXS_Click);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(436, 52);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(98, 13);
            this.label57.TabIndex = 64;
            this.label57.Text = "Canais Disponíveis";
            // 
            // cbFXSChannels
            // 
            this.cbFXSChannels.FormattingEnabled = true;
            this.cbFXSChannels.Location = new System.Drawing.Point(414, 68);
            this.cbFXSChannels.Name = "cbFXSChannels";
            this.cbFXSChannels.Size = new System.Drawing.Size(139, 21);
            this.cbFXSChannels.TabIndex = 12;
            this.cbFXSChannels.SelectedIndexChanged += new System.EventHandler(this.cbFXSChannels_SelectedIndexChanged);
            // 
            // lblErrorFXS
            // 
            this.lblErrorFXS.AutoSize = true;
            this.lblErrorFXS.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorFXS.ForeColor = System.Drawing.Color.Red;
            this.lblErrorFXS.Location = new System.Drawing.Point(227, 27);
            this.lblErrorFXS.Name = "lblErrorFXS";
            this.lblErrorFXS.Size = new System.Drawing.Size(0, 16);
            this.lblErrorFXS.TabIndex = 62;
            // 
            // tabCtrlFXS
            // 
            this.tabCtrlFXS.Controls.Add(this.tabFXSConfig);
            this.tabCtrlFXS.Controls.Add(this.tabFXSStatus);
            this.tabCtrlFXS.Controls.Add(this.tabFXSFirmware);
            this.tabCtrlFXS.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabCtrlFXS.Location = new System.Drawing.Point(17, 97);
            this.tabCtrlFXS.Name = "tabCtrlFXS";
            this.tabCtrlFXS.SelectedIndex = 0;
            this.tabCtrlFXS.Size = new System.Drawing.Size(536, 358);
            this.tabCtrlFXS.TabIndex = 13;
            // 
            // tabFXSConfig
            // 
            this.tabFXSConfig.BackColor = System.Drawing.SystemColors.Control;
            this.tabFXSConfig.Controls.Add(this.cbInversaoPortabilidade);
            this.tabFXSConfig.Controls.Add(this.label10);
            this.tabFXSConfig.Controls.Add(this.chDisableFXSChannel);
            this.tabFXSConfig.Controls.Add(this.cbWaveFormFXS);
            this.tabFXSConfig.Controls.Add(this.label31);
            this.tabFXSConfig.Controls.Add(this.btResetFXS);
            this.tabFXSConfig.Controls.Add(this.mskFlashTimeFXS);
            this.tabFXSConfig.Controls.Add(this.label63);
            this.tabFXSConfig.Controls.Add(this.cbBinaTypeFXS);
            this.tabFXSConfig.Controls.Add(this.label62);
            this.tabFXSConfig.Controls.Add(this.mskDigitsDDDFXS);
            this.tabFXSConfig.Controls.Add(this.label100);
            this.tabFXSConfig.Controls.Add(this.mskDigitsLocalFXS);
            this.tabFXSConfig.Controls.Add(this.label101);
            this.tabFXSConfig.Controls.Add(this.btDefaultFXS);
            this.tabFXSConfig.Location = new System.Drawing.Point(4, 22);
            this.tabFXSConfig.Name = "tabFXSConfig";
            this.tabFXSConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabFXSConfig.Size = new System.Drawing.Size(528, 332);
            this.tabFXSConfig.TabIndex = 0;
            this.tabFXSConfig.Text = "Configuração";
            // 
            // cbInversaoPortabilidade
            // 
            this.cbInversaoPortabilidade.FormattingEnabled = true;
            this.cbInversaoPortabilidade.Items.AddRange(new object[] {
            "Desabilitado",
            "Sainte",
            "Todas"});
            this.cbInversaoPortabilidade.Location = new System.Drawing.Point(160, 206);
            this.cbInversaoPortabilidade.Name = "cbInversaoPortabilidade";
            this.cbInversaoPortabilidade.Size = new System.Drawing.Size(109, 21);
            this.cbInversaoPortabilidade.TabIndex = 44;
            this.cbInversaoPortabilidade.Text = "Desabilitado";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(27, 209);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(116, 13);
            this.label10.TabIndex = 45;
            this.label10.Text = "Inversão de Polaridade";
            // 
            // chDisableFXSChannel
            // 
            this.chDisableFXSChannel.AutoSize = true;
            this.chDisableFXSChannel.Location = new System.Drawing.Point(30, 63);
            this.chDisableFXSChannel.Name = "chDisableFXSChannel";
            this.chDisableFXSChannel.Size = new System.Drawing.Size(105, 17);
            this.chDisableFXSChannel.TabIndex = 43;
            this.chDisableFXSChannel.Text = "Desabilitar Canal";
            this.chDisableFXSChannel.UseVisualStyleBackColor = true;
            this.chDisableFXSChannel.CheckedChanged += new System.EventHandler(this.chDisableFXSChannel_CheckedChanged);
            // 
            // cbWaveFormFXS
            // 
            this.cbWaveFormFXS.FormattingEnabled = true;
            this.cbWaveFormFXS.Items.AddRange(new object[] {
            "Senoidal",
            "Quadrada"});
            this.cbWaveFormFXS.Location = new System.Drawing.Point(160, 279);
            this.cbWaveFormFXS.Name = "cbWaveFormFXS";
            this.cbWaveFormFXS.Size = new System.Drawing.Size(109, 21);
            this.cbWaveFormFXS.TabIndex = 10;
            this.cbWaveFormFXS.Text = "Senoidal";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(27, 282);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(85, 13);
            this.label31.TabIndex = 42;
            this.label31.Text = "Formato de Ring";
            // 
            // btResetFXS
            // 
            this.btResetFXS.Enabled = false;
            this.btResetFXS.Location = new System.Drawing.Point(438, 293);
            this.btResetFXS.Name = "btResetFXS";
            this.btResetFXS.Size = new System.Drawing.Size(75, 23);
            this.btResetFXS.TabIndex = 11;
            this.btResetFXS.Text = "Reset";
            this.btResetFXS.UseVisualStyleBackColor = true;
            this.btResetFXS.Click += new System.EventHandler(this.btResetFXS_Click);
            // 
            // mskFlashTimeFXS
            // 
            this.mskFlashTimeFXS.Location = new System.Drawing.Point(173, 161);
            this.mskFlashTimeFXS.Mask = "##";
            this.mskFlashTimeFXS.Name = "mskFlashTimeFXS";
            this.mskFlashTimeFXS.Size = new System.Drawing.Size(25, 20);
            this.mskFlashTimeFXS.TabIndex = 6;
            this.mskFlashTimeFXS.Text = "08";
            this.mskFlashTimeFXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mskFlashTimeFXS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Text_KeyPress);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(27, 164);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(134, 13);
            this.label63.TabIndex = 39;
            this.label63.Text = "Tempo de Flash ( x100 ms)";
            // 
            // cbBinaTypeFXS
            // 
            this.cbBinaTypeFXS.FormattingEnabled = true;
            this.cbBinaTypeFXS.Items.AddRange(new object[] {
            "DTMF",
            "FSK BellCore",
            "FSK ETSI"});
            this.cbBinaTypeFXS.Location = new System.Drawing.Point(160, 243);
            this.cbBinaTypeFXS.Name = "cbBinaTypeFXS";
            this.cbBinaTypeFXS.Size = new System.Drawing.Size(109, 21);
            this.cbBinaTypeFXS.TabIndex = 9;
            this.cbBinaTypeFXS.Text = "DTMF";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(27, 246);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(80, 13);
            this.label62.TabIndex = 37;
            this.label62.Text = "Protocolo BINA";
            // 
            // mskDigitsDDDFXS
            // 
            this.mskDigitsDDDFXS.Location = new System.Drawing.Point(173, 129);
            this.mskDigitsDDDFXS.Mask = "##";
            this.mskDigitsDDDFXS.Name = "mskDigitsDDDFXS";
            this.mskDigitsDDDFXS.Size = new System.Drawing.Size(25, 20);
            this.mskDigitsDDDFXS.TabIndex = 8;
            this.mskDigitsDDDFXS.Text = "13";
            this.mskDigitsDDDFXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mskDigitsDDDFXS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Text_KeyPress);
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(27, 132);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(119, 13);
            this.label100.TabIndex = 35;
            this.label100.Text = "Número de digitos DDD";
            // 
            // mskDigitsLocalFXS
            // 
            this.mskDigitsLocalFXS.Location = new System.Drawing.Point(173, 97);
            this.mskDigitsLocalFXS.Mask = "##";
            this.mskDigitsLocalFXS.Name = "mskDigitsLocalFXS";
            this.mskDigitsLocalFXS.Size = new System.Drawing.Size(25, 20);
            this.mskDigitsLocalFXS.TabIndex = 7;
            this.mskDigitsLocalFXS.Text = "08";
            this.mskDigitsLocalFXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mskDigitsLocalFXS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Text_KeyPress);
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(27, 100);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(117, 13);
            this.label101.TabIndex = 33;
            this.label101.Text = "Número de digitos local";
            // 
            // btDefaultFXS
            // 
            this.btDefaultFXS.AutoEllipsis = true;
            this.btDefaultFXS.Enabled = false;
            this.btDefaultFXS.Location = new System.Drawing.Point(30, 22);
            this.btDefaultFXS.Name = "btDefaultFXS";
            this.btDefaultFXS.Size = new System.Drawing.Size(75, 23);
            this.btDefaultFXS.TabIndex = 4;
            this.btDefaultFXS.Tag = "";
            this.btDefaultFXS.Text = "Default";
            this.btDefaultFXS.UseVisualStyleBackColor = true;
            this.btDefaultFXS.Click += new System.EventHandler(this.btDefaultFXS_Click);
            // 
            // tabFXSStatus
            // 
            this.tabFXSStatus.BackColor = System.Drawing.SystemColors.Control;
            this.tabFXSStatus.Controls.Add(this.chCanalFXS50);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS49);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS48);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS47);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS46);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS45);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS44);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS43);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS42);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS41);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS40);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS39);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS38);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS37);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS36);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS35);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS34);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS33);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS32);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS31);
            this.tabFXSStatus.Controls.Add(this.linkClearSelectionFXS);
            this.tabFXSStatus.Controls.Add(this.linkSelectAllFXS);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS30);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS29);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS28);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS27);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS26);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS25);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS24);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS23);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS22);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS21);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS20);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS19);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS18);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS17);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS16);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS15);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS14);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS13);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS12);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS11);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS10);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS9);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS8);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS7);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS6);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS5);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS4);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS3);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS2);
            this.tabFXSStatus.Controls.Add(this.chCanalFXS1);
            this.tabFXSStatus.Location = new System.Drawing.Point(4, 22);
            this.tabFXSStatus.Name = "tabFXSStatus";
            this.tabFXSStatus.Size = new System.Drawing.Size(528, 332);
            this.tabFXSStatus.TabIndex = 1;
            this.tabFXSStatus.Text = "Status";
            // 
            // chCanalFXS50
            // 
            this.chCanalFXS50.AutoCheck = false;
            this.chCanalFXS50.AutoSize = true;
            this.chCanalFXS50.Enabled = false;
            this.chCanalFXS50.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS50.Location = new System.Drawing.Point(425, 259);
            this.chCanalFXS50.Name = "chCanalFXS50";
            this.chCanalFXS50.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS50.TabIndex = 84;
            this.chCanalFXS50.Text = "Canal 50";
            this.chCanalFXS50.UseVisualStyleBackColor = true;
            this.chCanalFXS50.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS49
            // 
            this.chCanalFXS49.AutoCheck = false;
            this.chCanalFXS49.AutoSize = true;
            this.chCanalFXS49.Enabled = false;
            this.chCanalFXS49.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS49.Location = new System.Drawing.Point(425, 236);
            this.chCanalFXS49.Name = "chCanalFXS49";
            this.chCanalFXS49.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS49.TabIndex = 83;
            this.chCanalFXS49.Text = "Canal 49";
            this.chCanalFXS49.UseVisualStyleBackColor = true;
            this.chCanalFXS49.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS48
            // 
            this.chCanalFXS48.AutoCheck = false;
            this.chCanalFXS48.AutoSize = true;
            this.chCanalFXS48.Enabled = false;
            this.chCanalFXS48.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS48.Location = new System.Drawing.Point(425, 213);
            this.chCanalFXS48.Name = "chCanalFXS48";
            this.chCanalFXS48.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS48.TabIndex = 82;
            this.chCanalFXS48.Text = "Canal 48";
            this.chCanalFXS48.UseVisualStyleBackColor = true;
            this.chCanalFXS48.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS47
            // 
            this.chCanalFXS47.AutoCheck = false;
            this.chCanalFXS47.AutoSize = true;
            this.chCanalFXS47.Enabled = false;
            this.chCanalFXS47.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS47.Location = new System.Drawing.Point(425, 190);
            this.chCanalFXS47.Name = "chCanalFXS47";
            this.chCanalFXS47.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS47.TabIndex = 81;
            this.chCanalFXS47.Text = "Canal 47";
            this.chCanalFXS47.UseVisualStyleBackColor = true;
            this.chCanalFXS47.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS46
            // 
            this.chCanalFXS46.AutoCheck = false;
            this.chCanalFXS46.AutoSize = true;
            this.chCanalFXS46.Enabled = false;
            this.chCanalFXS46.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS46.Location = new System.Drawing.Point(425, 167);
            this.chCanalFXS46.Name = "chCanalFXS46";
            this.chCanalFXS46.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS46.TabIndex = 80;
            this.chCanalFXS46.Text = "Canal 46";
            this.chCanalFXS46.UseVisualStyleBackColor = true;
            this.chCanalFXS46.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS45
            // 
            this.chCanalFXS45.AutoCheck = false;
            this.chCanalFXS45.AutoSize = true;
            this.chCanalFXS45.Enabled = false;
            this.chCanalFXS45.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS45.Location = new System.Drawing.Point(425, 144);
            this.chCanalFXS45.Name = "chCanalFXS45";
            this.chCanalFXS45.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS45.TabIndex = 79;
            this.chCanalFXS45.Text = "Canal 45";
            this.chCanalFXS45.UseVisualStyleBackColor = true;
            this.chCanalFXS45.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS44
            // 
            this.chCanalFXS44.AutoCheck = false;
            this.chCanalFXS44.AutoSize = true;
            this.chCanalFXS44.Enabled = false;
            this.chCanalFXS44.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS44.Location = new System.Drawing.Point(425, 121);
            this.chCanalFXS44.Name = "chCanalFXS44";
            this.chCanalFXS44.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS44.TabIndex = 78;
            this.chCanalFXS44.Text = "Canal 44";
            this.chCanalFXS44.UseVisualStyleBackColor = true;
            this.chCanalFXS44.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS43
            // 
            this.chCanalFXS43.AutoCheck = false;
            this.chCanalFXS43.AutoSize = true;
            this.chCanalFXS43.Enabled = false;
            this.chCanalFXS43.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS43.Location = new System.Drawing.Point(425, 98);
            this.chCanalFXS43.Name = "chCanalFXS43";
            this.chCanalFXS43.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS43.TabIndex = 77;
            this.chCanalFXS43.Text = "Canal 43";
            this.chCanalFXS43.UseVisualStyleBackColor = true;
            this.chCanalFXS43.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS42
            // 
            this.chCanalFXS42.AutoCheck = false;
            this.chCanalFXS42.AutoSize = true;
            this.chCanalFXS42.Enabled = false;
            this.chCanalFXS42.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS42.Location = new System.Drawing.Point(425, 75);
            this.chCanalFXS42.Name = "chCanalFXS42";
            this.chCanalFXS42.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS42.TabIndex = 76;
            this.chCanalFXS42.Text = "Canal 42";
            this.chCanalFXS42.UseVisualStyleBackColor = true;
            this.chCanalFXS42.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS41
            // 
            this.chCanalFXS41.AutoCheck = false;
            this.chCanalFXS41.AutoSize = true;
            this.chCanalFXS41.Enabled = false;
            this.chCanalFXS41.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS41.Location = new System.Drawing.Point(425, 52);
            this.chCanalFXS41.Name = "chCanalFXS41";
            this.chCanalFXS41.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS41.TabIndex = 75;
            this.chCanalFXS41.Text = "Canal 41";
            this.chCanalFXS41.UseVisualStyleBackColor = true;
            this.chCanalFXS41.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS40
            // 
            this.chCanalFXS40.AutoCheck = false;
            this.chCanalFXS40.AutoSize = true;
            this.chCanalFXS40.Enabled = false;
            this.chCanalFXS40.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS40.Location = new System.Drawing.Point(325, 258);
            this.chCanalFXS40.Name = "chCanalFXS40";
            this.chCanalFXS40.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS40.TabIndex = 74;
            this.chCanalFXS40.Text = "Canal 40";
            this.chCanalFXS40.UseVisualStyleBackColor = true;
            this.chCanalFXS40.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS39
            // 
            this.chCanalFXS39.AutoCheck = false;
            this.chCanalFXS39.AutoSize = true;
            this.chCanalFXS39.Enabled = false;
            this.chCanalFXS39.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS39.Location = new System.Drawing.Point(325, 235);
            this.chCanalFXS39.Name = "chCanalFXS39";
            this.chCanalFXS39.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS39.TabIndex = 73;
            this.chCanalFXS39.Text = "Canal 39";
            this.chCanalFXS39.UseVisualStyleBackColor = true;
            this.chCanalFXS39.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS38
            // 
            this.chCanalFXS38.AutoCheck = false;
            this.chCanalFXS38.AutoSize = true;
            this.chCanalFXS38.Enabled = false;
            this.chCanalFXS38.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS38.Location = new System.Drawing.Point(325, 212);
            this.chCanalFXS38.Name = "chCanalFXS38";
            this.chCanalFXS38.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS38.TabIndex = 72;
            this.chCanalFXS38.Text = "Canal 38";
            this.chCanalFXS38.UseVisualStyleBackColor = true;
            this.chCanalFXS38.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS37
            // 
            this.chCanalFXS37.AutoCheck = false;
            this.chCanalFXS37.AutoSize = true;
            this.chCanalFXS37.Enabled = false;
            this.chCanalFXS37.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS37.Location = new System.Drawing.Point(325, 189);
            this.chCanalFXS37.Name = "chCanalFXS37";
            this.chCanalFXS37.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS37.TabIndex = 71;
            this.chCanalFXS37.Text = "Canal 37";
            this.chCanalFXS37.UseVisualStyleBackColor = true;
            this.chCanalFXS37.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS36
            // 
            this.chCanalFXS36.AutoCheck = false;
            this.chCanalFXS36.AutoSize = true;
            this.chCanalFXS36.Enabled = false;
            this.chCanalFXS36.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS36.Location = new System.Drawing.Point(325, 166);
            this.chCanalFXS36.Name = "chCanalFXS36";
            this.chCanalFXS36.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS36.TabIndex = 70;
            this.chCanalFXS36.Text = "Canal 36";
            this.chCanalFXS36.UseVisualStyleBackColor = true;
            this.chCanalFXS36.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS35
            // 
            this.chCanalFXS35.AutoCheck = false;
            this.chCanalFXS35.AutoSize = true;
            this.chCanalFXS35.Enabled = false;
            this.chCanalFXS35.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS35.Location = new System.Drawing.Point(325, 143);
            this.chCanalFXS35.Name = "chCanalFXS35";
            this.chCanalFXS35.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS35.TabIndex = 69;
            this.chCanalFXS35.Text = "Canal 35";
            this.chCanalFXS35.UseVisualStyleBackColor = true;
            this.chCanalFXS35.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS34
            // 
            this.chCanalFXS34.AutoCheck = false;
            this.chCanalFXS34.AutoSize = true;
            this.chCanalFXS34.Enabled = false;
            this.chCanalFXS34.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS34.Location = new System.Drawing.Point(325, 120);
            this.chCanalFXS34.Name = "chCanalFXS34";
            this.chCanalFXS34.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS34.TabIndex = 68;
            this.chCanalFXS34.Text = "Canal 34";
            this.chCanalFXS34.UseVisualStyleBackColor = true;
            this.chCanalFXS34.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS33
            // 
            this.chCanalFXS33.AutoCheck = false;
            this.chCanalFXS33.AutoSize = true;
            this.chCanalFXS33.Enabled = false;
            this.chCanalFXS33.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS33.Location = new System.Drawing.Point(325, 97);
            this.chCanalFXS33.Name = "chCanalFXS33";
            this.chCanalFXS33.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS33.TabIndex = 67;
            this.chCanalFXS33.Text = "Canal 33";
            this.chCanalFXS33.UseVisualStyleBackColor = true;
            this.chCanalFXS33.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS32
            // 
            this.chCanalFXS32.AutoCheck = false;
            this.chCanalFXS32.AutoSize = true;
            this.chCanalFXS32.Enabled = false;
            this.chCanalFXS32.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS32.Location = new System.Drawing.Point(325, 75);
            this.chCanalFXS32.Name = "chCanalFXS32";
            this.chCanalFXS32.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS32.TabIndex = 66;
            this.chCanalFXS32.Text = "Canal 32";
            this.chCanalFXS32.UseVisualStyleBackColor = true;
            this.chCanalFXS32.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS31
            // 
            this.chCanalFXS31.AutoCheck = false;
            this.chCanalFXS31.AutoSize = true;
            this.chCanalFXS31.Enabled = false;
            this.chCanalFXS31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chCanalFXS31.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS31.Location = new System.Drawing.Point(325, 52);
            this.chCanalFXS31.Name = "chCanalFXS31";
            this.chCanalFXS31.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS31.TabIndex = 65;
            this.chCanalFXS31.Text = "Canal 31";
            this.chCanalFXS31.UseVisualStyleBackColor = true;
            this.chCanalFXS31.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // linkClearSelectionFXS
            // 
            this.linkClearSelectionFXS.AutoSize = true;
            this.linkClearSelectionFXS.Location = new System.Drawing.Point(422, 302);
            this.linkClearSelectionFXS.Name = "linkClearSelectionFXS";
            this.linkClearSelectionFXS.Size = new System.Drawing.Size(80, 13);
            this.linkClearSelectionFXS.TabIndex = 64;
            this.linkClearSelectionFXS.TabStop = true;
            this.linkClearSelectionFXS.Text = "Limpar Seleção";
            this.linkClearSelectionFXS.Visible = false;
            this.linkClearSelectionFXS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClearSelectionFXS_LinkClicked);
            // 
            // linkSelectAllFXS
            // 
            this.linkSelectAllFXS.AutoSize = true;
            this.linkSelectAllFXS.Location = new System.Drawing.Point(322, 302);
            this.linkSelectAllFXS.Name = "linkSelectAllFXS";
            this.linkSelectAllFXS.Size = new System.Drawing.Size(90, 13);
            this.linkSelectAllFXS.TabIndex = 63;
            this.linkSelectAllFXS.TabStop = true;
            this.linkSelectAllFXS.Text = "Selecionar Todos";
            this.linkSelectAllFXS.Visible = false;
            this.linkSelectAllFXS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSelectAllFXS_LinkClicked);
            // 
            // chCanalFXS30
            // 
            this.chCanalFXS30.AutoCheck = false;
            this.chCanalFXS30.AutoSize = true;
            this.chCanalFXS30.Enabled = false;
            this.chCanalFXS30.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS30.Location = new System.Drawing.Point(225, 259);
            this.chCanalFXS30.Name = "chCanalFXS30";
            this.chCanalFXS30.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS30.TabIndex = 62;
            this.chCanalFXS30.Text = "Canal 30";
            this.chCanalFXS30.UseVisualStyleBackColor = true;
            this.chCanalFXS30.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS29
            // 
            this.chCanalFXS29.AutoCheck = false;
            this.chCanalFXS29.AutoSize = true;
            this.chCanalFXS29.Enabled = false;
            this.chCanalFXS29.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS29.Location = new System.Drawing.Point(225, 236);
            this.chCanalFXS29.Name = "chCanalFXS29";
            this.chCanalFXS29.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS29.TabIndex = 61;
            this.chCanalFXS29.Text = "Canal 29";
            this.chCanalFXS29.UseVisualStyleBackColor = true;
            this.chCanalFXS29.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS28
            // 
            this.chCanalFXS28.AutoCheck = false;
            this.chCanalFXS28.AutoSize = true;
            this.chCanalFXS28.Enabled = false;
            this.chCanalFXS28.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS28.Location = new System.Drawing.Point(225, 213);
            this.chCanalFXS28.Name = "chCanalFXS28";
            this.chCanalFXS28.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS28.TabIndex = 60;
            this.chCanalFXS28.Text = "Canal 28";
            this.chCanalFXS28.UseVisualStyleBackColor = true;
            this.chCanalFXS28.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS27
            // 
            this.chCanalFXS27.AutoCheck = false;
            this.chCanalFXS27.AutoSize = true;
            this.chCanalFXS27.Enabled = false;
            this.chCanalFXS27.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS27.Location = new System.Drawing.Point(225, 190);
            this.chCanalFXS27.Name = "chCanalFXS27";
            this.chCanalFXS27.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS27.TabIndex = 59;
            this.chCanalFXS27.Text = "Canal 27";
            this.chCanalFXS27.UseVisualStyleBackColor = true;
            this.chCanalFXS27.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS26
            // 
            this.chCanalFXS26.AutoCheck = false;
            this.chCanalFXS26.AutoSize = true;
            this.chCanalFXS26.Enabled = false;
            this.chCanalFXS26.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS26.Location = new System.Drawing.Point(225, 167);
            this.chCanalFXS26.Name = "chCanalFXS26";
            this.chCanalFXS26.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS26.TabIndex = 58;
            this.chCanalFXS26.Text = "Canal 26";
            this.chCanalFXS26.UseVisualStyleBackColor = true;
            this.chCanalFXS26.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS25
            // 
            this.chCanalFXS25.AutoCheck = false;
            this.chCanalFXS25.AutoSize = true;
            this.chCanalFXS25.Enabled = false;
            this.chCanalFXS25.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS25.Location = new System.Drawing.Point(225, 144);
            this.chCanalFXS25.Name = "chCanalFXS25";
            this.chCanalFXS25.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS25.TabIndex = 57;
            this.chCanalFXS25.Text = "Canal 25";
            this.chCanalFXS25.UseVisualStyleBackColor = true;
            this.chCanalFXS25.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS24
            // 
            this.chCanalFXS24.AutoCheck = false;
            this.chCanalFXS24.AutoSize = true;
            this.chCanalFXS24.Enabled = false;
            this.chCanalFXS24.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS24.Location = new System.Drawing.Point(225, 121);
            this.chCanalFXS24.Name = "chCanalFXS24";
            this.chCanalFXS24.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS24.TabIndex = 56;
            this.chCanalFXS24.Text = "Canal 24";
            this.chCanalFXS24.UseVisualStyleBackColor = true;
            this.chCanalFXS24.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS23
            // 
            this.chCanalFXS23.AutoCheck = false;
            this.chCanalFXS23.AutoSize = true;
            this.chCanalFXS23.Enabled = false;
            this.chCanalFXS23.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS23.Location = new System.Drawing.Point(225, 98);
            this.chCanalFXS23.Name = "chCanalFXS23";
            this.chCanalFXS23.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS23.TabIndex = 55;
            this.chCanalFXS23.Text = "Canal 23";
            this.chCanalFXS23.UseVisualStyleBackColor = true;
            this.chCanalFXS23.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS22
            // 
            this.chCanalFXS22.AutoCheck = false;
            this.chCanalFXS22.AutoSize = true;
            this.chCanalFXS22.Enabled = false;
            this.chCanalFXS22.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS22.Location = new System.Drawing.Point(225, 75);
            this.chCanalFXS22.Name = "chCanalFXS22";
            this.chCanalFXS22.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS22.TabIndex = 54;
            this.chCanalFXS22.Text = "Canal 22";
            this.chCanalFXS22.UseVisualStyleBackColor = true;
            this.chCanalFXS22.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS21
            // 
            this.chCanalFXS21.AutoCheck = false;
            this.chCanalFXS21.AutoSize = true;
            this.chCanalFXS21.Enabled = false;
            this.chCanalFXS21.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS21.Location = new System.Drawing.Point(225, 52);
            this.chCanalFXS21.Name = "chCanalFXS21";
            this.chCanalFXS21.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS21.TabIndex = 53;
            this.chCanalFXS21.Text = "Canal 21";
            this.chCanalFXS21.UseVisualStyleBackColor = true;
            this.chCanalFXS21.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS20
            // 
            this.chCanalFXS20.AutoCheck = false;
            this.chCanalFXS20.AutoSize = true;
            this.chCanalFXS20.Enabled = false;
            this.chCanalFXS20.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS20.Location = new System.Drawing.Point(125, 259);
            this.chCanalFXS20.Name = "chCanalFXS20";
            this.chCanalFXS20.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS20.TabIndex = 52;
            this.chCanalFXS20.Text = "Canal 20";
            this.chCanalFXS20.UseVisualStyleBackColor = true;
            this.chCanalFXS20.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS19
            // 
            this.chCanalFXS19.AutoCheck = false;
            this.chCanalFXS19.AutoSize = true;
            this.chCanalFXS19.Enabled = false;
            this.chCanalFXS19.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS19.Location = new System.Drawing.Point(125, 236);
            this.chCanalFXS19.Name = "chCanalFXS19";
            this.chCanalFXS19.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS19.TabIndex = 51;
            this.chCanalFXS19.Text = "Canal 19";
            this.chCanalFXS19.UseVisualStyleBackColor = true;
            this.chCanalFXS19.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS18
            // 
            this.chCanalFXS18.AutoCheck = false;
            this.chCanalFXS18.AutoSize = true;
            this.chCanalFXS18.Enabled = false;
            this.chCanalFXS18.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS18.Location = new System.Drawing.Point(125, 212);
            this.chCanalFXS18.Name = "chCanalFXS18";
            this.chCanalFXS18.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS18.TabIndex = 50;
            this.chCanalFXS18.Text = "Canal 18";
            this.chCanalFXS18.UseVisualStyleBackColor = true;
            this.chCanalFXS18.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS17
            // 
            this.chCanalFXS17.AutoCheck = false;
            this.chCanalFXS17.AutoSize = true;
            this.chCanalFXS17.Enabled = false;
            this.chCanalFXS17.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS17.Location = new System.Drawing.Point(125, 189);
            this.chCanalFXS17.Name = "chCanalFXS17";
            this.chCanalFXS17.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS17.TabIndex = 49;
            this.chCanalFXS17.Text = "Canal 17";
            this.chCanalFXS17.UseVisualStyleBackColor = true;
            this.chCanalFXS17.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS16
            // 
            this.chCanalFXS16.AutoCheck = false;
            this.chCanalFXS16.AutoSize = true;
            this.chCanalFXS16.Enabled = false;
            this.chCanalFXS16.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS16.Location = new System.Drawing.Point(125, 166);
            this.chCanalFXS16.Name = "chCanalFXS16";
            this.chCanalFXS16.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS16.TabIndex = 48;
            this.chCanalFXS16.Text = "Canal 16";
            this.chCanalFXS16.UseVisualStyleBackColor = true;
            this.chCanalFXS16.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS15
            // 
            this.chCanalFXS15.AutoCheck = false;
            this.chCanalFXS15.AutoSize = true;
            this.chCanalFXS15.Enabled = false;
            this.chCanalFXS15.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS15.Location = new System.Drawing.Point(125, 143);
            this.chCanalFXS15.Name = "chCanalFXS15";
            this.chCanalFXS15.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS15.TabIndex = 47;
            this.chCanalFXS15.Text = "Canal 15";
            this.chCanalFXS15.UseVisualStyleBackColor = true;
            this.chCanalFXS15.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS14
            // 
            this.chCanalFXS14.AutoCheck = false;
            this.chCanalFXS14.AutoSize = true;
            this.chCanalFXS14.Enabled = false;
            this.chCanalFXS14.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS14.Location = new System.Drawing.Point(125, 120);
            this.chCanalFXS14.Name = "chCanalFXS14";
            this.chCanalFXS14.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS14.TabIndex = 46;
            this.chCanalFXS14.Text = "Canal 14";
            this.chCanalFXS14.UseVisualStyleBackColor = true;
            this.chCanalFXS14.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS13
            // 
            this.chCanalFXS13.AutoCheck = false;
            this.chCanalFXS13.AutoSize = true;
            this.chCanalFXS13.Enabled = false;
            this.chCanalFXS13.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS13.Location = new System.Drawing.Point(125, 97);
            this.chCanalFXS13.Name = "chCanalFXS13";
            this.chCanalFXS13.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS13.TabIndex = 45;
            this.chCanalFXS13.Text = "Canal 13";
            this.chCanalFXS13.UseVisualStyleBackColor = true;
            this.chCanalFXS13.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS12
            // 
            this.chCanalFXS12.AutoCheck = false;
            this.chCanalFXS12.AutoSize = true;
            this.chCanalFXS12.Enabled = false;
            this.chCanalFXS12.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS12.Location = new System.Drawing.Point(125, 75);
            this.chCanalFXS12.Name = "chCanalFXS12";
            this.chCanalFXS12.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS12.TabIndex = 44;
            this.chCanalFXS12.Text = "Canal 12";
            this.chCanalFXS12.UseVisualStyleBackColor = true;
            this.chCanalFXS12.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS11
            // 
            this.chCanalFXS11.AutoCheck = false;
            this.chCanalFXS11.AutoSize = true;
            this.chCanalFXS11.Enabled = false;
            this.chCanalFXS11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chCanalFXS11.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS11.Location = new System.Drawing.Point(125, 52);
            this.chCanalFXS11.Name = "chCanalFXS11";
            this.chCanalFXS11.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS11.TabIndex = 43;
            this.chCanalFXS11.Text = "Canal 11";
            this.chCanalFXS11.UseVisualStyleBackColor = true;
            this.chCanalFXS11.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS10
            // 
            this.chCanalFXS10.AutoCheck = false;
            this.chCanalFXS10.AutoSize = true;
            this.chCanalFXS10.Enabled = false;
            this.chCanalFXS10.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS10.Location = new System.Drawing.Point(31, 259);
            this.chCanalFXS10.Name = "chCanalFXS10";
            this.chCanalFXS10.Size = new System.Drawing.Size(68, 17);
            this.chCanalFXS10.TabIndex = 42;
            this.chCanalFXS10.Text = "Canal 10";
            this.chCanalFXS10.UseVisualStyleBackColor = true;
            this.chCanalFXS10.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS9
            // 
            this.chCanalFXS9.AutoCheck = false;
            this.chCanalFXS9.AutoSize = true;
            this.chCanalFXS9.Enabled = false;
            this.chCanalFXS9.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS9.Location = new System.Drawing.Point(31, 236);
            this.chCanalFXS9.Name = "chCanalFXS9";
            this.chCanalFXS9.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS9.TabIndex = 41;
            this.chCanalFXS9.Text = "Canal 9";
            this.chCanalFXS9.UseVisualStyleBackColor = true;
            this.chCanalFXS9.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS8
            // 
            this.chCanalFXS8.AutoCheck = false;
            this.chCanalFXS8.AutoSize = true;
            this.chCanalFXS8.Enabled = false;
            this.chCanalFXS8.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS8.Location = new System.Drawing.Point(31, 213);
            this.chCanalFXS8.Name = "chCanalFXS8";
            this.chCanalFXS8.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS8.TabIndex = 40;
            this.chCanalFXS8.Text = "Canal 8";
            this.chCanalFXS8.UseVisualStyleBackColor = true;
            this.chCanalFXS8.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS7
            // 
            this.chCanalFXS7.AutoCheck = false;
            this.chCanalFXS7.AutoSize = true;
            this.chCanalFXS7.Enabled = false;
            this.chCanalFXS7.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS7.Location = new System.Drawing.Point(31, 190);
            this.chCanalFXS7.Name = "chCanalFXS7";
            this.chCanalFXS7.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS7.TabIndex = 39;
            this.chCanalFXS7.Text = "Canal 7";
            this.chCanalFXS7.UseVisualStyleBackColor = true;
            this.chCanalFXS7.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS6
            // 
            this.chCanalFXS6.AutoCheck = false;
            this.chCanalFXS6.AutoSize = true;
            this.chCanalFXS6.Enabled = false;
            this.chCanalFXS6.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS6.Location = new System.Drawing.Point(31, 167);
            this.chCanalFXS6.Name = "chCanalFXS6";
            this.chCanalFXS6.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS6.TabIndex = 38;
            this.chCanalFXS6.Text = "Canal 6";
            this.chCanalFXS6.UseVisualStyleBackColor = true;
            this.chCanalFXS6.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS5
            // 
            this.chCanalFXS5.AutoCheck = false;
            this.chCanalFXS5.AutoSize = true;
            this.chCanalFXS5.Enabled = false;
            this.chCanalFXS5.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS5.Location = new System.Drawing.Point(31, 144);
            this.chCanalFXS5.Name = "chCanalFXS5";
            this.chCanalFXS5.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS5.TabIndex = 37;
            this.chCanalFXS5.Text = "Canal 5";
            this.chCanalFXS5.UseVisualStyleBackColor = true;
            this.chCanalFXS5.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS4
            // 
            this.chCanalFXS4.AutoCheck = false;
            this.chCanalFXS4.AutoSize = true;
            this.chCanalFXS4.Enabled = false;
            this.chCanalFXS4.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS4.Location = new System.Drawing.Point(31, 121);
            this.chCanalFXS4.Name = "chCanalFXS4";
            this.chCanalFXS4.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS4.TabIndex = 36;
            this.chCanalFXS4.Text = "Canal 4";
            this.chCanalFXS4.UseVisualStyleBackColor = true;
            this.chCanalFXS4.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS3
            // 
            this.chCanalFXS3.AutoCheck = false;
            this.chCanalFXS3.AutoSize = true;
            this.chCanalFXS3.Enabled = false;
            this.chCanalFXS3.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS3.Location = new System.Drawing.Point(31, 98);
            this.chCanalFXS3.Name = "chCanalFXS3";
            this.chCanalFXS3.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS3.TabIndex = 35;
            this.chCanalFXS3.Text = "Canal 3";
            this.chCanalFXS3.UseVisualStyleBackColor = true;
            this.chCanalFXS3.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS2
            // 
            this.chCanalFXS2.AutoCheck = false;
            this.chCanalFXS2.AutoSize = true;
            this.chCanalFXS2.Enabled = false;
            this.chCanalFXS2.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS2.Location = new System.Drawing.Point(31, 75);
            this.chCanalFXS2.Name = "chCanalFXS2";
            this.chCanalFXS2.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS2.TabIndex = 34;
            this.chCanalFXS2.Text = "Canal 2";
            this.chCanalFXS2.UseVisualStyleBackColor = true;
            this.chCanalFXS2.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // chCanalFXS1
            // 
            this.chCanalFXS1.AutoCheck = false;
            this.chCanalFXS1.AutoSize = true;
            this.chCanalFXS1.Enabled = false;
            this.chCanalFXS1.ForeColor = System.Drawing.Color.White;
            this.chCanalFXS1.Location = new System.Drawing.Point(31, 52);
            this.chCanalFXS1.Name = "chCanalFXS1";
            this.chCanalFXS1.Size = new System.Drawing.Size(62, 17);
            this.chCanalFXS1.TabIndex = 33;
            this.chCanalFXS1.Text = "Canal 1";
            this.chCanalFXS1.UseVisualStyleBackColor = true;
            this.chCanalFXS1.Click += new System.EventHandler(this.ChooseFXSChannel);
            // 
            // tabFXSFirmware
            // 
            this.tabFXSFirmware.Controls.Add(this.lblFirmwareFXS);
            this.tabFXSFirmware.Controls.Add(this.label32);
            this.tabFXSFirmware.Controls.Add(this.cbSlotsFXS);
            this.tabFXSFirmware.Controls.Add(this.btBootLoaderFXS);
            this.tabFXSFirmware.Controls.Add(this.txtFileFirmwareFXS);
            this.tabFXSFirmware.Controls.Add(this.txtEquipFirmwareFXS);
            this.tabFXSFirmware.Controls.Add(this.label29);
            this.tabFXSFirmware.Controls.Add(this.label30);
            this.tabFXSFirmware.Controls.Add(this.btEnviarFirmwareFXS);
            this.tabFXSFirmware.Controls.Add(this.btFirmwareArquivoFXS);
            this.tabFXSFirmware.Location = new System.Drawing.Point(4, 22);
            this.tabFXSFirmware.Name = "tabFXSFirmware";
            this.tabFXSFirmware.Size = new System.Drawing.Size(528, 332);
            this.tabFXSFirmware.TabIndex = 2;
            this.tabFXSFirmware.Text = "Firmware";
            // 
            // lblFirmwareFXS
            // 
            this.lblFirmwareFXS.AutoSize = true;
            this.lblFirmwareFXS.ForeColor = System.Drawing.Color.Red;
            this.lblFirmwareFXS.Location = new System.Drawing.Point(86, 260);
            this.lblFirmwareFXS.Name = "lblFirmwareFXS";
            this.lblFirmwareFXS.Size = new System.Drawing.Size(0, 13);
            this.lblFirmwareFXS.TabIndex = 67;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(424, 20);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(39, 13);
            this.label32.TabIndex = 66;
            this.label32.Text = "Canais";
            // 
            // cbSlotsFXS
            // 
            this.cbSlotsFXS.FormattingEnabled = true;
            this.cbSlotsFXS.Location = new System.Drawing.Point(374, 36);
            this.cbSlotsFXS.Name = "cbSlotsFXS";
            this.cbSlotsFXS.Size = new System.Drawing.Size(139, 21);
            this.cbSlotsFXS.TabIndex = 65;
            this.cbSlotsFXS.SelectedIndexChanged += new System.EventHandler(this.cbSlotsFXS_SelectedIndexChanged);
            // 
            // btBootLoaderFXS
            // 
            this.btBootLoaderFXS.Enabled = false;
            this.btBootLoaderFXS.Location = new System.Drawing.Point(232, 97);
            this.btBootLoaderFXS.Name = "btBootLoaderFXS";
            this.btBootLoaderFXS.Size = new System.Drawing.Size(75, 23);
            this.btBootLoaderFXS.TabIndex = 20;
            this.btBootLoaderFXS.Text = "Bootloader";
            this.btBootLoaderFXS.UseVisualStyleBackColor = true;
            this.btBootLoaderFXS.Click += new System.EventHandler(this.btBootLoaderFXS_Click);
            // 
            // txtFileFirmwareFXS
            // 
            this.txtFileFirmwareFXS.Enabled = false;
            this.txtFileFirmwareFXS.Location = new System.Drawing.Point(273, 181);
            this.txtFileFirmwareFXS.Name = "txtFileFirmwareFXS";
            this.txtFileFirmwareFXS.Size = new System.Drawing.Size(100, 20);
            this.txtFileFirmwareFXS.TabIndex = 19;
            // 
            // txtEquipFirmwareFXS
            // 
            this.txtEquipFirmwareFXS.Enabled = false;
            this.txtEquipFirmwareFXS.Location = new System.Drawing.Point(272, 150);
            this.txtEquipFirmwareFXS.Name = "txtEquipFirmwareFXS";
            this.txtEquipFirmwareFXS.Size = new System.Drawing.Size(100, 20);
            this.txtEquipFirmwareFXS.TabIndex = 18;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(147, 184);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(94, 13);
            this.label29.TabIndex = 17;
            this.label29.Text = "Arquivo carregado";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(147, 150);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(119, 13);
            this.label30.TabIndex = 16;
            this.label30.Text = "Versão no equipamento";
            // 
            // btEnviarFirmwareFXS
            // 
            this.btEnviarFirmwareFXS.Enabled = false;
            this.btEnviarFirmwareFXS.Location = new System.Drawing.Point(335, 97);
            this.btEnviarFirmwareFXS.Name = "btEnviarFirmwareFXS";
            this.btEnviarFirmwareFXS.Size = new System.Drawing.Size(75, 23);
            this.btEnviarFirmwareFXS.TabIndex = 15;
            this.btEnviarFirmwareFXS.Text = "Enviar";
            this.btEnviarFirmwareFXS.UseVisualStyleBackColor = true;
            this.btEnviarFirmwareFXS.Click += new System.EventHandler(this.btEnviarFirmwareFXS_Click);
            // 
            // btFirmwareArquivoFXS
            // 
            this.btFirmwareArquivoFXS.Location = new System.Drawing.Point(129, 97);
            this.btFirmwareArquivoFXS.Name = "btFirmwareArquivoFXS";
            this.btFirmwareArquivoFXS.Size = new System.Drawing.Size(75, 23);
            this.btFirmwareArquivoFXS.TabIndex = 14;
            this.btFirmwareArquivoFXS.Text = "Arquivo";
            this.btFirmwareArquivoFXS.UseVisualStyleBackColor = true;
            this.btFirmwareArquivoFXS.Click += new System.EventHandler(this.btFirmwareArquivoFXS_Click);
            // 
            // chLoadAuto
            // 
            this.chLoadAuto.AutoSize = true;
            this.chLoadAuto.Checked = true;
            this.chLoadAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chLoadAuto.Location = new System.Drawing.Point(408, 13);
            this.chLoadAuto.Name = "chLoadAuto";
            this.chLoadAuto.Size = new System.Drawing.Size(151, 17);
            this.chLoadAuto.TabIndex = 38;
            this.chLoadAuto.Text = "Carregar Automaticamente";
            this.chLoadAuto.UseVisualStyleBackColor = true;
            // 
            // chLoadAutoFXS
            // 
            this.chLoadAutoFXS.AutoSize = true;
            this.chLoadAutoFXS.Checked = true;
            this.chLoadAutoFXS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chLoadAutoFXS.Location = new System.Drawing.Point(411, 26);
            this.chLoadAutoFXS.Name = "chLoadAutoFXS";
            this.chLoadAutoFXS.Size = new System.Drawing.Size(151, 17);
            this.chLoadAutoFXS.TabIndex = 67;
            this.chLoadAutoFXS.Text = "Carregar Automaticamente";
            this.chLoadAutoFXS.UseVisualStyleBackColor = true;
            // 
            // frmInterface
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 646);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmInterface";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuração Slots";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInterface_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInterface_FormClosed);
            this.Load += new System.EventHandler(this.frmInterface_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmInterface_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmInterface_DragEnter);
            this.tabPage.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackRx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTx)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDgroup)).EndInit();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.panelMinutesSIM2.ResumeLayout(false);
            this.panelMinutesSIM2.PerformLayout();
            this.panelMinutesSIM1.ResumeLayout(false);
            this.panelMinutesSIM1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabGSM.ResumeLayout(false);
            this.tabGSM.PerformLayout();
            this.tabFXS.ResumeLayout(false);
            this.tabFXS.PerformLayout();
            this.tabCtrlFXS.ResumeLayout(false);
            this.tabFXSConfig.ResumeLayout(false);
            this.tabFXSConfig.PerformLayout();
            this.tabFXSStatus.ResumeLayout(false);
            this.tabFXSStatus.PerformLayout();
            this.tabFXSFirmware.ResumeLayout(false);
            this.tabFXSFirmware.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
