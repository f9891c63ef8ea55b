using System.Drawing;
using System.Windows.Forms;

namespace Lanrorel
{
  public partial class frmE1
  {
    private TextBox txtVersionControler;
    private TextBox txtVersionPhonic;
    private ListBox listLog;
    private RichTextBox rchFirmInfoGeralPlacaPC;

    /// <summary>
    /// Plain layout: one table (caption, field) or flow panel per tab.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.menuAbrir = new ToolStripMenuItem("Abrir");
      this.menuSalvar = new ToolStripMenuItem("Salvar");
      this.menuSalvarComo = new ToolStripMenuItem("Salvar como");
      this.sairToolStripMenuItem = new ToolStripSeparator();
      this.sairToolStripMenuItem1 = new ToolStripMenuItem("Sair");
      this.arquivoToolStripMenuItem = new ToolStripMenuItem("Arquivo", null, menuAbrir, menuSalvar, menuSalvarComo, sairToolStripMenuItem, sairToolStripMenuItem1);
      this.carregarToolStripMenuItem = new ToolStripMenuItem("Carregar");
      this.enviarToolStripMenuItem = new ToolStripMenuItem("Enviar");
      this.exportarDiagnósticoToolStripMenuItem = new ToolStripMenuItem("Exportar diagnóstico");
      this.dadosToolStripMenuItem = new ToolStripMenuItem("Dados", null, carregarToolStripMenuItem, enviarToolStripMenuItem, exportarDiagnósticoToolStripMenuItem);
      this.deviceToolStripMenuItem = new ToolStripMenuItem("Dispositivo");
      this.aboutToolStripMenuItem = new ToolStripMenuItem("Sobre");
      this.helpToolStripMenuItem = new ToolStripMenuItem("Ajuda", null, aboutToolStripMenuItem);
      this.menuStrip2 = new MenuStrip();
      this.menuStrip2.Items.AddRange(new ToolStripItem[] { arquivoToolStripMenuItem, dadosToolStripMenuItem, deviceToolStripMenuItem, helpToolStripMenuItem });
      this.mensagemTexto = new ToolStripStatusLabel();
      this.toolStripProgressBar1 = new ToolStripProgressBar { Maximum = 1000, Visible = false };
      this.statusStrip1 = new StatusStrip();
      this.statusStrip1.Items.AddRange(new ToolStripItem[] { mensagemTexto, toolStripProgressBar1 });
      this.timerToGetRequisits = new Timer(this.components) { Interval = 500 };
      this.timerToSetRequisits = new Timer(this.components) { Interval = 500 };
      this.timerConnection = new Timer(this.components) { Interval = 2000 };
      this.timerStatusE1 = new Timer(this.components) { Interval = 2000 };
      this.toolTip1 = new ToolTip(this.components);

