/*
 * Sequential-layout copy of the Win32 HELPINFO structure that WM_HELP carries; the field order
 * matches the native struct, so reordering it breaks marshaling.
 */
using System.Runtime.InteropServices;

namespace Eden.Share.Win32
{
    #region HELPINFO

    /// <summary>
    /// WM_HELP[NC] message specific struct
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct HELPINFO
    {
        private uint cbSize;

        private int iContextType;

        private int iCtrlId;

        private System.IntPtr hItemHandle;

        private uint dwContextId;

        private POINT MousePos;
    }

    #endregion
}
