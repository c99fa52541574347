namespace Eden.Share.Win32
{
    /// <summary>
    /// Values are the low word of the WM_ACTIVATE wParam; only 0, 1 and 2 are defined.
    /// </summary>
    public enum WindowActiveFlags
    {
        /// <summary>
        /// WA_INACTIVE
        /// </summary>
        WA_INACTIVE = 0,
        /// <summary>
        /// WA_ACTIVE
        /// </summary>
        WA_ACTIVE = 1,
        /// <summary>
        /// WA_CLICKACTIVE
        /// </summary>
        WA_CLICKACTIVE = 2
    }
}
