using System.Runtime.InteropServices;

namespace Eden.Share.Win32
{
    #region STRINGBUFFER

    /// <summary>
    /// Documents the TVN_GETINFOTIP[A|W] notification code specific structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct STRINGBUFFER
    {
        /// <summary>The information tip text</summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szText;
    }

    #endregion
}
