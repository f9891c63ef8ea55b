/*
 * Declares the form's nested result and request enums, delegate signatures taking a control, text,
 * flag or progress value, and a device test against the _ipToConnect field.
 */
using System;
using System.Windows.Forms;
using Lanrorel.Portabilidade;
using Lanrorel.ProtocolControl;
using System.Xml.Serialization;
using Lanrorel.RecUtils;
using Lanrorel.ContractsWCF;
namespace Lanrorel
{
    public partial class frmE1 : Form
    {
        public enum RetFir
        {
            OK = 0,
            TimeOut = 1,
            Erro = 2,
            Exception = 3,
            Disconnect = 4
        };
        public enum Request
        {
            Write = 0, Erase, Read, None
        };
        public enum ErrorType
        {
            /// <summary>
            /// Unlike RetFir, OK here is 2 rather than 0, so a default ErrorType value reads as
            /// TimeOut.
            /// </summary>
            TimeOut = 0, Exception, OK
        };

        private delegate void SetAdvanceCallBack(int value, bool visible);
        private delegate void SetControlTextCallback(Control control, string text);
        private delegate void SetEnabledCallback(Control control, bool enable);
        private delegate void SetMessageCallBack(string text);

        /// <summary>
        /// Matches on IP alone, so two devices sharing that IP both match.
        /// </summary>
        private bool IsDeviceToConnect(Device t)
        {
            return t.IP == _ipToConnect;
        }
    }
}
