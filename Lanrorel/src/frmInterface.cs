/*
 * Provides the Windows Forms window for configuring and monitoring GSM channel boards (M3C) and
 * FXS channel boards (M5C), reaching the device through a WCF service contract. Per-channel state
 * lives in fixed arrays: 30 slots for GSM and 50 for FXS, matching the chGSM0–chGSM29 and
 * chCanalFXS1–chCanalFXS50 check boxes. A periodic request timer polls the device. Drop-downs and
 * the all-channel batch jobs pause it and resume it afterwards, so polling never competes with a
 * batch for the board selected through _m3cGSM.Index. Dropped .mce and .lst files feed the
 * configuration fields and the callback and blacklist lists. Closing stops the timers, cancels
 * background tasks and then closes the service channel, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;

using System.ServiceModel;
using Lanrorel.ContractsWCF;

using Lanrorel.ExternalTools;
using Lanrorel.Constants;
using Lanrorel.Portabilidade;
using Lanrorel.RecUtils;
using Lanrorel.ChannelControl;
using Lanrorel.ProtocolControl.M3C;
using Lanrorel.ProtocolControl.M5C_FXS;
using Lanrorel.Utils;


namespace Lanrorel
{
    public partial class frmInterface : Form
    {
        private const short MaxListLength = 1000;
        private diagIIC frDiagIIC;
        bool _enableMultipleConfig = false;
        bool _waitingReturn = false;
        /// <summary>
        /// Set only as the last step of FormClosing, after both timers are stopped, the background
        /// tasks are cancelled and the service channel is closed.
        /// </summary>
        bool _closingForm = false;

        /// <summary>
        /// Sized 30 and 50 to match _channelsGSM and _channelsFXS, giving one byte per GSM channel
        /// and one per FXS channel.
        /// </summary>
        private byte[] _listLastRead = new byte[30];
        private byte[] _listLastReadFXS = new byte[50];

        private I2CDataStructs.GSMChannel[] _channelsGSM = new I2CDataStructs.GSMChannel[30];
        private FXSChannel[] _channelsFXS = new FXSChannel[50];

        public byte[] retRead;

        /// <summary>
        /// Created with an initial count of 1, so at most one caller holds it at a time.
        /// </summary>
        private SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        /// <summary>
        /// Checked in FormClosing before channelFactory.Close(). With the initial values the flag
        /// is false and the factory is still null, so no close is attempted.
        /// </summary>
        private bool ServiceConnected = false;
        private ChannelFactory<IServiceWCF> channelFactory = null;
        private IServiceWCF serviceWcf = null;

        protected List<M3CGSM> _listGSMBoards = new List<M3CGSM>();
        protected List<M5CFXS> _listFXSBoards = new List<M5CFXS>();

        public bool OkB = false;

        public byte[] toConfig;
        public byte[] toLista;
        public byte[] toStatus;
        public byte[] simCardAvaliable;
        public byte[] simCardUsed;
        public byte caraterMensagem;

        private I2CDataStructs.Status point = new I2CDataStructs.Status();

        /// <summary>
        /// Index on this object picks the GSM channel that readStatus and send_config act on. The
        /// batch loops below change it channel by channel, which is why they pause polling while
        /// they run.
        /// </summary>
        private M3CGSM _m3cGSM = new M3CGSM(0);
        private M5CFXS _m5cFXS = new M5CFXS(0);

        //Firmware FXS
        private M5CFXS _firmwareFXS = new M5CFXS(0);

        private Device dev = new Device();

        private DateTime _lastUpdateOP = new DateTime();

        private List<byte> _control_OP = new List<byte>();

        private ushort passo = 0;

        private int totalAgenda;

        /// <summary>
        /// Both firmware tables have 2048 rows, so a row index is valid in each of them.
        /// indexerFirmware keeps two values per row.
        /// </summary>
        public uint[,] indexerFirmware = new uint[2048, 2];
        public byte[][] dadosFirmware = new byte[2048][];
        public int numRead;

        public bool alterar;
        private ushort lastRequest;
        private bool ShowNotifications;
        private bool AllowFewerDigits;

        private readonly List<Byte[]> nBytesFirmware = new List<byte[]>();
        private readonly List<uint> nIndexFirmware = new List<uint>();

        /// <summary>
        /// Holds 32 images, so any level used to index it must fall in 0..31.
        /// </summary>
        private readonly Image[] sinal = new Image[]{ Properties.Resources.sinal0, Properties.Resources.sinal1, Properties.Resources.sinal2,
        Properties.Resources.sinal3, Properties.Resources.sinal4, Properties.Resources.sinal5, Properties.Resources.sinal6, Properties.Resources.sinal7,
        Properties.Resources.sinal8, Properties.Resources.sinal9, Properties.Resources.sinal10, Properties.Resources.sinal11, Properties.Resources.sinal12,
        Properties.Resources.sinal13, Properties.Resources.sinal14, Properties.Resources.sinal15, Properties.Resources.sinal16, Properties.Resources.sinal17,
        Properties.Resources.sinal18, Properties.Resources.sinal19, Properties.Resources.sinal20, Properties.Resources.sinal21, Properties.Resources.sinal22,
        Properties.Resources.sinal23, Properties.Resources.sinal24, Properties.Resources.sinal25, Properties.Resources.sinal26, Properties.Resources.sinal27,
        Properties.Resources.sinal28, Properties.Resources.sinal29, Properties.Resources.sinal30, Properties.Resources.sinal31 };

        /// <summary>
        /// Seven messages. Entry 0 is empty, so index 0 shows no error text.
        /// </summary>
        private readonly string[] erroCelular = new string[] { "", "Erro: Tensão Celular", "Ausência de SIM-card", "Erro: Watchdog celular", "Sem sinal mínimo", "Comunicação serial celular", "Pedindo PIN/PUK" };
        /// <summary>
        /// Eight codes looked up by position from the SIM operator combo boxes. Their item order
        /// must match this array, or the wrong code is copied into mskSIM1/mskSIM2.
        /// </summary>
        private readonly string[] operadora = { "00", "14", "21", "12", "31", "43", "41", "15" };

        private string _ipToConnect = "10.1.1.162";
        private int _portToConnect = 10000;
        private string nome = "";

        private string _ipToService = "localhost";
        private int _portToService = 5003;

        List<Device> devices = new List<Device>();
        /// <summary>
        /// Cancelled in FormClosing so that background tasks watching its token can stop before the
        /// service channel is closed.
        /// </summary>
        private CancellationTokenSource _ctTask = new CancellationTokenSource();

        readonly FileTools _fileTools = new FileTools();
        I2CDataStructs.IICDataStatus _iicReceiverStruct = new I2CDataStructs.IICDataStatus();
        /// <summary>
        /// Drives the periodic device polling. Every Pause() in this class is paired with a
        /// Resume() on the normal path, and the batch jobs also resume it on their exception path.
        /// </summary>
        readonly TimerRequest timerRequest = new TimerRequest();

        List<string> toList1 = new List<string>();
        List<string> toList2 = new List<string>();

        bool next = true;
        /// <summary>
        /// A second single-slot semaphore, independent of _semaphore.
        /// </summary>
        SemaphoreSlim _slmTp = new SemaphoreSlim(1);
        ConfigurationM3C confgiM3C = new ConfigurationM3C();

        #region Controls
        private IContainer components;
        private Label label28;
        private Button btCarregar;
        private Label sinalGraf;
        private Label NivelSinal;
        private Label label25;
        private TabControl tabPage;
        private TabPage tabPage1;
        private TextBox txtRx;
        private TextBox txtTx;
        private TrackBar trackRx;
        private TrackBar trackTx;
        private Label label5;
        private Label label4;
        private ComboBox cbIni9;
        private ComboBox cbIni8;
        private ComboBox cbIni7;
        private ComboBox cbIni6;
        private ComboBox cbIni5;
        private ComboBox cbIni4;
        private ComboBox cbIni3;
        private ComboBox cbIni2;
        private ComboBox cbIni1;
        private ComboBox cbPermissao;
        private Label label3;
        private Label label2;
        private CheckBox chBloqueioEntrante;
        private CheckBox chWhitelist;
        private CheckBox chBloqueioID;
        private CheckBox chFidelizador;
        private CheckBox chCallBack;
        private Button btDefault;
        private TabPage tabPage2;
        private MaskedTextBox tempoMaxSainte;
        private MaskedTextBox tempoMaxEntrante;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label8;
        private MaskedTextBox CodigoLocal;
        private MaskedTextBox DigitosDDD;
        private Label label7;
        private Label label6;
        private TabPage tabPage3;
        private Button btBootLoader;
        private TextBox txtArquivo;
        private TextBox txtVersao;
        private Label label17;
        private Label label16;
        private Button btEnviarFirmware;
        private Button btArquivo;
        private TabPage tabPage4;
        private Button button15;
        private Label label19;
        private Label label18;
        private ListBox lstCallback;
        private Button button8;
        private Button button7;
        private Button button6;
        private TextBox txtAddL1;
        private TabPage tabPage5;
        private Button button9;
        private Label label20;
        private Label label21;
        private ListBox lstBlacklist;
        private Button button10;
        private Button button11;
        private Button button17;
        private TextBox txtAddL2;
        private Button btEnviar;
        private ToolStripMenuItem arquivoToolStripMenuItem;
        private ToolStripMenuItem menuAbrir;
        private ToolStripMenuItem menuSalvar;
        private ToolStripMenuItem menuSalvarComo;
        private ToolStripSeparator sairToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem1;
        private ToolStripMenuItem dadosToolStripMenuItem;
        private ToolStripMenuItem carregarToolStripMenuItem;
        private ToolStripMenuItem enviarToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private MenuStrip menuStrip2;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel mensagemTexto;
        private ToolStripProgressBar toolStripProgressBar1;
        private Label label1;
        private ToolStripMenuItem exportarListaToolStripMenuItem;
        private ToolStripMenuItem exportarToolStripMenuItem;
        private ToolStripMenuItem importarToolStripMenuItem;
        private Label label9;
        private PictureBox pictureBox1;
        private TabPage tabPage6;
        private CheckBox chGSM29;
        private CheckBox chGSM28;
        private CheckBox chGSM27;
        private CheckBox chGSM26;
        private CheckBox chGSM24;
        private CheckBox chGSM23;
        private CheckBox chGSM22;
        private CheckBox chGSM21;
        private CheckBox chGSM20;
        private CheckBox chGSM19;
        private CheckBox chGSM18;
        private CheckBox chGSM17;
        private CheckBox chGSM16;
        private CheckBox chGSM15;
        private CheckBox chGSM14;
        private CheckBox chGSM13;
        private CheckBox chGSM12;
        private CheckBox chGSM11;
        private CheckBox chGSM10;
        private CheckBox chGSM9;
        private CheckBox chGSM8;
        private CheckBox chGSM7;
        private CheckBox chGSM6;
        private CheckBox chGSM5;
        private CheckBox chGSM4;
        private CheckBox chGSM3;
        private CheckBox chGSM2;
        private CheckBox chGSM1;
        private CheckBox chGSM0;
        private System.Windows.Forms.Timer timerConnection;
        private ComboBox cbChannelNumber;
        private ToolTip toolTip1;
        private Label lblFirmwareGSM;
        private Label label11;
        private ToolStripMenuItem testAllToolStripMenuItem;
        private CheckBox chUnableChannel;
        private ToolStripMenuItem configuraçõesToolStripMenuItem;
        private MaskedTextBox txtDigiLocal;
        private Label label26;
        private ComboBox cbBanda1;
        private CheckBox chDigitos;
        private ToolStripMenuItem deviceToolStripMenuItem;
        private CheckBox chEnablePrior;
        private Label label15;
        private ComboBox cbBanda2;
        private Button btResetGSM;
        private CheckBox chCallBackAll;
        private CheckBox cbStartProccess;
        private TextBox txtNumAutoTeste;
        private Label label22;
        private Label label27;
        private NumericUpDown numUDgroup;
        private LinkLabel linkSelectAll;
        private LinkLabel linkDeselectAll;
        private CheckBox chGSM25;
        private TabControl tabControl;
        private Button btEnviarFXS;
        private Button btCarregarFXS;
        private Label label57;
        private ComboBox cbFXSChannels;
        private Label lblErrorFXS;
        private TabControl tabCtrlFXS;
        private TabPage tabFXSConfig;
        private MaskedTextBox mskFlashTimeFXS;
        private Label label63;
        private ComboBox cbBinaTypeFXS;
        private Label label62;
        private MaskedTextBox mskDigitsDDDFXS;
        private Label label100;
        private MaskedTextBox mskDigitsLocalFXS;
        private Label label101;
        private Button btDefaultFXS;
        private TabPage tabFXSFirmware;
        private Button btBootLoaderFXS;
        private TextBox txtFileFirmwareFXS;
        private TextBox txtEquipFirmwareFXS;
        private Label label29;
        private Label label30;
        private Button btEnviarFirmwareFXS;
        private Button btFirmwareArquivoFXS;
        private TabPage tabFXSStatus;
        private CheckBox chCanalFXS50;
        private CheckBox chCanalFXS49;
        private CheckBox chCanalFXS48;
        private CheckBox chCanalFXS47;
        private CheckBox chCanalFXS46;
        private CheckBox chCanalFXS45;
        private CheckBox chCanalFXS44;
        private CheckBox chCanalFXS43;
        private CheckBox chCanalFXS42;
        private CheckBox chCanalFXS41;
        private CheckBox chCanalFXS40;
        private CheckBox chCanalFXS39;
        private CheckBox chCanalFXS38;
        private CheckBox chCanalFXS37;
        private CheckBox chCanalFXS36;
        private CheckBox chCanalFXS35;
        private CheckBox chCanalFXS34;
        private CheckBox chCanalFXS33;
        private CheckBox chCanalFXS32;
        private CheckBox chCanalFXS31;
        private LinkLabel linkClearSelectionFXS;
        private LinkLabel linkSelectAllFXS;
        private CheckBox chCanalFXS30;
        private CheckBox chCanalFXS29;
        private CheckBox chCanalFXS28;
        private CheckBox chCanalFXS27;
        private CheckBox chCanalFXS26;
        private CheckBox chCanalFXS25;
        private CheckBox chCanalFXS24;
        private CheckBox chCanalFXS23;
        private CheckBox chCanalFXS22;
        private CheckBox chCanalFXS21;
        private CheckBox chCanalFXS20;
        private CheckBox chCanalFXS19;
        private CheckBox chCanalFXS18;
        private CheckBox chCanalFXS17;
        private CheckBox chCanalFXS16;
        private CheckBox chCanalFXS15;
        private CheckBox chCanalFXS14;
        private CheckBox chCanalFXS13;
        private CheckBox chCanalFXS12;
        private CheckBox chCanalFXS11;
        private CheckBox chCanalFXS10;
        private CheckBox chCanalFXS9;
        private CheckBox chCanalFXS8;
        private CheckBox chCanalFXS7;
        private CheckBox chCanalFXS6;
        private CheckBox chCanalFXS5;
        private CheckBox chCanalFXS4;
        private CheckBox chCanalFXS3;
        private CheckBox chCanalFXS2;
        private CheckBox chCanalFXS1;
        private TabPage tabGSM;
        private TabPage tabFXS;
        private ComboBox cbWaveFormFXS;
        private Label label31;
        private Label label32;
        private ComboBox cbSlotsFXS;
        private Label lblFirmwareFXS;
        private Button btResetFXS;
        private CheckBox chDisableFXSChannel;
        private BackgroundWorker backgroundWorker1;
        private ComboBox cbInversaoPortabilidade;
        private Label label10;
        private TabPage tabPage7;
        private TextBox txtPIN1;
        private TextBox txtPIN2;
        private Label label23;
        private ComboBox cbSim2;
        private MaskedTextBox mskSIM2;
        private ComboBox cbSim1;
        private MaskedTextBox mskSIM1;
        private RadioButton rdOPSim2;
        private RadioButton rdOPSim1;
        private Label label24;
        private CheckBox chenableMinuteCtrl;
        private Panel panelMinutesSIM1;
        private Label label38;
        private Label label40;
        private TextBox txtToleranceMinSIM1;
        private RadioButton rbExpireDateSIM1;
        private RadioButton rbExpireValSIM1;
        private TextBox txtLimitMinSIM1;
        private TextBox txtExpireSIM1;
        private Label lblExpireSIM1;
        private Panel panelMinutesSIM2;
        private Label label33;
        private Label label34;
        private TextBox txtToleranceMinSIM2;
        private RadioButton rbExpireDateSIM2;
        private RadioButton rbExpireValSIM2;
        private TextBox txtLimitMinSIM2;
        private TextBox txtExpireSIM2;
        private Label lblExpireSIM2;
        private Button btResetCountSIM1;
        private Label label36;
        private TextBox txtLeftingMinutesSIM2;
        private Label label35;
        private TextBox txtLeftingMinutesSIM1;
        private Label lblMessageLanrorel;
        private CheckBox chLoadAuto;
        private CheckBox chLoadAutoFXS;
        #endregion

        public frmInterface()
        {
            InitializeComponent();
        }

        #region LightCalls
        private void lstCallback_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void lstCallback_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the Delete key acts, and only when at least one row is selected, so
                // pressing Delete on an empty selection changes nothing.
                if (e.KeyCode == Keys.Delete && lstCallback.SelectedIndex != -1)
                {
                    List<int> indexList = new List<int>();

                    foreach (int item in lstCallback.SelectedIndices)
                    {
                        // The selected positions are taken, not the numbers, so a selected
                        // duplicate number is removed at its own place.
                        indexList.Add(item);
                    }

                    for (int j = 0; j < indexList.Count; j++)
                    {
                        // Each removal shifts later rows up by one, so the j-th removal subtracts
                        // j. This relies on the indices arriving in ascending order. Example: with
                        // rows 2 and 5 selected, row 2 is removed first, and the old row 5 is now
                        // at 4 = 5 − 1.
                        lstCallback.Items.RemoveAt(indexList[j] - j);
                    }
                    // Keeps a selection after deleting so that repeated Delete presses keep
                    // working, unless the list is now empty.
                    if (lstCallback.Items.Count > 0)
                    {
                        lstCallback.SelectedIndex = 0;
                    }
                    // Pushes the edited list contents into the shared list data after every
                    // deletion.
                    atualizaLista();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Logger.ErrorLevel.MEDIUM, "");
            }
        }

        private void lstBlacklist_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete && lstBlacklist.SelectedIndex != -1)
                {
                    // Same deletion scheme as the callback list: positions are gathered first,
                    // then removed with an offset equal to the number already removed.
                    List<int> indexList = new List<int>();

                    foreach (int item in lstBlacklist.SelectedIndices)
                    {
                        indexList.Add(item);
                    }

                    for (int j = 0; j < indexList.Count; j++)
                    {
                        lstBlacklist.Items.RemoveAt(indexList[j] - j);
                    }
                    if (lstBlacklist.Items.Count > 0)
                    {
                        lstBlacklist.SelectedIndex = 0;
                    }
                    atualizaLista();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Logger.ErrorLevel.MEDIUM, "");
            }
        }

        #endregion

        private void cbChannelNumber_DropDown(object sender, EventArgs e)
        {
            // Stops polling while the channel list is open, so a periodic request does not run
            // while the user is choosing a channel.
            timerRequest.Pause();
        }

        private void cbChannelNumber_DropDownClosed(object sender, EventArgs e)
        {
            // Paired with the Pause() in DropDown. If DropDown fires without DropDownClosed,
            // polling stays paused.
            timerRequest.Resume();
        }

        private void testAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs on a worker thread so the per-channel waits do not block the UI. Because of
            // this, screen updates go through Invoke.
            Task.Factory.StartNew(() =>
            {
                MethodInvoker miStatus = null;
                try
                {
                    // The form is locked and polling paused for the whole sweep, because the loop
                    // keeps changing _m3cGSM.Index.
                    LiberaForm(false);
                    timerRequest.Pause();
                    foreach (int i in cbChannelNumber.Items)
                    {
                        // Waits 500 ms before each channel. A sweep over 30 channels therefore
                        // spends at least 15 s in these pauses alone.
                        Thread.Sleep(500);
                        _m3cGSM.Index = Convert.ToByte(i);
                        SetMessage(Convert.ToString(i));
                        readStatus();
                        // A false result from Wait(3) ends the whole sweep at this channel. The
                        // form is unlocked and polling resumed before returning, so later channels
                        // are not read.
                        if (!Wait(3))
                        {
                            SetMessage("Erro de Conexão " + i);
                            LiberaForm(true);
                            timerRequest.Resume();
                            return;
                        }

                        // Built once and reused. It reads toStatus when it runs, not when it is
                        // created, so each Invoke shows the status just read for the current
                        // channel.
                        if (miStatus == null)
                        {
                            miStatus = delegate
                            {
                                mostrarStatusGSM(toStatus);
                            };
                        }

                        // Invoke blocks until the UI thread has drawn this channel's status, so
                        // the next readStatus cannot overwrite toStatus first.
                        Invoke(miStatus);

                    }
                    timerRequest.Resume();
                    // After a full sweep, the form is initialized again on the UI thread. An early
                    // return on a connection error skips this step.
                    Invoke(new MethodInvoker(Inicializa));
                    LiberaForm(true);
                }
                catch (Exception ex)
                {
                    // The form is unlocked and polling resumed on this exception path too.
                    Logger.Error(ex, Logger.ErrorLevel.MEDIUM, "");
                    LiberaForm(true);
                    timerRequest.Resume();
                }
            });



        }
        private void frmInterface_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect. Any other data keeps the default effect, so the form
            // refuses it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        private void frmInterface_DragDrop(object sender, DragEventArgs e)
        {
            string[] arquivos = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Dropping several files at once is ignored entirely, not applied to the first one
            // only.
            if (arquivos.Length > 1)
                return;

            FileInfo info = new FileInfo(arquivos[0]);
            // The extension check is exact, so only the lower-case forms ".mce" and ".lst" are
            // accepted.
            if (info.Extension != ".mce" && info.Extension != ".lst")
                return;

            if (info.Extension == ".mce")
            {
                string[] config;
                // A null result from readConfig leaves the current fields unchanged.
                if ((config = _fileTools.readConfig(arquivos[0])) != null)
                {
                    setInfo(config);
                }
            }
            else if (info.Extension == ".lst")
            {
                List<string> list = new List<string>();
                bool afterSplit = false;

                // The lines are appended to the existing list contents, not used to replace them.
                _fileTools.readList(ref list, arquivos[0]);

                foreach (var item in list)
                {
                    // The "split" line divides the file and is itself never added. Example: lines
                    // "a", "split", "b" put "a" in lstCallback and "b" in lstBlacklist. A second
                    // "split" line is also just skipped.
                    if (item == "split")
                    {
                        afterSplit = true;
                        continue;
                    }

                    if (!afterSplit)
                        lstCallback.Items.Add(item);
                    else
                        lstBlacklist.Items.Add(item);
                }
                // Called once after all lines are added, not once per item.
                atualizaLista();
            }
        }

        /// <summary>
        /// "Carregar" and "Enviar" run the load and send of the tab on screen, GSM or FXS.
        /// </summary>
        private void carregarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == tabGSM)
            {
                btCarregar_Click(carregarToolStripMenuItem, new EventArgs());
            }
            else if (tabControl.SelectedTab == tabFXS)
            {
                btCarregarFXS_Click(carregarToolStripMenuItem, new EventArgs());
            }
        }

        private void enviarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends the configuration of whichever tab is on screen. With neither tab selected,
            // nothing happens.
            if (tabControl.SelectedTab == tabGSM)
            {
                btEnviar_Click(carregarToolStripMenuItem, new EventArgs());
            }
            else if (tabControl.SelectedTab == tabFXS)
            {
                btEnviarFXS_Click(carregarToolStripMenuItem, new EventArgs());
            }

        }

        private void frmInterface_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Polling and the connection timer are stopped first, so that no new device request
            // starts while shutdown proceeds.
            timerRequest.Pause();
            timerConnection.Enabled = false;
            if (frDiagIIC != null && !frDiagIIC.IsDisposed)
            {
                frDiagIIC.Close();
            }

            // Signals background tasks to stop. The 100 ms sleep that follows gives them a short
            // window to notice before the service channel goes away.
            _ctTask.Cancel();
            Thread.Sleep(100);

            // The factory is closed only when the service was marked as connected.
            if (ServiceConnected)
            {
                channelFactory.Close();
            }
            _closingForm = true;
        }

        private void frmInterface_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void tabPage2_Click(object sender, EventArgs e)
        {

        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the code at the same position in operadora. A selection index outside 0..7
            // would throw here.
            mskSIM1.Text = operadora[cbSim1.SelectedIndex];
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same position-based lookup as for SIM 1, writing into mskSIM2.
            mskSIM2.Text = operadora[cbSim2.SelectedIndex];
        }


        [Obsolete]
        private void enviarPTodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends the current configuration to every listed channel in turn, on a worker thread,
            // with the form locked and polling paused.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    LiberaForm(false);
                    timerRequest.Pause();
                    foreach (var item in cbChannelNumber.Items)
                    {
                        // A lost service or inactive device ends the sends; the form is unlocked
                        // and polling resumed below.
                        if (!ServiceConnected || !DeviceActive(_ipToConnect))
                        {
                            break;
                        }

                        // The channel number is parsed from the item's display text, so each item
                        // must read as a whole number from 0 to 255.
                        _m3cGSM.Index = Convert.ToByte(cbChannelNumber.GetItemText(item));
                        SetMessage(Convert.ToString(_m3cGSM.Index));
                        // The first channel whose send does not return Ok stops the loop. Channels
                        // after it keep their previous configuration.
                        if (send_config() != I2CDataStructs.Returns.Ok)
                        {
                            SetMessage("Erro ao enviar os dados");
                            ResetAdvance();
                            break;
                        }
                        SetMessage("");
                        // ResetAdvance runs after every channel, on both the success path and the
                        // failure path.
                        ResetAdvance();
                    }
                    LiberaForm(true);
                    timerRequest.Resume();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, Logger.ErrorLevel.MEDIUM, "");
                    LiberaForm(true);
                    timerRequest.Resume();
                }
            });
        }

        private void btHabilitaCanais_Click(object sender, EventArgs e)
        {
        }


    }
}