      // Configuração
      this.label5 = new Label { Text = "DDD", AutoSize = true };
      this.txtDDD = new TextBox { MaxLength = 2 };
      this.label6 = new Label { Text = "Número externo (PABX)", AutoSize = true };
      this.txtExterno = new TextBox { MaxLength = 8 };
      this.label7 = new Label { Text = "Ramal padrão", AutoSize = true };
      this.txtRamalPadrao = new TextBox { MaxLength = 8 };
      this.label9 = new Label { Text = "Nível TX E1", AutoSize = true };
      this.trLevelTXE1 = new TrackBar { Maximum = 7 };
      this.label8 = new Label { Text = "Saída", AutoSize = true };
      this.txtLevelE1 = new TextBox { ReadOnly = true, Text = "-3dBm" };
      this.label11 = new Label { Text = "Ganho RX", AutoSize = true };
      this.trLevelGainRX = new TrackBar { Maximum = 7 };
      this.label12 = new Label { Text = "Ganho", AutoSize = true };
      this.txtGainRX = new TextBox { ReadOnly = true, Text = "0.0dB" };
      this.chHabilitaCRC = new CheckBox { Text = "CRC-4", AutoSize = true };
      this.chEnableClockReference = new CheckBox { Text = "Clock da central (slave)", AutoSize = true };
      this.chDisableDDR = new CheckBox { Text = "Desabilitar DDR inteligente", AutoSize = true };
      this.chDisableSmartSearch = new CheckBox { Text = "Desabilitar roteamento", AutoSize = true };
      this.cbDisableCallListening = new CheckBox { Text = "Localização 2", AutoSize = true };
      this.cbSignatureType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
      this.cbSignatureType.Items.AddRange(new object[] { "B-1", "B-2", "B-3", "B-4", "B-5", "B-6", "B-7", "B-8" });
      this.cbSignatureType.SelectedIndex = 0;
      this.label10 = new Label { Text = "DDDs com 9 dígitos", AutoSize = true };
      this.txtOP = new TextBox { MaxLength = 2 };
      this.btAdd = new Button { Text = "Adicionar" };
      this.btRemove = new Button { Text = "Remover" };
      this.btClear = new Button { Text = "Limpar" };
      this.btIncludeInterval = new Button { Text = "Incluir intervalo", AutoSize = true };
      this.btExludeInterval = new Button { Text = "Excluir intervalo", AutoSize = true };
      this.lstArea9Dig = new ListBox { Height = 120 };
      this.tabConfig = new TabPage("Configuração");
      this.tabConfig.Controls.Add(Table(label5, txtDDD, label6, txtExterno, label7, txtRamalPadrao, label9, trLevelTXE1, label8, txtLevelE1,
        label11, trLevelGainRX, label12, txtGainRX, chHabilitaCRC, chEnableClockReference, chDisableDDR, chDisableSmartSearch,
        cbDisableCallListening, cbSignatureType, label10, txtOP, btAdd, btRemove, btClear, btIncludeInterval, btExludeInterval, lstArea9Dig));

      // Ramais e dígitos
      this.label2 = new Label { Text = "Dígitos locais", AutoSize = true };
      this.txtNumLocais = new TextBox();
      this.label3 = new Label { Text = "Dígitos DDD", AutoSize = true };
      this.txtNumDDD = new TextBox();
      this.label4 = new Label { Text = "Ramal base", AutoSize = true };
      this.txtBaseRamal = new TextBox { MaxLength = 8 };
      this.radioCentral = new RadioButton { Text = "Central", Checked = true, AutoSize = true };
      this.radioPABX = new RadioButton { Text = "PABX", AutoSize = true };
      this.chID = new CheckBox { Text = "Identificação", AutoSize = true };
      this.chVarRamal = new CheckBox { Text = "Ramal variável", AutoSize = true };
      this.tabObsolete = new TabPage("Ramais");
      this.tabObsolete.Controls.Add(Table(label2, txtNumLocais, label3, txtNumDDD, label4, txtBaseRamal, radioCentral, radioPABX, chID, chVarRamal));

