/*
 * Windows Forms window that picks a device from a menu, adapts its tabs to the device type, and
 * sends commands and firmware to it through a WCF channel. Work that must not block the UI, such
 * as the bootloader and firmware steps, runs on thread-pool tasks and reports back through four
 * Set helpers that marshal onto the UI thread. Those helpers share the loops counter and the
 * IsShutingDown flag, so closing the form silences them before the cancellation token and channel
 * factory are torn down. Firmware work follows a fixed order: choosing a valid file enables the
 * bootloader button, and a successful bootloader step enables the firmware send button.
 */
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Driver.Interfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lanrorel.ExternalTools;
using Lanrorel.Utils;
using Lanrorel.ContractsWCF;
using System.ServiceModel;

using Lanrorel.Driver;

namespace Lanrorel
{
  public partial class frmE1 : Form
  {
    /// <summary>
    /// Set to true first thing in FormClosing; every Set helper checks it before touching a
    /// control, so background tasks stop marshalling updates onto a form that is closing.
    /// </summary>
    private bool IsShutingDown = false;


    /// <summary>
    /// Writes the status-bar text from any thread; the default empty string clears it. Off the UI
    /// thread it re-invokes itself on the UI thread, where the else branch does the actual write.
    /// </summary>
    private void SetMessage(string text = "")
    {
      // The loops counter is shared with SetAdvance, SetEnabled and SetControlText and counts
      // Invoke hops since a UI-thread call last reset it to 0. Once it passes 5 the update is
      // dropped and the counter restarts; e.g. six off-thread calls that each incremented it with
      // no UI-side reset in between leave it at 6, so the seventh returns at once without showing
      // its text.
      if(loops > 5 || IsShutingDown)
      {
        loops = 0;
        return;
      }

      if(statusStrip1.InvokeRequired) // CONTROLE DE OVERFLOW DE MENSAGEM
      {
        this.loops++;
        // Invoke is synchronous: the calling task waits here until the UI thread has run
        // SetMessage again. The guard above is checked again on that pass, so an update that
        // arrives after shutdown has begun is still dropped.
        SetMessageCallBack d = new SetMessageCallBack(SetMessage); this.Invoke(d, new object[] { text }); // FORÇANDO O MAIN A ATUALIZAR A FORM, DEIXANDO DE SER UNHANDLED THREAD
      }
      else
      {
        loops = 0;
        mensagemTexto.Text = text;
      }
    }

    /// <summary>
    /// Moves and shows or hides the status-bar progress bar from any thread, with the same guard
    /// and marshalling as SetMessage. The visible flag is applied together with the value, so one
    /// call can set both.
    /// </summary>
    private void SetAdvance(int value, bool visible = true)
    {

      if(loops > 5 || IsShutingDown)
      {
        loops = 0;
        return;
      }

      if(statusStrip1.InvokeRequired)
      {
        loops++;
        SetAdvanceCallBack d = new SetAdvanceCallBack(SetAdvance);
        this.Invoke(d, new object[] { value, visible });
      }
      else
      {
        loops = 0;
        // Reduces the value modulo 1000 before it reaches the progress bar; e.g. 1250 becomes 250
        // and 999 stays 999. A negative value stays negative, since C# remainder keeps the sign of
        // the dividend.
        value = value % 1000;
        toolStripProgressBar1.Value = value;
        toolStripProgressBar1.Visible = visible;

      }
    }

    /// <summary>
    /// Zeroes the progress bar and hides it in a single marshalled call.
    /// </summary>
    private void ResetAdvance()
    {
      SetAdvance(0, false);
    }

    /// <summary>
    /// Enables or disables any control from any thread. InvokeRequired is asked of the control, but
    /// the Invoke goes through the form; both belong to the UI thread that created them.
    /// </summary>
    private void SetEnabled(Control control, bool enable = true)
    {
      if(loops > 5 || IsShutingDown)
      {
        loops = 0;
        return;
      }
      if(control.InvokeRequired)
      {
        loops++;
        SetEnabledCallback d = new SetEnabledCallback(SetEnabled);
        this.Invoke(d, new object[] { control, enable });
      }
      else
      {
        loops = 0;
        control.Enabled = enable;
      }
    }

    /// <summary>
    /// Sets a control's text from any thread, with the same shutdown and loops guard as the other
    /// Set helpers.
    /// </summary>
    private void SetControlText(Control control, string text)
    {
      if (loops > 5 || IsShutingDown)
      {
        loops = 0;
        return;
      }

      if(control.InvokeRequired)
      {
        loops++;
        SetControlTextCallback d = new SetControlTextCallback(SetControlText);
        this.Invoke(d, new object[] { control, text });
      }
      else
      {
        loops = 0;
        control.Text = text;
      }
    }

