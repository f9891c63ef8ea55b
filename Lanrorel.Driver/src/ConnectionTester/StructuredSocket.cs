/*
 * Keeps one TCP client link to an IP and port open on a background task. Start launches a step
 * loop that creates a socket with keep-alive, connects, and then each cycle polls for incoming
 * bytes and asks for outgoing ones. On any failure the loop closes the link and starts over.
 * Received bytes go out through ReceiveData, SendData supplies bytes to write, and status changes
 * are reported through ChangeStatus and MessageEvent, all raised on the loop's task thread. Stop
 * cancels the shared token source, which makes the loop close the link and exit; Start may then
 * run it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ConnectionStatus = Lanrorel.ConnectionTester.ConstTypes.ConnectionStatus;
using ConnectionControlStep = Lanrorel.ConnectionTester.ConstTypes.ConnectionControlSteps;
using ConnectionDevice = Lanrorel.ConnectionTester.ConstTypes.ConnectionDevice;

namespace ConnectionTester
{
    /// <summary>
    /// Every event handler runs synchronously inside the loop, so a slow handler delays the next
    /// read or write on the link.
    /// </summary>
    class StructuredSocket : IDisposable
    {
        #region Events

        public event Lanrorel.ConnectionTester.ConstTypes.MessageDelegate MessageEvent;
        public event Lanrorel.ConnectionTester.ConstTypes.OnStatusChange ChangeStatus;
        /// <summary>
        /// Handlers get the device IP and a new array holding exactly the bytes of one read.
        /// </summary>
        public event Lanrorel.ConnectionTester.ConstTypes.ReceiveDataDelegate ReceiveData;
        /// <summary>
        /// Asked once per connected cycle; the returned bytes are written, and null or an empty
        /// array sends nothing.
        /// </summary>
        public event Lanrorel.ConnectionTester.ConstTypes.SendDataDelegate SendData;
        #endregion

        #region Private Fields
        /// <summary>
        /// Sets the read array size, the BufferedStream buffer and the largest chunk per write; the
        /// stream buffer is fixed at connect time, the other two follow the current value.
        /// </summary>
        private int _bufferSize = 4096;
        /// <summary>
        /// Timeouts are in milliseconds and are copied to the socket in Create and to the stream in
        /// Connect, so a change applies from the next reconnect.
        /// </summary>
        private int _timeOutRead = 500;
        private int _timeOutWrite = 500;
        /// <summary>
        /// Both keep-alive values are packed into the IOControl block in Create, so changes reach
        /// only sockets created afterwards.
        /// </summary>
        private uint _keepAliveInterval = 1000;
        private uint _keepAliveRetry = 500;
        private bool _running;
        private int _timeBetwweenCycles;
        private ConnectionStatus _currentStatus;
        /// <summary>
        /// Reset in Create and set by ConnectCallback whether EndConnect succeeded or threw, so
        /// Connect's wait ends in both cases.
        /// </summary>
        private ManualResetEvent _connectDone = new ManualResetEvent(false);
        /// <summary>
        /// Write-only: a value equal to the current status raises nothing; otherwise ChangeStatus
        /// fires first, then the text message, and _currentStatus is updated last, so handlers that
        /// read Status still see the old value.
        /// </summary>
        private ConnectionStatus _nextStatus
        {
            set
            { 
                if (value != _currentStatus)
                { 
                    if (ChangeStatus != null)
                    { 
                        ChangeStatus(_dev.IP, value);
                    }

                    switch (value)
                    { 
                        case ConnectionStatus.Created:
                            Message("Socket Created");
                            break;
                        case ConnectionStatus.Connecting:
                            Message("Connection Started");
                            break;
                        case ConnectionStatus.Connected:
                            Message("Established Connection");
                            break;
                        case ConnectionStatus.Failure:
                            Message("Connection Failure");
                            break;
                        case ConnectionStatus.Closed:
                            Message("Connection Closed");
                            break;                        
                    }

                    _currentStatus = value;
                }
            }
        }

        /// <summary>
        /// Shared by Start, Stop, TaskControl and Connect; Start replaces it only once it has been
        /// cancelled.
        /// </summary>
        private CancellationTokenSource cancel;
        private ConnectionDevice _dev;
        private bool _cancelConnnect;
        #endregion
        #region Constructor

        public StructuredSocket(string ip, int port)
        {
            _dev = new ConnectionDevice(ip, port);
            cancel = new CancellationTokenSource();
        }

        #endregion
        #region Public Fields

        /// <summary>
        /// True only while the status is Connected, which is set as the HandleConnection step
        /// begins, before its first read.
        /// </summary>
        public bool Connected {
            get
            {
                return this.Status == ConnectionStatus.Connected;
            }
        }

        public ConnectionStatus Status {
            get
            {
                return this._currentStatus;
            }
        }

        public bool IsRunning { 
            get { 
                return _running; 
            }
        }

        public string IP {
            get { 
                return _dev.IP; 
            }
        }

        public int Port { 
            get { 
                return _dev.Port; 
            }
        }

        public int BufferSize {

            get
            {
                return this._bufferSize;
            }
            set
            {
                this._bufferSize = value;
            }
        }

        public uint KeepAliveInterval {

            get
            {
                return this._keepAliveInterval;
            }
            set
            {
                this._keepAliveInterval = value;
            }
        }

        public uint KeepAliveRetry
        {
            get
            {
                return this._keepAliveRetry;
            }
            set
            {
                this._keepAliveRetry = value;
            }
        }

        public int ReceiveTimeOut 
        { 
            get 
            { 
                return _timeOutRead; 
            }
            set
            { 
                _timeOutRead = value; 
            }
        }

        public int SendTimeOut 
        { 
            get 
            { 
                return _timeOutWrite; 
            }
            
            set 
            { 
                _timeOutWrite = value; 
            }
        }

        /// <summary>
        /// This is the wait after a failed connect before the next attempt. The other steps do not
        /// wait, so a connected link runs at the pace of its reads.
        /// </summary>
        public int MilisecondsBetweenCycles { 
            get 
            { 
                return _timeBetwweenCycles; 
            }
            set 
            { 
                _timeBetwweenCycles = value; 
            }
        }

        #endregion
        #region Private Methods

        #region Start Method

        /// <summary>
        /// The loop runs on its own long-running task (a pool thread held for good delays the
        /// connection). A later exception thrown inside the task is not caught by this try block.
        /// A Start after Stop takes a new token source, so the socket can be started again.
        /// </summary>
        public void Start()
        {
            try
            {
                if (cancel.IsCancellationRequested)
                {
                    cancel = new CancellationTokenSource();
                }
                Task.Factory.StartNew(() =>
                {
                    // Passing the _dev field by ref means every Connection object the steps create
                    // is stored on _dev itself.
                    TaskControl(ref _dev, cancel);
                }, TaskCreationOptions.LongRunning);
            }
            catch (Exception)
            { 
            
            }
        }

        #endregion
        #region Stop Method
        /// <summary>
        /// Only signals the token: the method returns before the loop has closed the link;
        /// IsRunning turns false once the loop exits.
        /// </summary>
        public void Stop()
        {
            if (cancel != null)
            {
                cancel.Cancel();
            }
        }

        #endregion
        #region Task Method

        /// <summary>
        /// Runs steps until cancelled, one step per pass, with _nextControl choosing the next;
        /// HandleConnection repeats while it succeeds. Trace of a dropped link: HandleConnection
        /// returns false, then HandleFailure (status Failure), then CloseConnection (status
        /// Closed), and with no cancel the next pass is CreateTask, then StartConnection.
        /// </summary>
        private void TaskControl(ref ConnectionDevice dev, CancellationTokenSource ct)
        {
            ConnectionControlStep _control = ConnectionControlStep.CreateTask;
            ConnectionControlStep _nextControl = ConnectionControlStep.CreateTask;
            _running = true;
            while (true)
            {
                // Cancellation forces the close from any step: one pass runs CloseConnection, and
                // the following pass breaks.
                if (ct.IsCancellationRequested)
                {
                    _nextControl = ConnectionControlStep.CloseConnection;
                }
                if (ct.IsCancellationRequested && _control == ConnectionControlStep.CloseConnection)
                {
                    break;
                }
                // A close without cancellation leads back to a fresh socket, which is how the link
                // reconnects.
                if (!ct.IsCancellationRequested && _control == ConnectionControlStep.CloseConnection)
                {
                    _nextControl = ConnectionControlStep.CreateTask;
                }
                if (_control != _nextControl)
                {
                    _control = _nextControl;
                }
                switch (_control)
                {
                    case ConnectionControlStep.CreateTask:
                        // Create runs before the status changes, so the Created event comes after
                        // the socket exists.
                        Create(ref dev);
                        _nextControl = ConnectionControlStep.StartConnection;
                        _nextStatus = ConnectionStatus.Created;
                        break;
                    case ConnectionControlStep.StartConnection:
                        // Connecting is reported before the blocking connect attempt starts.
                        _nextStatus = ConnectionStatus.Connecting;
                        if (Connect(ref dev))
                        {
                            _nextControl = ConnectionControlStep.HandleConnection;
                        }
                        else
                        {
                            _nextControl = ConnectionControlStep.CreateTask;
                            // The failed socket is closed before Create makes the next one.
                            dev.DevConnection.Terminate();
                            // A failed connect waits this interval (or until Stop) before the next
                            // attempt. This throttles reconnect attempts.
                            ct.Token.WaitHandle.WaitOne(_timeBetwweenCycles);
                        }
                        break;
                    case ConnectionControlStep.HandleConnection:
                         // Set on every pass, but only the first pass raises events because the
                         // setter ignores repeats.
                         _nextStatus = ConnectionStatus.Connected;
                        if (!HandleConnection(ref dev))
                        {
                            _nextControl = ConnectionControlStep.HandleFailure;
                        }
                        break;
                    case ConnectionControlStep.HandleFailure:
                        // This step does no I/O; it spends one pass reporting Failure before the
                        // close.
                        _nextStatus = ConnectionStatus.Failure;
                        _nextControl = ConnectionControlStep.CloseConnection;
                        break;
                    case ConnectionControlStep.CloseConnection:
                        _nextStatus = ConnectionStatus.Closed;
                        CloseConnection(ref dev);
                        break;
               }
            }
            _running = false;
        }

        #endregion
        #region Create Method

        /// <summary>
        /// Builds a new Connection object each time, so streams from the previous link are replaced
        /// rather than reused.
        /// </summary>
        private void Create(ref ConnectionDevice dev)
        {

            // Cleared here so a signal left over from the previous attempt cannot end the next
            // Connect wait early.
            _connectDone.Reset();
            uint keepAliveOn = 1;

            dev.DevConnection = new Lanrorel.ConnectionTester.ConstTypes.Connection();
            dev.DevConnection.ConnSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
            {
                ReceiveTimeout = _timeOutRead,
                SendTimeout = _timeOutWrite
            };

            int size = sizeof(uint);
            byte[] inOptionValues = new byte[size * 3]; // 4 * 3 = 12

            // Three 4-byte values in native byte order: the on flag 1, then _keepAliveInterval,
            // then _keepAliveRetry, in the field order of the Windows tcp_keepalive structure (on,
            // idle time, probe interval, in milliseconds); with the defaults the block holds 1,
            // 1000, 500.
            System.Array.Copy(BitConverter.GetBytes(keepAliveOn), 0, inOptionValues, 0, size);
            System.Array.Copy(BitConverter.GetBytes(_keepAliveInterval), 0, inOptionValues, size, size);
            System.Array.Copy(BitConverter.GetBytes(_keepAliveRetry), 0, inOptionValues, size * 2, size);

            dev.DevConnection.ConnSocket.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);
        }

        #endregion
        #region Connect Method

        private bool Connect(ref ConnectionDevice dev)
        {
            try
            {
                bool result = false;
                if (dev.DevConnection.ConnSocket != null && !dev.DevConnection.ConnSocket.Connected)
                {
                    // The socket is passed as the state object so ConnectCallback can call
                    // EndConnect on it.
                    dev.DevConnection.ConnSocket.BeginConnect(dev.IP, dev.Port, ConnectCallback, dev.DevConnection.ConnSocket);
                    // Checks the event for 1 ms then sleeps 10 ms, so Stop is noticed within about
                    // 11 ms; the wait ends only when the callback runs or cancellation is
                    // requested.
                    while (!cancel.IsCancellationRequested && !_connectDone.WaitOne(1))
                    {
                        Thread.Sleep(10);
                    }
                    if (cancel.IsCancellationRequested)
                    {
                        dev.DevConnection.ConnSocket.Close();
                        return false;
                    }

                    // Still false after a refused or unreachable connect, because EndConnect threw
                    // in the callback; the method then returns false and the loop waits and
                    // retries.
                    if (dev.DevConnection.ConnSocket.Connected)
                    {
                        // The stream owns the socket (true), so closing the stream also closes the
                        // socket.
                        dev.DevConnection.NetStream = new NetworkStream(dev.DevConnection.ConnSocket, true)
                        {
                            WriteTimeout = _timeOutWrite,
                            ReadTimeout = _timeOutRead
                        };

                        // Reads in HandleConnection go through this buffer, while writes go
                        // straight to NetStream.
                        dev.DevConnection.BuffStream = new System.IO.BufferedStream(dev.DevConnection.NetStream, _bufferSize);

                        result = true;
                     }
                }

                return result;
            }
            catch (Exception)
            {
                // Any exception counts as a failed attempt, which sends the loop to terminate the
                // socket and retry.
                return false;
            }
        }
        #endregion
        #region HandleConnection Method

        /// <summary>
        /// One cycle does at most one read and then one send pass; false sends the loop into the
        /// failure and reconnect path.
        /// </summary>
        private bool HandleConnection(ref ConnectionDevice dev)
        {
            try
            {
                bool result = false;
                // Missing streams or socket mean the connect step did not finish, which is treated
                // as a failure.
                if (dev.DevConnection.BuffStream == null || dev.DevConnection.NetStream == null || dev.DevConnection.ConnSocket == null) {
                    return false;
                }

                // A dropped socket or a closed stream leaves result false, so the step fails.
                if (dev.DevConnection.ConnSocket.Connected && dev.DevConnection.BuffStream.CanRead && dev.DevConnection.BuffStream.CanWrite) {

                    byte[] inData = new byte[_bufferSize];
                    

                    // With bytes already waiting the read starts at once; otherwise Poll waits up
                    // to 400000 µs (400 ms) for data or a close, and if neither comes the read is
                    // skipped, so an idle cycle takes about 400 ms.
                    if (dev.DevConnection.ConnSocket.Available > 0 || dev.DevConnection.ConnSocket.Poll(400000, SelectMode.SelectRead)) {

                        // A read of 0 bytes after the poll means the peer closed the link, so the
                        // step fails and the loop reconnects. Read never returns -1.
                        int rd = dev.DevConnection.BuffStream.Read(inData, 0, _bufferSize);
                        if (rd == 0)
                        {
                            return false;
                        }

                        if (rd != -1)
                        {

                            if (ReceiveData != null)
                            {

                                // Example: a read of 37 bytes into a 4096-byte array yields a
                                // 37-byte copy; the copy is made only when ReceiveData has
                                // subscribers.
                                byte[] dataRd = new byte[rd];

                                System.Array.ConstrainedCopy(inData, 0, dataRd, 0, rd);

                                ReceiveData(_dev.IP, dataRd);

                            }
                        }
                    }

                    if (SendData != null)
                    {

                        // Called every cycle, whether or not anything was read.
                        byte[] outData = SendData(_dev.IP);

                        if (outData != null) {

                            List<byte> data = outData.ToList();

                            // Splits the data into chunks of at most _bufferSize bytes: 10000
                            // bytes with the default 4096 are written as 4096, 4096 and 1808. A
                            // write that exceeds SendTimeOut throws, and the catch turns that into
                            // a failed step.
                            while (data.Count > 0)
                            {
                                int count = data.Count > _bufferSize ? _bufferSize : data.Count;
                                byte[] buffer = Enumerable.ToArray(Enumerable.Take(data, count));
                                data.RemoveRange(0, count);

                                dev.DevConnection.NetStream.Write(buffer, 0, count);
                            }
                        }
                    }

                    // This returns true even when nothing was read or sent. Only an exception, a
                    // dropped socket or a link the peer closed makes the step fail.
                    result = true;
                }
                
                return result;    
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        #region CloseConnection Method

        /// <summary>
        /// Closes from the outer stream inward; closing the BufferedStream also closes NetStream
        /// and, through its socket ownership, the socket, so the later checks find them closed and
        /// skip them. Exceptions are swallowed so the loop always moves on to the next step.
        /// </summary>
        private void CloseConnection(ref ConnectionDevice dev)
        {
            try
            {
                if (dev.DevConnection.BuffStream != null)
                {
                    if (dev.DevConnection.BuffStream.CanRead)
                    {
                        dev.DevConnection.BuffStream.Flush();
                    }
                    dev.DevConnection.BuffStream.Close();
                }
                if (dev.DevConnection.NetStream != null)
                {
                    if (dev.DevConnection.NetStream.CanRead)
                    {
                        dev.DevConnection.NetStream.Flush();
                    }
                    dev.DevConnection.NetStream.Close();
                }
                if (dev.DevConnection.ConnSocket != null && dev.DevConnection.ConnSocket.Connected)
                {
                    dev.DevConnection.ConnSocket.Close();
                }
            }
            catch (Exception)
            { 
            }
        }
        #endregion
        #region Message Method
        /// <summary>
        /// Raises MessageEvent with the device IP; does nothing when there are no subscribers.
        /// </summary>
        private void Message(string message)
        {
            if (MessageEvent != null)
            {
                MessageEvent(_dev.IP, message);
            }
        }

        #endregion
        #region Connect CallBack Method

        /// <summary>
        /// Runs on a pool thread when the connect completes; an EndConnect exception is swallowed,
        /// and Connect learns the outcome from Socket.Connected.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket s = (System.Net.Sockets.Socket)ar.AsyncState;
                if (s != null)
                {
                    s.EndConnect(ar);
                }
            }
            catch (Exception)
            {
            }
            finally {
                // Setting the event in finally ensures Connect's wait loop ends even when
                // EndConnect throws.
                _connectDone.Set();
            }
        }

        #endregion
        #endregion
        #region Dispose method

        /// <summary>
        /// Only requests the stop; it does not wait for the loop, which closes the link itself on
        /// its next pass.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
        #endregion

        
    }
}