      // Status
      this.lblGSM01 = new Label { Text = "GSM01", AutoSize = true };
      this.lblGSM02 = new Label { Text = "GSM02", AutoSize = true };
      this.lblGSM03 = new Label { Text = "GSM03", AutoSize = true };
      this.lblGSM04 = new Label { Text = "GSM04", AutoSize = true };
      this.lblGSM05 = new Label { Text = "GSM05", AutoSize = true };
      this.lblGSM06 = new Label { Text = "GSM06", AutoSize = true };
      this.lblGSM07 = new Label { Text = "GSM07", AutoSize = true };
      this.lblGSM08 = new Label { Text = "GSM08", AutoSize = true };
      this.lblGSM09 = new Label { Text = "GSM09", AutoSize = true };
      this.lblGSM10 = new Label { Text = "GSM10", AutoSize = true };
      this.lblGSM11 = new Label { Text = "GSM11", AutoSize = true };
      this.lblGSM12 = new Label { Text = "GSM12", AutoSize = true };
      this.lblGSM13 = new Label { Text = "GSM13", AutoSize = true };
      this.lblGSM14 = new Label { Text = "GSM14", AutoSize = true };
      this.lblGSM15 = new Label { Text = "GSM15", AutoSize = true };
      this.lblGSM16 = new Label { Text = "GSM16", AutoSize = true };
      this.lblGSM17 = new Label { Text = "GSM17", AutoSize = true };
      this.lblGSM18 = new Label { Text = "GSM18", AutoSize = true };
      this.lblGSM19 = new Label { Text = "GSM19", AutoSize = true };
      this.lblGSM20 = new Label { Text = "GSM20", AutoSize = true };
      this.lblGSM21 = new Label { Text = "GSM21", AutoSize = true };
      this.lblGSM22 = new Label { Text = "GSM22", AutoSize = true };
      this.lblGSM23 = new Label { Text = "GSM23", AutoSize = true };
      this.lblGSM24 = new Label { Text = "GSM24", AutoSize = true };
      this.lblGSM25 = new Label { Text = "GSM25", AutoSize = true };
      this.lblGSM26 = new Label { Text = "GSM26", AutoSize = true };
      this.lblGSM27 = new Label { Text = "GSM27", AutoSize = true };
      this.lblGSM28 = new Label { Text = "GSM28", AutoSize = true };
      this.lblGSM29 = new Label { Text = "GSM29", AutoSize = true };
      this.lblGSM30 = new Label { Text = "GSM30", AutoSize = true };
      this.lblChannelE101 = new Label { Text = "E1 01", AutoSize = true, Enabled = false };
      this.lblChannelE102 = new Label { Text = "E1 02", AutoSize = true, Enabled = false };
      this.lblChannelE103 = new Label { Text = "E1 03", AutoSize = true, Enabled = false };
      this.lblChannelE104 = new Label { Text = "E1 04", AutoSize = true, Enabled = false };
      this.lblChannelE105 = new Label { Text = "E1 05", AutoSize = true, Enabled = false };
      this.lblChannelE106 = new Label { Text = "E1 06", AutoSize = true, Enabled = false };
      this.lblChannelE107 = new Label { Text = "E1 07", AutoSize = true, Enabled = false };
      this.lblChannelE108 = new Label { Text = "E1 08", AutoSize = true, Enabled = false };
      this.lblChannelE109 = new Label { Text = "E1 09", AutoSize = true, Enabled = false };
      this.lblChannelE110 = new Label { Text = "E1 10", AutoSize = true, Enabled = false };
      this.lblChannelE111 = new Label { Text = "E1 11", AutoSize = true, Enabled = false };
      this.lblChannelE112 = new Label { Text = "E1 12", AutoSize = true, Enabled = false };
      this.lblChannelE113 = new Label { Text = "E1 13", AutoSize = true, Enabled = false };
      this.lblChannelE114 = new Label { Text = "E1 14", AutoSize = true, Enabled = false };
      this.lblChannelE115 = new Label { Text = "E1 15", AutoSize = true, Enabled = false };
      this.lblChannelE116 = new Label { Text = "E1 16", AutoSize = true, Enabled = false };
      this.lblChannelE117 = new Label { Text = "E1 17", AutoSize = true, Enabled = false };
      this.lblChannelE118 = new Label { Text = "E1 18", AutoSize = true, Enabled = false };
      this.lblChannelE119 = new Label { Text = "E1 19", AutoSize = true, Enabled = false };
      this.lblChannelE120 = new Label { Text = "E1 20", AutoSize = true, Enabled = false };
      this.lblChannelE121 = new Label { Text = "E1 21", AutoSize = true, Enabled = false };
      this.lblChannelE122 = new Label { Text = "E1 22", AutoSize = true, Enabled = false };
      this.lblChannelE123 = new Label { Text = "E1 23", AutoSize = true, Enabled = false };
      this.lblChannelE124 = new Label { Text = "E1 24", AutoSize = true, Enabled = false };
      this.lblChannelE125 = new Label { Text = "E1 25", AutoSize = true, Enabled = false };
      this.lblChannelE126 = new Label { Text = "E1 26", AutoSize = true, Enabled = false };
      this.lblChannelE127 = new Label { Text = "E1 27", AutoSize = true, Enabled = false };
      this.lblChannelE128 = new Label { Text = "E1 28", AutoSize = true, Enabled = false };
      this.lblChannelE129 = new Label { Text = "E1 29", AutoSize = true, Enabled = false };
      this.lblChannelE130 = new Label { Text = "E1 30", AutoSize = true, Enabled = false };
      this.lblFXSChannel1 = new Label { Text = "FXS1", AutoSize = true, Enabled = false };
      this.lblFXSChannel2 = new Label { Text = "FXS2", AutoSize = true, Enabled = false };
      this.lblFXSChannel3 = new Label { Text = "FXS3", AutoSize = true, Enabled = false };
      this.lblFXSChannel4 = new Label { Text = "FXS4", AutoSize = true, Enabled = false };
      this.lblFXSChannel5 = new Label { Text = "FXS5", AutoSize = true, Enabled = false };
      this.lblFXSChannel6 = new Label { Text = "FXS6", AutoSize = true, Enabled = false };
      this.lblFXSChannel7 = new Label { Text = "FXS7", AutoSize = true, Enabled = false };
      this.lblFXSChannel8 = new Label { Text = "FXS8", AutoSize = true, Enabled = false };
      this.lblFXSChannel9 = new Label { Text = "FXS9", AutoSize = true, Enabled = false };
      this.lblFXSChannel10 = new Label { Text = "FXS10", AutoSize = true, Enabled = false };
      this.lblFXSChannel11 = new Label { Text = "FXS11", AutoSize = true, Enabled = false };
      this.lblFXSChannel12 = new Label { Text = "FXS12", AutoSize = true, Enabled = false };
      this.lblFXSChannel13 = new Label { Text = "FXS13", AutoSize = true, Enabled = false };
      this.lblFXSChannel14 = new Label { Text = "FXS14", AutoSize = true, Enabled = false };
      this.lblFXSChannel15 = new Label { Text = "FXS15", AutoSize = true, Enabled = false };
      this.lblFXSChannel16 = new Label { Text = "FXS16", AutoSize = true, Enabled = false };
      this.lblFXSChannel17 = new Label { Text = "FXS17", AutoSize = true, Enabled = false };
      this.lblFXSChannel18 = new Label { Text = "FXS18", AutoSize = true, Enabled = false };
      this.lblFXSChannel19 = new Label { Text = "FXS19", AutoSize = true, Enabled = false };
      this.lblFXSChannel20 = new Label { Text = "FXS20", AutoSize = true, Enabled = false };
      this.lblFXSChannel21 = new Label { Text = "FXS21", AutoSize = true, Enabled = false };
      this.lblFXSChannel22 = new Label { Text = "FXS22", AutoSize = true, Enabled = false };
      this.lblFXSChannel23 = new Label { Text = "FXS23", AutoSize = true, Enabled = false };
      this.lblFXSChannel24 = new Label { Text = "FXS24", AutoSize = true, Enabled = false };
      this.lblFXSChannel25 = new Label { Text = "FXS25", AutoSize = true, Enabled = false };
      this.lblFXSChannel26 = new Label { Text = "FXS26", AutoSize = true, Enabled = false };
      this.lblFXSChannel27 = new Label { Text = "FXS27", AutoSize = true, Enabled = false };
      this.lblFXSChannel28 = new Label { Text = "FXS28", AutoSize = true, Enabled = false };
      this.lblFXSChannel29 = new Label { Text = "FXS29", AutoSize = true, Enabled = false };
      this.lblFXSChannel30 = new Label { Text = "FXS30", AutoSize = true, Enabled = false };
      this.lblFXSChannel31 = new Label { Text = "FXS31", AutoSize = true, Enabled = false };
      this.lblFXSChannel32 = new Label { Text = "FXS32", AutoSize = true, Enabled = false };
      this.lblFXSChannel33 = new Label { Text = "FXS33", AutoSize = true, Enabled = false };
      this.lblFXSChannel34 = new Label { Text = "FXS34", AutoSize = true, Enabled = false };
      this.lblFXSChannel35 = new Label { Text = "FXS35", AutoSize = true, Enabled = false };
      this.lblFXSChannel36 = new Label { Text = "FXS36", AutoSize = true, Enabled = false };
      this.lblFXSChannel37 = new Label { Text = "FXS37", AutoSize = true, Enabled = false };
      this.lblFXSChannel38 = new Label { Text = "FXS38", AutoSize = true, Enabled = false };
      this.lblFXSChannel39 = new Label { Text = "FXS39", AutoSize = true, Enabled = false };
      this.lblFXSChannel40 = new Label { Text = "FXS40", AutoSize = true, Enabled = false };
      this.lblFXSChannel41 = new Label { Text = "FXS41", AutoSize = true, Enabled = false };
      this.lblFXSChannel42 = new Label { Text = "FXS42", AutoSize = true, Enabled = false };
      this.lblFXSChannel43 = new Label { Text = "FXS43", AutoSize = true, Enabled = false };
      this.lblFXSChannel44 = new Label { Text = "FXS44", AutoSize = true, Enabled = false };
      this.lblFXSChannel45 = new Label { Text = "FXS45", AutoSize = true, Enabled = false };
      this.lblFXSChannel46 = new Label { Text = "FXS46", AutoSize = true, Enabled = false };
      this.lblFXSChannel47 = new Label { Text = "FXS47", AutoSize = true, Enabled = false };
      this.lblFXSChannel48 = new Label { Text = "FXS48", AutoSize = true, Enabled = false };
      this.lblFXSChannel49 = new Label { Text = "FXS49", AutoSize = true, Enabled = false };
      this.lblFXSChannel50 = new Label { Text = "FXS50", AutoSize = true, Enabled = false };
      this.gbCanaisE1 = new GroupBox { Text = "Canais E1", Size = new Size(620, 130) };
      this.gbCanaisE1.Controls.Add(Flow(
        lblChannelE101, lblChannelE102, lblChannelE103, lblChannelE104, lblChannelE105, lblChannelE106, lblChannelE107, lblChannelE108,
        lblChannelE109, lblChannelE110, lblChannelE111, lblChannelE112, lblChannelE113, lblChannelE114, lblChannelE115, lblChannelE116,
        lblChannelE117, lblChannelE118, lblChannelE119, lblChannelE120, lblChannelE121, lblChannelE122, lblChannelE123, lblChannelE124,
        lblChannelE125, lblChannelE126, lblChannelE127, lblChannelE128, lblChannelE129, lblChannelE130));
      this.gbCanaisFXS = new GroupBox { Text = "Canais FXS", Size = new Size(620, 190), Visible = false };
      this.gbCanaisFXS.Controls.Add(Flow(
        lblFXSChannel1, lblFXSChannel2, lblFXSChannel3, lblFXSChannel4, lblFXSChannel5, lblFXSChannel6, lblFXSChannel7, lblFXSChannel8,
        lblFXSChannel9, lblFXSChannel10, lblFXSChannel11, lblFXSChannel12, lblFXSChannel13, lblFXSChannel14, lblFXSChannel15,
        lblFXSChannel16, lblFXSChannel17, lblFXSChannel18, lblFXSChannel19, lblFXSChannel20, lblFXSChannel21, lblFXSChannel22,
        lblFXSChannel23, lblFXSChannel24, lblFXSChannel25, lblFXSChannel26, lblFXSChannel27, lblFXSChannel28, lblFXSChannel29,
        lblFXSChannel30, lblFXSChannel31, lblFXSChannel32, lblFXSChannel33, lblFXSChannel34, lblFXSChannel35, lblFXSChannel36,
        lblFXSChannel37, lblFXSChannel38, lblFXSChannel39, lblFXSChannel40, lblFXSChannel41, lblFXSChannel42, lblFXSChannel43,
        lblFXSChannel44, lblFXSChannel45, lblFXSChannel46, lblFXSChannel47, lblFXSChannel48, lblFXSChannel49, lblFXSChannel50));
      this.tabStatusGSM = new TabPage("Status");
      this.tabStatusGSM.Controls.Add(Flow(
        lblGSM01, lblGSM02, lblGSM03, lblGSM04, lblGSM05, lblGSM06, lblGSM07, lblGSM08, lblGSM09, lblGSM10, lblGSM11, lblGSM12, lblGSM13,
        lblGSM14, lblGSM15, lblGSM16, lblGSM17, lblGSM18, lblGSM19, lblGSM20, lblGSM21, lblGSM22, lblGSM23, lblGSM24, lblGSM25, lblGSM26,
        lblGSM27, lblGSM28, lblGSM29, lblGSM30,
        gbCanaisE1, gbCanaisFXS));

