using System;
using System.Runtime.InteropServices;

namespace ralsaTor.LinkAssistant
{
    internal static class InteropMethods
    {
        /// <summary>
        /// Copies length bytes from source to destination (kernel32)
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
        public static extern void CopyMemory(IntPtr destination, IntPtr source, int length);
    }
}
