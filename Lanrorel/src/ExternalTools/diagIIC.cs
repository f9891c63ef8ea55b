/*
 * Collects diagnostic text in a scrolling text box, one line per call, with byte arrays shown as
 * dashed hex such as "01-AB".
 */
using System;
using System.Windows.Forms;

namespace Lanrorel.ExternalTools
{
    /// <summary>
    /// Diagnostics window: one line a message, bytes in hex.
    /// </summary>
    public class diagIIC : Form
    {
        private readonly TextBox txt = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        public diagIIC()
        {
            Text = "Diagnóstico I2C";
            Controls.Add(txt);
        }

        public void PrintString(string mensagem)
        {
            // Invoke runs the append on the UI thread and waits for it. That lets worker threads
            // call these methods, but only after the window's handle exists.
            Invoke((MethodInvoker)(() => txt.AppendText(mensagem + Environment.NewLine)));
        }

        public void SetMessage(byte[] dados)
        {
            // A null array goes straight to BitConverter, which throws ArgumentNullException. The
            // two methods below print nothing for null instead.
            PrintString(BitConverter.ToString(dados));
        }

        public void PrintI2CString(string mensagem, byte[] dados)
        {
            PrintString("I2C " + mensagem + " " + (dados == null ? "" : BitConverter.ToString(dados)));
        }

        public void PrintTCPString(string mensagem, byte[] dados)
        {
            PrintString("TCP " + mensagem + " " + (dados == null ? "" : BitConverter.ToString(dados)));
        }
    }
}
