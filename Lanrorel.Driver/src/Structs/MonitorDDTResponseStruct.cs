using System.Runtime.InteropServices;

namespace Lanrorel.Driver.Structs
{
    /// <summary>
    /// Reply to GET_DevicesRegistersRequest: one byte per register, in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MonitorDDTResponseStruct
    {
        public byte Location1;
        public byte Location2;
        public byte MountTop;
        public byte MountBottom;
    }
}
