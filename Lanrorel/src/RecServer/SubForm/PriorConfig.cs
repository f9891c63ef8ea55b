/*
 * Edits a board's operator priorities and overflow options through the service. Loading starts a
 * background listener and sends three read requests; the board's replies come back through
 * ListenForData to OnRequestData, which updates the form on the UI thread. The operator-list reply
 * puts every operator in the excluded list and asks for the priorities. The priorities reply then
 * moves ranked operators into listOpPrior in rank order. Saving sends the ranked and excluded
 * operators and the overflow flags, and every way of closing cancels _ctTask so the listener
 * stops.
 */
using Lanrorel.ContractsWCF;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Driver.Structs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrorel.Utils;
using System.Threading;
using System.Threading.Tasks;

namespace Lanrorel.RecServer.SubForm
{
    public partial class PriorConfig : Form
    {
        /// <summary>
        /// Shared with the listener loop; cancelling it is how the window stops polling.
        /// </summary>
        private CancellationTokenSource _ctTask = new CancellationTokenSource();
        /// <summary>
        /// Also the lock object for every call on the service, from both the UI thread and the
        /// listener.
        /// </summary>
        private IServiceWCF serviceWcf;
        private String IP = "";
        /// <summary>
        /// Operator panels keyed by the two-digit code: byte 5 gives "05".
        /// </summary>
        private Dictionary<string, UcOperadora> operadoras = new Dictionary<string, UcOperadora>();
        /// <summary>
        /// Cleared by the listener when a service call throws. From then on ActiveDevice reports
        /// false and nothing more is sent.
        /// </summary>
        private bool ServiceConnected = true;

        public PriorConfig()
        {
            InitializeComponent();
        }

        public PriorConfig(IServiceWCF service, String ip)
        {
            InitializeComponent();
            IP = ip;
            serviceWcf = service;
        }

        private void btRemoveOpPrior_Click(Object sender, EventArgs e)
        {
            try
            {
                if (listOpPrior.SelectedItem != null)
                {
                    // Items are stored as boxed bytes, so the cast recovers the code and "00"
                    // formats it as the operadoras key.
                    string operatorCode = ((byte)listOpPrior.SelectedItem).ToString("00");
                    // A missing key throws KeyNotFoundException before anything is removed; it is
                    // logged and the item stays in the list.
                    fpOcupacaoOperadora.Controls.Remove(operadoras[operatorCode]);
                    operadoras.Remove(operatorCode);
                    listOpPrior.Items.Remove(listOpPrior.SelectedItem);
                }
            }
            catch (Exception ERR)
            {
                Logger.Error(ERR);
            }
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (listOpPrior.SelectedItem != null)
                {
                    int pos = listOpPrior.Items.IndexOf(listOpPrior.SelectedItem);
                    // The first item cannot move up. After the move the item is selected again, so
                    // repeated clicks keep moving it.
                    if (pos != 0)
                    {
                        var item = listOpPrior.SelectedItem;
                        listOpPrior.Items.Remove(listOpPrior.SelectedItem);
                        listOpPrior.Items.Insert(pos - 1, item);
                        listOpPrior.SelectedItem = item;
                    }
                }
            }
            catch (Exception ERR)
            {
                Logger.Error(ERR);
            }
        }