    /// <summary>
    /// Currently selected device; the device-menu handler replaces it with the entry whose name or
    /// IP was clicked.
    /// </summary>
    Device dev = new Device();

    /// <summary>
    /// The array sizes match the status labels declared below: 30 GSM labels, 30 E1 channel labels
    /// and 50 FXS channel labels.
    /// </summary>
    string[] stateGSM = new string[30];
    string[] stateE1 = new string[30];
    string[] stateFXS = new string[50];
    private Request last = Request.None;
    public const byte BOOT_MODE_BOOTLOADER = 0;
    public const byte BOOT_MODE_APLICATIVO = 1;
    /// <summary>
    /// Holds 2048 row slots, each null until assigned; the companion indexer is a 2048-by-2 table
    /// that starts at all zeros.
    /// </summary>
    byte[][] dataFirmware = new byte[2048][];
    UInt32[,] indexerFirmware = new UInt32[2048, 2];

    private readonly List<byte[]> lDataFirmware = new List<byte[]>();
    private readonly List<uint> lIndexerFirmware = new List<uint>();

    private readonly FileTools _fileTools = new FileTools();
    /// <summary>
    /// Matches any single character outside the ASCII digits 0 to 9.
    /// </summary>
    private readonly Regex regex = new Regex(@"[^0-9]");

    /// <summary>
    /// Eight output levels 6 dB apart, so index 0 gives -3dBm and index 7 gives -45dBm.
    /// trLevelTXE1_Scroll builds an identical local table and indexes it with the track bar value.
    /// </summary>
    private readonly string[] levelSignal = new string[] { "-3dBm",
                                            "-9dBm",
                                            "-15dBm",
                                            "-21dBm",
                                            "-27dBm",
                                            "-33dBm",
                                            "-39dBm",
                                            "-45dBm" };

    /// <summary>
    /// Maps the digit characters '1' to '9' to even offsets 0 to 16, i.e. (digit - 1) * 2; e.g. '5'
    /// maps to 8. A character outside '1' to '9' is not a key.
    /// </summary>
    public Dictionary<char, ushort> bytePos = new Dictionary<char, ushort>
    {
      { '1', 0 }, { '2', 2 }, { '3', 4 }, { '4', 6 }, { '5', 8 }, { '6', 10 }, { '7', 12 }, { '8', 14 }, { '9', 16 }
    };

    /// <summary>
    /// Maps '1' to '9' to 0 to 8, i.e. digit - 1; e.g. '5' maps to 4, while bytePos gives 8 for the
    /// same digit.
    /// </summary>
    public Dictionary<char,ushort> bitPos = new Dictionary<char, ushort>
    {
      { '1', 0 }, { '2', 1 }, { '3', 2 }, { '4', 3 }, { '5', 4 }, { '6', 5 }, { '7', 6 }, { '8', 7 }, { '9', 8 }
    };

    private readonly List<MCRequestCommands> _commandReturnGet = new List<MCRequestCommands>();
    private List<MCRequestCommands> _waitingForResponse = new List<MCRequestCommands>();

    private readonly List<MCRequestCommands> _commandReturnSet = new List<MCRequestCommands>();
    private List<MCRequestCommands> _commandRequestGet = new List<MCRequestCommands>();
    private List<MCRequestCommands> _commandRequestSet = new List<MCRequestCommands>();
    /// <summary>
    /// Created once with the form and cancelled in FormClosing, but only when ServiceConnected is
    /// true.
    /// </summary>
    private CancellationTokenSource _ctTask = new CancellationTokenSource();

    List<Device> devices = new List<Device>();

    /// <summary>
    /// The four timestamps start at DateTime.MinValue, the value of a default DateTime.
    /// </summary>
    private DateTime _dtWaitRequestGet = new DateTime();
    private DateTime _dtResendRequestGet = new DateTime();
    private DateTime _dtWaitRequestSet = new DateTime();
    private DateTime _dtResendRequestSet = new DateTime();

    /// <summary>
    /// Initial connection target; choosing an entry in the device menu overwrites both the IP and
    /// the port.
    /// </summary>
    private string _ipToConnect = "10.1.1.162";
    private int _portToConnect = 10000;

    public bool libera = false;
    private byte[] receivedBytes;
    public bool isBoot = false;
    private string name = ""; // IGNORAR O PARAMETRO - USO LEGADO

    private string _ipToService = "localhost";
    private int _portToService = 5003;
    private string arquivoAtual;
    private Driver.Interfaces.IAudioProvider _provider;