      // Diagnóstico
      this.txtDiag = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
      this.chDiag = new CheckBox { Text = "Diagnóstico", AutoSize = true };
      this.button4 = new Button { Text = "Limpar" };
      this.tabDignostico = new TabPage("Diagnóstico");
      this.tabDignostico.Controls.Add(txtDiag);
      this.tabDignostico.Controls.Add(Flow(chDiag, button4));
      this.tabDignostico.Controls[1].Dock = DockStyle.Top;
      this.tabDignostico.Controls[1].Height = 35;

      // Firmware
      this.label16 = new Label { Text = "Arquivo", AutoSize = true };
      this.txtArquivo = new TextBox { ReadOnly = true, Width = 200 };
      this.btArquivo = new Button { Text = "Abrir" };
      this.btBootLoader = new Button { Text = "BootLoader", Enabled = false, AutoSize = true };
      this.btEnviarFirmware = new Button { Text = "Gravar", Enabled = false };
      this.btReset = new Button { Text = "Reset" };
      this.label17 = new Label { Text = "Versão controladora", AutoSize = true };
      this.txtVersionControler = new TextBox { ReadOnly = true, Width = 200 };
      this.label1 = new Label { Text = "Versão fônica", AutoSize = true };
      this.txtVersionPhonic = new TextBox { ReadOnly = true, Width = 200 };
      this.lblFPGAVersion = new Label { Text = "Versão", AutoSize = true };
      this.txtVersao = new TextBox { ReadOnly = true, Width = 200 };
      this.listLog = new ListBox { Size = new Size(200, 100) };
      this.rchFirmInfoGeralPlacaPC = new RichTextBox { Size = new Size(300, 100), ReadOnly = true };
      this.tabFirmware = new TabPage("Firmware");
      this.tabFirmware.Controls.Add(Table(label16, txtArquivo, btArquivo, btBootLoader, btEnviarFirmware, btReset, label17, txtVersionControler,
        label1, txtVersionPhonic, lblFPGAVersion, txtVersao, listLog, rchFirmInfoGeralPlacaPC));

