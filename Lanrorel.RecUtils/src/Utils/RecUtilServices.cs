using System;
using System.Runtime.InteropServices;

namespace Lanrorel.Utils
{
    public static class RecUtilServices
    {
        /// <summary>
        /// Reads a struct laid out as its fields from length bytes at offset; missing bytes read 0.
        /// state is the number of bytes the struct wanted and did not get (0 when complete).
        /// </summary>
        public static T BytesToStruct<T>(byte[] data, int offset, int length, out short state) where T : struct
        {
            var buffer = new byte[Marshal.SizeOf(typeof(T))];
            Array.Copy(data, offset, buffer, 0, Math.Min(buffer.Length, length));
            state = (short)Math.Max(0, buffer.Length - length);
            var handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try { return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T)); }
            finally { handle.Free(); }
        }
    }
}