    /// <summary>
    /// Gates the reset, bootloader and firmware buttons and the cleanup in FormClosing; while
    /// false, those handlers return without doing anything.
    /// </summary>
    private bool ServiceConnected = false;
    /// <summary>
    /// Shared re-entry counter for the four Set helpers; see SetMessage.
    /// </summary>
    private int loops;

    public frmE1()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Shutdown order matters. The flag is raised first so that Set helpers called from running
    /// tasks return instead of invoking onto the closing form. Then, if the service is connected,
    /// the token is cancelled and the channel factory is closed.
    /// </summary>
    private void frmE1_FormClosing(object sender, FormClosingEventArgs e)
    {
      IsShutingDown = true;
      if(ServiceConnected)
      {
        _ctTask.Cancel();
        // This pause runs on the UI thread, so the window stays unresponsive for about 500 ms
        // after cancellation is requested and before the channel factory is closed. Together with
        // the 100 ms sleep below, closing takes about 600 ms when connected.
        Thread.Sleep(500);

        channelFactory.Close();
        Thread.Sleep(100);
      }
    }
    private void frmE1_FormClosed(object sender, FormClosedEventArgs e)
    {

    }

    /// <summary>
    /// Opened elsewhere; here it is only closed, in FormClosing, and only when ServiceConnected is
    /// true.
    /// </summary>
    private ChannelFactory<IServiceWCF> channelFactory;
    private IServiceWCF serviceWcf;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.MenuStrip menuStrip2;
    private System.Windows.Forms.ToolStripMenuItem arquivoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menuAbrir;
    private System.Windows.Forms.ToolStripMenuItem menuSalvar;
    private System.Windows.Forms.ToolStripMenuItem menuSalvarComo;
    private System.Windows.Forms.ToolStripSeparator sairToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem dadosToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem carregarToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem enviarToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.Button btCarregar;
    private System.Windows.Forms.Button btEnviar;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel mensagemTexto;
    private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
    private System.Windows.Forms.Timer timerToGetRequisits;
    private System.Windows.Forms.Timer timerToSetRequisits;
    private System.Windows.Forms.Timer timerConnection;
    private System.Windows.Forms.ToolStripMenuItem exportarDiagnósticoToolStripMenuItem;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TabPage tabFirmware;
    private System.Windows.Forms.Label lblFPGAVersion;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btBootLoader;
    private System.Windows.Forms.TextBox txtArquivo;
    private System.Windows.Forms.TextBox txtVersao;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Button btEnviarFirmware;
    private System.Windows.Forms.Button btArquivo;
    private System.Windows.Forms.TabPage tabDignostico;
    private System.Windows.Forms.Button button4;
    private System.Windows.Forms.CheckBox chDiag;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.TextBox txtDiag;
    private System.Windows.Forms.TabPage tabConfig;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox txtLevelE1;
    private System.Windows.Forms.TrackBar trLevelTXE1;
    private System.Windows.Forms.CheckBox chHabilitaCRC;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox txtDDD;
    private System.Windows.Forms.TextBox txtRamalPadrao;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox txtExterno;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TextBox txtOP;
    private System.Windows.Forms.Button btAdd;
    private System.Windows.Forms.Button btRemove;
    private System.Windows.Forms.Button btClear;
    private System.Windows.Forms.ListBox lstArea9Dig;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Button btExludeInterval;
    private System.Windows.Forms.Button btIncludeInterval;
    private System.Windows.Forms.CheckBox chEnableClockReference;
    private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
    private System.Windows.Forms.CheckBox chDisableDDR;
    private System.Windows.Forms.TabPage tabStatusGSM;
    private System.Windows.Forms.Label lblGSM30;
    private System.Windows.Forms.Label lblGSM29;
    private System.Windows.Forms.Label lblGSM28;
    private System.Windows.Forms.Label lblGSM27;
    private System.Windows.Forms.Label lblGSM26;
    private System.Windows.Forms.Label lblGSM25;
    private System.Windows.Forms.Label lblGSM24;
    private System.Windows.Forms.Label lblGSM23;
    private System.Windows.Forms.Label lblGSM22;
    private System.Windows.Forms.Label lblGSM21;
    private System.Windows.Forms.Label lblGSM20;
    private System.Windows.Forms.Label lblGSM19;
    private System.Windows.Forms.Label lblGSM18;
    private System.Windows.Forms.Label lblGSM17;
    private System.Windows.Forms.Label lblGSM16;
    private System.Windows.Forms.Label lblGSM15;
    private System.Windows.Forms.Label lblGSM14;
    private System.Windows.Forms.Label lblGSM13;
    private System.Windows.Forms.Label lblGSM12;
    private System.Windows.Forms.Label lblGSM11;
    private System.Windows.Forms.Label lblGSM10;
    private System.Windows.Forms.Label lblGSM09;
    private System.Windows.Forms.Label lblGSM08;
    private System.Windows.Forms.Label lblGSM07;
    private System.Windows.Forms.Label lblGSM06;
    private System.Windows.Forms.Label lblGSM05;
    private System.Windows.Forms.Label lblGSM04;
    private System.Windows.Forms.Label lblGSM03;
    private System.Windows.Forms.Label lblGSM02;
    private System.Windows.Forms.Label lblGSM01;
    private System.Windows.Forms.Timer timerStatusE1;
    private System.Windows.Forms.GroupBox gbCanaisE1;
    private System.Windows.Forms.Label lblChannelE130;
    private System.Windows.Forms.Label lblChannelE129;
    private System.Windows.Forms.Label lblChannelE128;
    private System.Windows.Forms.Label lblChannelE127;
    private System.Windows.Forms.Label lblChannelE126;
    private System.Windows.Forms.Label lblChannelE125;
    private System.Windows.Forms.Label lblChannelE124;
    private System.Windows.Forms.Label lblChannelE123;
    private System.Windows.Forms.Label lblChannelE122;
    private System.Windows.Forms.Label lblChannelE121;
    private System.Windows.Forms.Label lblChannelE120;
    private System.Windows.Forms.Label lblChannelE119;
    private System.Windows.Forms.Label lblChannelE118;
    private System.Windows.Forms.Label lblChannelE117;
    private System.Windows.Forms.Label lblChannelE116;
    private System.Windows.Forms.Label lblChannelE115;
    private System.Windows.Forms.Label lblChannelE114;
    private System.Windows.Forms.Label lblChannelE113;
    private System.Windows.Forms.Label lblChannelE112;
    private System.Windows.Forms.Label lblChannelE111;
    private System.Windows.Forms.Label lblChannelE110;
    private System.Windows.Forms.Label lblChannelE109;
    private System.Windows.Forms.Label lblChannelE108;
    private System.Windows.Forms.Label lblChannelE107;
    private System.Windows.Forms.Label lblChannelE106;
    private System.Windows.Forms.Label lblChannelE105;
    private System.Windows.Forms.Label lblChannelE104;
    private System.Windows.Forms.Label lblChannelE103;
    private System.Windows.Forms.Label lblChannelE102;
    private System.Windows.Forms.Label lblChannelE101;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox txtGainRX;
    private System.Windows.Forms.TrackBar trLevelGainRX;
    private System.Windows.Forms.CheckBox chDisableSmartSearch;
    private System.Windows.Forms.Button btReset;
    private System.Windows.Forms.TabPage tabDebugE1;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox txtEnviado;
    private System.Windows.Forms.TextBox txtRecebido;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.TabPage tabObsolete;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.TextBox txtNumDDD;
    private System.Windows.Forms.TextBox txtNumLocais;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.RadioButton radioCentral;
    private System.Windows.Forms.RadioButton radioPABX;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox txtBaseRamal;
    private System.Windows.Forms.CheckBox chID;
    private System.Windows.Forms.CheckBox chVarRamal;
    private System.Windows.Forms.Label label12;
    public System.Windows.Forms.ComboBox cbSignatureType;
    private System.Windows.Forms.GroupBox gbCanaisFXS;
    private System.Windows.Forms.Label lblFXSChannel50;
    private System.Windows.Forms.Label lblFXSChannel49;
    private System.Windows.Forms.Label lblFXSChannel48;
    private System.Windows.Forms.Label lblFXSChannel47;
    private System.Windows.Forms.Label lblFXSChannel46;
    private System.Windows.Forms.Label lblFXSChannel45;
    private System.Windows.Forms.Label lblFXSChannel44;
    private System.Windows.Forms.Label lblFXSChannel43;
    private System.Windows.Forms.Label lblFXSChannel42;
    private System.Windows.Forms.Label lblFXSChannel41;
    private System.Windows.Forms.Label lblFXSChannel40;
    private System.Windows.Forms.Label lblFXSChannel39;
    private System.Windows.Forms.Label lblFXSChannel38;
    private System.Windows.Forms.Label lblFXSChannel37;
    private System.Windows.Forms.Label lblFXSChannel36;
    private System.Windows.Forms.Label lblFXSChannel35;
    private System.Windows.Forms.Label lblFXSChannel34;
    private System.Windows.Forms.Label lblFXSChannel33;
    private System.Windows.Forms.Label lblFXSChannel32;
    private System.Windows.Forms.Label lblFXSChannel31;
    private System.Windows.Forms.Label lblFXSChannel30;
    private System.Windows.Forms.Label lblFXSChannel29;
    private System.Windows.Forms.Label lblFXSChannel28;
    private System.Windows.Forms.Label lblFXSChannel27;
    private System.Windows.Forms.Label lblFXSChannel26;
    private System.Windows.Forms.Label lblFXSChannel25;
    private System.Windows.Forms.Label lblFXSChannel24;
    private System.Windows.Forms.Label lblFXSChannel23;
    private System.Windows.Forms.Label lblFXSChannel22;
    private System.Windows.Forms.Label lblFXSChannel21;
    private System.Windows.Forms.Label lblFXSChannel20;
    private System.Windows.Forms.Label lblFXSChannel19;
    private System.Windows.Forms.Label lblFXSChannel18;
    private System.Windows.Forms.Label lblFXSChannel17;
    private System.Windows.Forms.Label lblFXSChannel16;
    private System.Windows.Forms.Label lblFXSChannel15;
    private System.Windows.Forms.Label lblFXSChannel14;
    private System.Windows.Forms.Label lblFXSChannel13;
    private System.Windows.Forms.Label lblFXSChannel12;
    private System.Windows.Forms.Label lblFXSChannel11;
    private System.Windows.Forms.Label lblFXSChannel10;
    private System.Windows.Forms.Label lblFXSChannel9;
    private System.Windows.Forms.Label lblFXSChannel8;
    private System.Windows.Forms.Label lblFXSChannel7;
    private System.Windows.Forms.Label lblFXSChannel6;
    private System.Windows.Forms.Label lblFXSChannel5;
    private System.Windows.Forms.Label lblFXSChannel4;
    private System.Windows.Forms.Label lblFXSChannel3;
    private System.Windows.Forms.Label lblFXSChannel2;
    private System.Windows.Forms.Label lblFXSChannel1;
    private System.Windows.Forms.TabPage tabFPGA;
    private System.Windows.Forms.RadioButton rdFPGADecimalFormat;
    private System.Windows.Forms.RadioButton rdFPGAHexaFormat;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.TextBox txtDataReadedFromFPGA;
    private System.Windows.Forms.TextBox txtDataToWriteFPGA;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.TextBox txtQtdReadFPGA;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.TextBox txtAddressSendFPGA;
    private System.Windows.Forms.Button btSendFPGA;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.TextBox txtReadAddressFPGA;
    private System.Windows.Forms.Button btReadFPGA;
    private System.Windows.Forms.CheckBox cbDisableCallListening;
    private System.Windows.Forms.CheckBox chLoadAuto;