      // FPGA
      this.label15 = new Label { Text = "Endereço de leitura (hex)", AutoSize = true };
      this.txtReadAddressFPGA = new TextBox();
      this.label18 = new Label { Text = "Quantidade", AutoSize = true };
      this.txtQtdReadFPGA = new TextBox();
      this.btReadFPGA = new Button { Text = "Ler" };
      this.rdFPGAHexaFormat = new RadioButton { Text = "Hexa", Checked = true, AutoSize = true };
      this.label19 = new Label { Text = "Endereço de escrita (hex)", AutoSize = true };
      this.txtAddressSendFPGA = new TextBox();
      this.label20 = new Label { Text = "Dados", AutoSize = true };
      this.txtDataToWriteFPGA = new TextBox { Width = 300 };
      this.btSendFPGA = new Button { Text = "Gravar" };
      this.rdFPGADecimalFormat = new RadioButton { Text = "Decimal", AutoSize = true };
      this.label21 = new Label { Text = "Lidos", AutoSize = true };
      this.txtDataReadedFromFPGA = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Size = new Size(400, 120) };
      this.tabFPGA = new TabPage("FPGA");
      this.tabFPGA.Controls.Add(Table(label15, txtReadAddressFPGA, label18, txtQtdReadFPGA, btReadFPGA, rdFPGAHexaFormat, label19, txtAddressSendFPGA,
        label20, txtDataToWriteFPGA, btSendFPGA, rdFPGADecimalFormat, label21, txtDataReadedFromFPGA));

