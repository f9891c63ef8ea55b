using System;
using System.IO;
using System.Net.Sockets;

namespace Lanrorel.ConnectionTester
{
    /// <summary>
    /// Shared connection types and callback signatures used by the connection tester.
    /// </summary>
    public class ConstTypes
    {
        public class Connection
        {
            public Socket ConnSocket;
            public Stream NetStream;
            public Stream BuffStream;

            /// <summary>
            /// Closes the outermost stream first, then the inner stream, then the socket. Null
            /// members are skipped and close errors are swallowed, so calling this twice does not
            /// throw; the inner stream and the socket are closed even when the outer stream throws.
            /// </summary>
            public void Terminate()
            {
                try
                {
                    try { if (BuffStream != null) { BuffStream.Close(); } }
                    finally
                    {
                        if (NetStream != null) { NetStream.Close(); }
                        if (ConnSocket != null) { ConnSocket.Close(); }
                    }
                }
                catch (Exception)
                {
                    //ignore close errors
                }
            }
        }

        /// <summary>
        /// Status keeps its default, Created, and DevConnection stays null until a connection is
        /// made.
        /// </summary>
        public class ConnectionDevice
        {
            public string IP;
            public int Port;
            public ConnectionStatus Status;
            public Connection DevConnection;

            public ConnectionDevice(string ip, int port)
            {
                IP = ip;
                Port = port;
            }
        }

        /// <summary>
        /// Created is the default value (0), so new devices start in this state.
        /// </summary>
        public enum ConnectionStatus
        {
            Created, 
            Connecting, 
            Connected, 
            Failure, 
            Closed,
            Cancelled
        }

        public enum ConnectionControlSteps
        {
            CreateTask, 
            StartConnection, 
            HandleConnection, 
            HandleFailure, 
            CloseConnection
        }

        /// <summary>
        /// Every callback is keyed by the device IP string.
        /// </summary>
        public delegate void ReceiveDataDelegate(string ip, byte[] arrayData);
        /// <summary>
        /// Returns the next bytes to send to the device at that IP.
        /// </summary>
        public delegate byte[] SendDataDelegate(string ip);
        public delegate void OnStatusChange(string ip, ConnectionStatus st);
        public delegate void RemoveItemDelegate(string ip);
        public delegate void MessageDelegate(string ip, string message);
    }
}
