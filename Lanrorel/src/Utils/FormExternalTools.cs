using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Lanrorel.Utils
{
    public class FormExternalTools
    {
        public delegate void SetIncAdvanceCallBack(int value);
        public delegate void SetAdvanceCallBack(int value, bool visible);
        public delegate void SetMessageCallBack(String text);
        public delegate void SetTextCallback(Label label, String str, bool visible);
        public delegate void SetEnabledCallback(Control control, bool enable);
    }
}