    /// <summary>
    /// Selects the device whose Name or IP equals the clicked item's text. That device supplies the
    /// new connection IP and port, becomes dev, and drives ConfigureForm, and its text becomes the
    /// menu caption. The configuration then loads through AutoLoadConfig.
    /// </summary>
    private void deviceToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      try
      {
        string t = e.ClickedItem.Text;

        for(int i = 0; i < devices.Count; i++)
        {
          // Each device is tested first by name and then by IP, and the first device that matches
          // either test ends the loop. A device whose IP equals another device's name can
          // therefore lose to an earlier entry.
          if(devices[i].Name == t)
          {
            _ipToConnect = devices[i].IP;
            _portToConnect = devices[i].Port;
            deviceToolStripMenuItem.Text = t;
            dev = devices[i];

            ConfigureForm(devices[i].Info);

            break;
          }
          else if(devices[i].IP == t)
          {
            _ipToConnect = devices[i].IP;
            _portToConnect = devices[i].Port;
            deviceToolStripMenuItem.Text = t;
            dev = devices[i];

            ConfigureForm(devices[i].Info);

            break;
          }
        }
        // Runs whether or not a device matched; with no match, the previous target, dev and
        // caption stay as they were.
        AutoLoadConfig(deviceToolStripMenuItem);
      }
      catch(Exception ex)
      {
        // A disposed-object error, for example when the form is closing, is dropped silently; any
        // other exception is logged as handled and the menu stays usable.
        if(ex is System.ObjectDisposedException)
        {

        }
        else
          Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.Handled, "");
      }
    }

    /// <summary>
    /// Adapts the layout to the device type. The E1 type shows the configuration tab and the E1
    /// channel group, and the FXS type hides that tab and shows the FXS channel group instead. Any
    /// other type leaves the form unchanged, and exceptions are ignored.
    /// </summary>
    private void ConfigureForm(DeviceInfo info)
    {
      try
      {
        if(info.TypeDevice == DeviceType.SIV_E1_DRIV_v4)
        {
          if(!tabControl.TabPages.Contains(tabConfig))
          {
            // Inserting at index 0 puts the configuration tab first again; the Contains check
            // keeps a second selection of an E1 device from adding it twice.
            tabControl.TabPages.Insert(0, tabConfig);
          }

          gbCanaisE1.Visible = true;
          gbCanaisFXS.Visible = false;
        }
        else if(info.TypeDevice == DeviceType.SIV_MC_FXS_v4)
        {
          // The Contains check lets repeated FXS selections, or a start with the tab already
          // absent, pass without error.
          if(tabControl.TabPages.Contains(tabConfig))
          {
            tabControl.TabPages.Remove(tabConfig);
          }

          gbCanaisE1.Visible = false;
          gbCanaisFXS.Visible = true;
        }
      }
      catch(Exception ex)
      {
       
      }
    }

    #region Functions

    /// <summary>
    /// The delays are in milliseconds: a hint stays up for 10 s, appears after 2 s of hovering, and
    /// reappears 0.5 s after moving to another control. ShowAlways shows hints even when the form
    /// is not active.
    /// </summary>
    private void InitPopupHint()
    {
      toolTip1.AutoPopDelay = 10000;
      toolTip1.InitialDelay = 2000;
      toolTip1.ReshowDelay = 500;
      toolTip1.ShowAlways = true;
      toolTip1.SetToolTip(chHabilitaCRC, "Habilita o uso do CRC-4 (CheckSum)");
      toolTip1.SetToolTip(chDisableDDR, "Desabililita a opção de DDR Inteligente, redirecionando todas as chamadas entrantes para o atendedor");
      toolTip1.SetToolTip(chDisableSmartSearch, "Desabililita a opção de roteamento no MC-E1");
      toolTip1.SetToolTip(chEnableClockReference, "Configura o MCE1 como Slave - utilizando o clock da central como referência");

      toolTip1.SetToolTip(trLevelTXE1, "Configura o nível do sinal de saída do E1");
      toolTip1.SetToolTip(txtLevelE1, "Nível do sinal de saída do E1");
      toolTip1.SetToolTip(label9, "Configura o nível do sinal de saída do E1");
    }

    #endregion

    #region E V E N T S
    #region GENERAL

    /// <summary>
    /// Saves the diagnostic text box to a .txt file that the user chooses.
    /// </summary>
    private void exportarDiagnósticoToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The text is read before the dialog opens, so the saved file holds what the box showed when
      // the menu item was clicked.
      string dataDiag = txtDiag.Text;
      using(SaveFileDialog sfd = new SaveFileDialog())
      {
        sfd.Filter = "Arquivo de Texto (*.txt)|*.txt";
        // The file is written only when the user confirms and the chosen name is not empty; Cancel
        // writes nothing.
        if(sfd.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(sfd.FileName))
        {
          _fileTools.SaveDiag(sfd.FileName, dataDiag);
        }
      }
      
    }
    #endregion
    #region CONFIG
    /// <summary>
    /// Enter moves focus along the chain txtDDD, txtExterno, txtRamalPadrao, txtBaseRamal; the next
    /// two handlers continue the same chain.
    /// </summary>
    private void txtDDD_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter moves to the next field. The character range '0' to '9', both ends included, lets
      // only digits through.
      if(e.KeyChar == '\r')
        this.txtExterno.Focus();
      else if(e.KeyChar < '0' || e.KeyChar > '9')
      {
        // Backspace and Delete pass through so the user can still edit. Any other non-digit is
        // replaced with '\0', which the text box does not insert; e.g. typing 'a' leaves the text
        // unchanged.
        if(e.KeyChar == '\b' || e.KeyChar == '\x7F')
        {
          return;
        }
        else
          e.KeyChar = '\0';
      }
    }

    /// <summary>
    /// Same digit filter as txtDDD; Enter passes focus to txtRamalPadrao.
    /// </summary>
    private void txtExterno_KeyPress(object sender, KeyPressEventArgs e)
    {
      if(e.KeyChar == '\r')
        this.txtRamalPadrao.Focus();
      else if(e.KeyChar < '0' || e.KeyChar > '9')
      {
        if(e.KeyChar == '\b' || e.KeyChar == '\x7F')
        {
          return;
        }
        else
          e.KeyChar = '\0';
      }
    }

    /// <summary>
    /// Last link of the Enter chain, passing focus to txtBaseRamal with the same digit filter.
    /// </summary>
    private void txtRamalPadrao_KeyPress(object sender, KeyPressEventArgs e)
    {
      if(e.KeyChar == '\r')
        this.txtBaseRamal.Focus();
      else if(e.KeyChar < '0' || e.KeyChar > '9')
      {
        if(e.KeyChar == '\b' || e.KeyChar == '\x7F')
        {
          return;
        }
        else
          e.KeyChar = '\0';
      }
    }

    private void chDiag_CheckedChanged(object sender, EventArgs e)
    {

    }
    #endregion
    #region ABOUT GROUP

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // ShowDialog blocks this form until the about window is closed.
      new frmAbout().ShowDialog();
    }
    #endregion
    #region MENUS -> DATA GROUP
    private void sairToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      // fecha o programa
      this.Close();
    }
    /// <summary>
    /// The menu items reuse the button handlers and pass the menu item as the sender, so the menu
    /// and the button run the same code.
    /// </summary>
    private void carregarToolStripMenuItem_Click(object sender, EventArgs e)
    {
      btCarregar_Click(carregarToolStripMenuItem, new EventArgs());
    }

    private void enviarToolStripMenuItem_Click(object sender, EventArgs e)
    {
      btEnviar_Click(enviarToolStripMenuItem, new EventArgs());
    }
    private void menuSalvarComo_Click(object sender, EventArgs e)
    {
      SalvarComo();
    }
    #endregion
    #region CONFIG
    /// <summary>
    /// Shows the dBm text for the chosen transmit level. The track bar value is used directly as
    /// the index, so it must stay within 0 to 7; e.g. value 2 shows -15dBm. An index error is
    /// caught and logged.
    /// </summary>
    private void trLevelTXE1_Scroll(object sender, EventArgs e)
    {
      try
      {
        string[] level = new string[] { "-3dBm",
                                            "-9dBm",
                                            "-15dBm",
                                            "-21dBm",
                                            "-27dBm",
                                            "-33dBm",
                                            "-39dBm",
                                            "-45dBm" };
        txtLevelE1.Text = level[trLevelTXE1.Value];
      }
      catch(Exception ex)
      {
        if(ex is System.ObjectDisposedException)
        {

        }
        else
          Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.Handled, "");
      }
    }
    private void chHabilitaCRC_CheckedChanged(object sender, EventArgs e)
    {

    }
    private void menuStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {

    }
    /// <summary>
    /// Enter adds the typed value through btAdd_Click, passing this text box as the sender.
    /// Backspace and Delete are checked before the digit range so they are never suppressed.
    /// </summary>
    private void txtOP_KeyPress(object sender, KeyPressEventArgs e)
    {
      if(e.KeyChar == '\r')
        btAdd_Click(sender, new EventArgs());
      else if(e.KeyChar == '\b' || e.KeyChar == '\x7F')
      {
        return;
      }
      else if(e.KeyChar < '0' || e.KeyChar > '9')
        e.KeyChar = '\0';
    }

    /// <summary>
    /// Receive gain table in 1.5 dB steps, so index 3 shows 4.5dB and index 7 shows 10.5dB. Unlike
    /// the transmit-level handler this has no try/catch, so the track bar value must stay within 0
    /// to 7.
    /// </summary>
    private void trLevelGainRX_Scroll(object sender, EventArgs e)
    {
      string[] level = new string[] { "0.0dB",
                                            "1.5dB",
                                            "3.0dB",
                                            "4.5dB",
                                            "6.0dB",
                                            "7.5dB",
                                            "9.0dB",
                                            "10.5dB" };
      txtGainRX.Text = level[trLevelGainRX.Value];

    }

    private void cbSignatureType_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void toolTip1_Popup(object sender, PopupEventArgs e)
    {

    }

    /// <summary>
    /// Sends RESET with no payload, and only while the service is connected and the current device
    /// answers DeviceActive; otherwise the click does nothing.
    /// </summary>
    private void btReset_Click(object sender, EventArgs e)
    {
      if(ServiceConnected && DeviceActive(_ipToConnect))
      {
        SendDataProtected(_ipToConnect, MCRequestCommands.RESET, null);
      }
    }
    #region Firmware
    /// <summary>
    /// First step of a firmware update. It opens a file and validates it, and only a valid file
    /// together with a reachable device enables the bootloader button. If abrirFirmware returns
    /// false, the handler returns without changing the message or the buttons.
    /// </summary>
    private void btArquivo_Click(object sender, EventArgs e)
    {
      try
      {
        if(!abrirFirmware())
        {
          return;
        }
        // On an invalid file the bootloader button is disabled and the path box is cleared, so the
        // user cannot go on with the rejected file.
        if(!VerificaFirmware())
        {
          SetMessage("Arquivo carregado invalido");
          SetEnabled(this.btBootLoader, enable: false);
          txtArquivo.Text = "";
          return;
        }
        // The 128 argument is passed only after the file has passed VerificaFirmware.
        ResizeArray(128);
        // Both a non-empty path and a device that answers are required to enable the bootloader
        // button; in both branches the status text is cleared.
        if(!string.IsNullOrEmpty(txtArquivo.Text) && DeviceActive(_ipToConnect))
        {   
          SetEnabled(this.btBootLoader);
          SetMessage();
        }
        else
        {   
          SetEnabled(this.btBootLoader, enable: false);
          SetMessage();
        }
      }
      catch(Exception ex)
      {
        if(ex is System.ObjectDisposedException)
        {

        }
        else
          Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.Handled, "");
      }
    }

    /// <summary>
    /// Connection checks run on the UI thread before any work starts; the bootloader step itself
    /// runs on a thread-pool task, so the UI stays responsive while processaBoot waits on the
    /// device.
    /// </summary>
    private void btBootLoader_Click(object sender, EventArgs e)
    {
      if(!ServiceConnected || !DeviceActive(_ipToConnect))
        return;

      Task.Factory.StartNew(() =>
      {
        try
        {
          // The form is locked for the whole step and unlocked on both the normal and the
          // exception path.
          LiberaForm(false);
         

          // Only OK enables the firmware send button. Erro and every other result, timeout
          // included, show an error message and keep that button disabled, so firmware cannot be
          // sent without a successful bootloader step.
          switch(processaBoot())
          {
            case RetFir.OK:
              SetMessage("BootLoader");
              SetEnabled(this.btEnviarFirmware);
              break;
            case RetFir.Erro:
              SetMessage("Erro - BootLoader");
              SetEnabled(this.btEnviarFirmware, false);
              break;
            case RetFir.TimeOut:
            default:
              SetMessage("Erro - 406");
              SetEnabled(this.btEnviarFirmware, false);
              break;
          }

          LiberaForm(true);
        }
        catch(Exception ex)
        {
          LiberaForm(true);
          SetMessage("");

          if(ex is System.ObjectDisposedException)
          {

          }
          else
            Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.Handled, "");
        }
      });
    }

    /// <summary>
    /// Runs erase, write and verify on a background task, for up to three passes with a 2 s pause
    /// after each failed pass. Only a verify error leads to another pass; an erase or write
    /// failure, or a verify timeout, stops at once with a status message.
    /// </summary>
    private void btEnviarFirmware_Click(object sender, EventArgs e)
    {
      if(!ServiceConnected || !DeviceActive(_ipToConnect))
        return;

      Task.Factory.StartNew(() =>
      {
        try
        {
          LiberaForm(false);
          int i = 0;
          // Pass counter: i counts completed passes, so the loop allows at most three; e.g. two
          // verify errors and then OK take three passes with two 2 s pauses.
          do
          {
            RetFir r = eraseFirmware();
            if(r == RetFir.OK)
            {
              r = writeFirmware();
              if(r == RetFir.OK)
              {
                r = verifyWrite();
                if(r == RetFir.OK)
                {
                  {
                    // exitBoot is called only after a verify pass succeeds; break then skips the
                    // pause and the remaining passes.
                    exitBoot();
                    break;
                  }
                }
                else if(r == RetFir.TimeOut)
                {
                  // A verify timeout ends the process without retrying, unlike a verify error.
                  SetMessage("TimeOut  - Verify");
                  break;
                }
                else if(r == RetFir.Erro)
                {
                  // A verify error starts the next pass after the pause below.
                }
              }
              else if(r == RetFir.TimeOut || r == RetFir.Exception || r == RetFir.Erro)
              {
                SetMessage("Write Error");
                break;
              }

            }
            else if(r == RetFir.TimeOut || r == RetFir.Exception || r == RetFir.Erro)
            {
              SetMessage("Erase Error");
              break;
            }

            // Reached after a verify error or any result not handled above. If verify fails on all
            // three passes, the loop ends here with no status message.
            Thread.Sleep(2000);
            i++;
          } while(i < 3);
          // Whatever the outcome, the boot flag is cleared and the form is unlocked.
          isBoot = false;
          LiberaForm(true);
        }
        catch(Exception ex)
        {
          // On an exception the cleanup also resets last to Request.None before the error is
          // logged, or dropped silently if the form was disposed.
          isBoot = false;
          LiberaForm(true);
          last = Request.None;

          if(ex is System.ObjectDisposedException)
          {

          }
          else
            Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.Handled, "");
        }
      });

    }
    #endregion

    /// <summary>
    /// Clears the diagnostic box; the text that the export menu saves is cleared too.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
      this.txtDiag.Text = "";
    }


    /// <summary>
    /// Loads the configuration through AutoLoadConfig, passing this button; the Carregar menu item
    /// reaches this handler as well.
    /// </summary>
    private void btCarregar_Click(object sender, EventArgs e)
    {
      this.AutoLoadConfig(btCarregar);
    }

    #endregion
    #endregion
  }
}