      // Debug
      this.label13 = new Label { Text = "Enviado", AutoSize = true };
      this.button1 = new Button { Text = "Limpar" };
      this.txtEnviado = new TextBox { Multiline = true, Size = new Size(400, 120) };
      this.label14 = new Label { Text = "Recebido", AutoSize = true };
      this.button2 = new Button { Text = "Limpar" };
      this.txtRecebido = new TextBox { Multiline = true, Size = new Size(400, 120) };
      this.tabDebugE1 = new TabPage("Debug");
      this.tabDebugE1.Controls.Add(Table(label13, button1, txtEnviado, new Label(), label14, button2, txtRecebido));

      this.tabControl = new TabControl { Dock = DockStyle.Fill };
      this.tabControl.TabPages.AddRange(new TabPage[] { tabConfig, tabObsolete, tabStatusGSM, tabDignostico, tabFirmware, tabFPGA, tabDebugE1 });
      this.btCarregar = new Button { Text = "Carregar" };
      this.btEnviar = new Button { Text = "Enviar", Enabled = false };
      this.chLoadAuto = new CheckBox { Text = "Carregar ao escolher o dispositivo", AutoSize = true };
      this.pictureBox1 = new PictureBox { Size = new Size(120, 30), SizeMode = PictureBoxSizeMode.Zoom };
      var bottom = Flow(btCarregar, btEnviar, chLoadAuto, pictureBox1);
      bottom.Dock = DockStyle.Bottom;
      bottom.Height = 40;

