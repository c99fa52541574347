using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eBag.Helper
{
    /// <summary>
    /// user32 and winmm calls of the toolbar
    /// </summary>
    public static class Win32Api
    {
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern void KeybdEvent(Keys bVk, byte bScan, int dwFlags, int dwExtraInfo);

        [DllImport("winmm.dll", CharSet = CharSet.Unicode)]
        public static extern bool sndPlaySound(string pszSound, int fuSound);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
    }
}