        private void btMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (listOpPrior.SelectedItem != null)
                {
                    int pos = listOpPrior.Items.IndexOf(listOpPrior.SelectedItem);
                    if (pos < listOpPrior.Items.Count - 1)
                    {
                        var item = listOpPrior.SelectedItem;
                        listOpPrior.Items.Remove(listOpPrior.SelectedItem);
                        listOpPrior.Items.Insert(pos + 1, item);
                        listOpPrior.SelectedItem = item;
                    }
                }
            }
            catch (Exception ERR)
            {
                Logger.Error(ERR);
            }
        }

        private void btExclude_Click(object sender, EventArgs e)
        {
            if (listOpPrior.SelectedItem != null)
            {
                // An excluded operator is saved with rank 0.
                listExcludePriority.Items.Add(listOpPrior.SelectedItem);
                listOpPrior.Items.Remove(listOpPrior.SelectedItem);
            }
        }

        private void btInclude_Click(object sender, EventArgs e)
        {
            if (listExcludePriority.SelectedItem != null)
            {
                // A re-included operator is added at the end of listOpPrior, so it gets the lowest
                // rank.
                listOpPrior.Items.Add(listExcludePriority.SelectedItem);
                listExcludePriority.Items.Remove(listExcludePriority.SelectedItem);
            }
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Nothing is written when the board is inactive or the listener has marked the service
            // disconnected, but the window still closes.
            if (ActiveDevice(IP))
            {
                var data = GetPriorProviders();
                SendDataProtected(IP, MCRequestCommands.OP_PRIOR_WRITE, data);
                data = GetOverflowConfig();
                SendDataProtected(IP, MCRequestCommands.OP_PRIOR_OVERFLOW_CONFIG, data);
                Thread.Sleep(100);
            }
            // The pause is longer than the listener's 50 ms sleep, which gives the loop a chance
            // to see the cancellation before the window goes away.
            this._ctTask.Cancel();
            Thread.Sleep(100);
            Close();
        }

        private void btCancell_Click(object sender, EventArgs e)
        {
            this._ctTask.Cancel();
            Thread.Sleep(100);
            Close();
        }

        private void listOpPrior_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    btRemoveOpPrior_Click(new object(), new EventArgs());
                }
            }
            catch (Exception ERR)
            {
                Logger.Error(ERR);
            }
        }

        private void PriorConfig_Load(object sender, EventArgs e)
        {
            // The occupancy panel stays hidden and disabled, though operator panels are still
            // added to it.
            fpOcupacaoOperadora.Visible = false;
            fpOcupacaoOperadora.Enabled = false;

            try
            {
                if (ActiveDevice(IP))
                {
                    // The listener starts before the read requests are sent, so their replies are
                    // picked up.
                    Task.Factory.StartNew(ListenForData);
                    SendDataProtected(IP, MCRequestCommands.OP_PRIOR_OPERADORE_READ, null);
                    SendDataProtected(IP, MCRequestCommands.OP_PRIOR_LEEWAY_READ, null);
                    SendDataProtected(IP, MCRequestCommands.OP_PRIOR_OVERFLOW_CONFIG_READ, null);
                }
            }
            catch (Exception ERR)
            {
                Logger.Error(ERR);
            }
        }

        private void PriorConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including after the save and cancel buttons have already
            // cancelled; a second Cancel has no further effect.
            this._ctTask.Cancel();
            Thread.Sleep(100);
        }

        private void txtOpPrior_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtOpPrior_TextChanged(object sender, EventArgs e)
        {
        }

        private void btAddOpPrior_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on the listener thread, so every control change goes through Invoke, which waits
        /// until the UI thread has done it. Exceptions thrown inside the Invoke delegate come back
        /// to this thread and are logged by the catch below.
        /// </summary>
        private void OnRequestData(MCRequestCommands request, List<byte> data)
        {
            try
            {
                switch (request)
                {
                    case MCRequestCommands.OP_PRIOR_OPERADORE_READ:
                        if (data != null)
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                listExcludePriority.Items.Clear();
                                listOpPrior.Items.Clear();
                                operadoras.Clear();
                                fpOcupacaoOperadora.Controls.Clear();

                                foreach (byte b in data)
                                {

                                    // Codes 0 and 0xFF and repeats are skipped, so each operator
                                    // appears once and the operadoras keys stay unique.
                                    if (!listExcludePriority.Items.Contains(b) && (b != 0) && (b != 0xff))
                                    {
                                        listExcludePriority.Items.Add(b);
                                        var uc = new UcOperadora();
                                        uc.lblOperadora.Text = (b).ToString("00");
                                        fpOcupacaoOperadora.Controls.Add(uc);
                                        operadoras.Add((b).ToString("00"), uc);
                                    }
                                }
                            }));

                            // Sent only after Invoke has returned, so the lists are filled before
                            // the priority reply can reach Reposition.
                            SendDataProtected(IP, MCRequestCommands.OP_PRIOR_READ, null);
                        }
                        break;
                    case MCRequestCommands.OP_PRIOR_LEEWAY_READ: break;
                    case MCRequestCommands.OP_PRIOR_READ:
                        if (data != null)
                        {
                            List<byte> prior = new List<byte>();
                            List<byte> op = new List<byte>();

                            // Reads up to ten (operator, rank) pairs from the first 20 bytes and
                            // stops at the first operator 0. A shorter reply with no earlier 0
                            // throws, and the exception is logged. For example, 5,1, 7,0, 3,2, 0
                            // gives op {5, 7, 3} and prior {1, 0, 2}.
                            for (int i = 0; i < 20; i += 2)
                            {
                                if (data[i] != 0)
                                {
                                    op.Add(data[i]);
                                    prior.Add(data[i + 1]);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            this.Invoke(new MethodInvoker(() => { Reposition(op, prior); }));
                        }
                        break;
                    case MCRequestCommands.OP_PRIOR_OVERFLOW_CONFIG_READ:
                        if (data != null)
                            this.Invoke(new MethodInvoker(() =>
                            {
                                // Bit 1 sets intra overflow and bit 2 provider overflow; bit 0 is
                                // not read.
                                chOverflowIntra.Checked = ((data[0] & 0x02) != 0);
                                chOverflowProv.Checked = ((data[0] & 0x04) != 0);
                            }));
                        break;
                    default: break;
                }
            }
            catch (Exception ERR)
            {
                Logger.Error(ERR);
            }
        }

        /// <summary>
        /// Builds (operator, rank) pairs: ranks 1, 2 and so on follow listOpPrior order, excluded
        /// operators get rank 0, and zeros then fill up to 20 bytes. For example, ranked 5 and 3
        /// with 7 excluded give 5,1, 3,2, 7,0 and fourteen zeros. More than ten operators give more
        /// than 20 bytes, since nothing is cut.
        /// </summary>
        private List<byte> GetPriorProviders()
        {
            try
            {
                var result = new List<byte>();
                byte i = 1;
                foreach (object o in listOpPrior.Items)
                {
                    if (o != null)
                    {
                        result.Add((byte)o);
                        result.Add(i);
                        i++;
                    }
                }

                foreach (object o in listExcludePriority.Items)
                {
                    if (o != null)
                    {
                        result.Add((byte)o);
                        result.Add(0);
                        i++;
                    }
                }

                for (var k = result.Count; k < 20; k++)
                {
                    result.Add(0);
                }

                return result;
            }
            catch (Exception ERR)
            {
                Logger.Error(ERR);
                // On failure ten 0xFF bytes are returned, and btSave_Click still sends them.
                return new List<byte>() { (255), (255), (255), (255), (255), (255), (255), (255), (255), (255) };
            }
        }

        private List<byte> GetOverflowConfig()
        {
            // Bit 0 is always set; with both boxes checked the result is 0x01 | 0x02 | 0x04 =
            // 0x07.
            int result = 0x01;
            result |= chOverflowIntra.Checked ? 2 : 0;
            result |= chOverflowProv.Checked ? 4 : 0;
            return new List<byte>() { (byte)result };
        }

        private bool ActiveDevice(string ip)
        {
            try
            {
                // Any exception, including a broken channel, is reported as an inactive device.
                lock (serviceWcf)
                    return ServiceConnected && serviceWcf.Active(ip);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void SendDataProtected(string ip, MCRequestCommands request, List<byte> data)
        {
            try
            {
                // Failures are only logged, so callers cannot tell whether the request was sent.
                lock (serviceWcf)
                    serviceWcf.SendData(ip, request, data);
            }
            catch (Exception ERR)
            {
                Logger.Error(ERR);
            }
        }

        /// <summary>
        /// Hands the service's replies from this board to OnRequestData until _ctTask is cancelled.
        /// One call at a time on the channel (Mono's channel mixes up concurrent calls), as in
        /// SendDataProtected; none once cancelled, when the window that opens next may be listening.
        /// </summary>
        private void ListenForData()
        {
            while (!_ctTask.IsCancellationRequested)
            {
                try
                {
                    var data = new List<DataStruct>();
                    // The lock is released before replies are dispatched. OnRequestData waits on
                    // the UI thread through Invoke, while the UI thread may be waiting for this
                    // lock in SendDataProtected, so holding the lock there would stall both.
                    lock (serviceWcf)
                        if (!_ctTask.IsCancellationRequested && serviceWcf.DataAvaliable())
                            data = serviceWcf.GetData();
                    foreach (var d in data)
                        if (d.Ip == IP)
                            OnRequestData(d.Identifier, d.Data);
                    Thread.Sleep(50);
                }
                catch (Exception)
                {
                    // Any failure ends the loop for good and marks the service disconnected, so a
                    // later Save sends nothing.
                    ServiceConnected = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Walks op and prior in step, so i advances even for operators not in the excluded list.
        /// Rank r is inserted at index r - 1, so ranks must arrive in ascending order from 1. With
        /// op {5, 3} and prior {1, 2}, 5 goes to index 0 and 3 to index 1. A first rank of 2 into
        /// an empty list throws, and OnRequestData logs it. Rank 0 leaves the operator excluded.
        /// </summary>
        private void Reposition(IEnumerable<byte> op, IList<byte> prior)
        {
            var i = 0;
            foreach (byte b in op)
            {
                if (listExcludePriority.Items.Contains(b))
                {
                    int lgPos = listExcludePriority.Items.IndexOf(b);
                    object itemOp = listExcludePriority.Items[lgPos];

                    if (prior[i] != 0)
                    {
                        listExcludePriority.Items.Remove(itemOp);
                        listOpPrior.Items.Insert(prior[i] - 1, itemOp);
                    }
                }
                i++;
            }
        }
    }
}