      this.Controls.Add(tabControl);
      this.Controls.Add(bottom);
      this.Controls.Add(statusStrip1);
      this.Controls.Add(menuStrip2);
      this.MainMenuStrip = menuStrip2;
      this.ClientSize = new Size(680, 560);
      this.Text = "MC-E1";

      this.menuAbrir.Click += new System.EventHandler(this.menuAbrir_Click);
      this.menuSalvar.Click += new System.EventHandler(this.menuSalvar_Click);
      this.menuSalvarComo.Click += new System.EventHandler(this.menuSalvarComo_Click);
      this.sairToolStripMenuItem1.Click += new System.EventHandler(this.sairToolStripMenuItem1_Click);
      this.carregarToolStripMenuItem.Click += new System.EventHandler(this.carregarToolStripMenuItem_Click);
      this.enviarToolStripMenuItem.Click += new System.EventHandler(this.enviarToolStripMenuItem_Click);
      this.exportarDiagnósticoToolStripMenuItem.Click += new System.EventHandler(this.exportarDiagnósticoToolStripMenuItem_Click);
      this.deviceToolStripMenuItem.Click += new System.EventHandler(this.deviceToolStripMenuItem_Click);
      this.deviceToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.deviceToolStripMenuItem_DropDownItemClicked);
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      this.menuStrip2.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip2_ItemClicked);
      this.timerToGetRequisits.Tick += new System.EventHandler(this.timerToGetRequisits_Tick);
      this.timerToSetRequisits.Tick += new System.EventHandler(this.timerToSetRequisits_Tick);
      this.timerConnection.Tick += new System.EventHandler(this.timerConnection_Tick);
      this.timerStatusE1.Tick += new System.EventHandler(this.timerStatusE1_Tick);
      this.toolTip1.Popup += new PopupEventHandler(this.toolTip1_Popup);
      this.txtDDD.KeyPress += new KeyPressEventHandler(this.txtDDD_KeyPress);
      this.txtDDD.TextChanged += new System.EventHandler(this.txtDDD_TextChanged);
      this.txtExterno.KeyPress += new KeyPressEventHandler(this.txtExterno_KeyPress);
      this.txtExterno.TextChanged += new System.EventHandler(this.txtExterno_TextChanged);
      this.txtRamalPadrao.KeyPress += new KeyPressEventHandler(this.txtRamalPadrao_KeyPress);
      this.txtRamalPadrao.TextChanged += new System.EventHandler(this.txtRamalPadrao_TextChanged);
      this.txtBaseRamal.TextChanged += new System.EventHandler(this.txtBaseRamal_TextChanged);
      this.txtNumLocais.TextChanged += new System.EventHandler(this.txtNumLocais_TextChanged);
      this.txtNumDDD.TextChanged += new System.EventHandler(this.txtNumDDD_TextChanged);
      this.txtOP.KeyPress += new KeyPressEventHandler(this.txtOP_KeyPress);
      this.trLevelTXE1.Scroll += new System.EventHandler(this.trLevelTXE1_Scroll);
      this.trLevelGainRX.Scroll += new System.EventHandler(this.trLevelGainRX_Scroll);
      this.chHabilitaCRC.CheckedChanged += new System.EventHandler(this.chHabilitaCRC_CheckedChanged);
      this.chDiag.CheckedChanged += new System.EventHandler(this.chDiag_CheckedChanged);
      this.cbSignatureType.SelectedIndexChanged += new System.EventHandler(this.cbSignatureType_SelectedIndexChanged);
      this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
      this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
      this.btClear.Click += new System.EventHandler(this.btClear_Click);
      this.btIncludeInterval.Click += new System.EventHandler(this.btIncludeInterval_Click);
      this.btExludeInterval.Click += new System.EventHandler(this.btExludeInterval_Click);
      this.btCarregar.Click += new System.EventHandler(this.btCarregar_Click);
      this.btEnviar.Click += new System.EventHandler(this.btEnviar_Click);
      this.button4.Click += new System.EventHandler(this.button4_Click);
      this.btArquivo.Click += new System.EventHandler(this.btArquivo_Click);
      this.btBootLoader.Click += new System.EventHandler(this.btBootLoader_Click);
      this.btEnviarFirmware.Click += new System.EventHandler(this.btEnviarFirmware_Click);
      this.btReset.Click += new System.EventHandler(this.btReset_Click);
      this.btReadFPGA.Click += new System.EventHandler(this.btReadFPGA_Click);
      this.btSendFPGA.Click += new System.EventHandler(this.btSendFPGA_Click);
      this.button1.Click += new System.EventHandler(this.button1_Click_1);
      this.button2.Click += new System.EventHandler(this.button2_Click_1);
      this.Load += new System.EventHandler(this.frmE1_Load);
      this.FormClosing += new FormClosingEventHandler(this.frmE1_FormClosing);
      this.FormClosed += new FormClosedEventHandler(this.frmE1_FormClosed);
    }

    private static FlowLayoutPanel Flow(params Control[] controls)
    {
      var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
      panel.Controls.AddRange(controls);
      return panel;
    }

    private static TableLayoutPanel Table(params Control[] controls)
    {
      var table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
      table.Controls.AddRange(controls);
      return table;
    }
  }
}
