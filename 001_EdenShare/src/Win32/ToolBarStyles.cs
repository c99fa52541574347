namespace Eden.Share.Win32
{
    /// <summary>
    /// Toolbar only styles
    /// </summary>
    public static class ToolBarStyles
    {
        /// <summary>Enable ToolTips.</summary>
        public const int TBSTYLE_TOOLTIPS = 0x0100;
        /// <summary>Flat buttons, text below icons. Requires comctl32.dll version 4.70 or later. </summary>
        public const int TBSTYLE_FLAT = 0x0800;
        /// <summary>Flat buttons, text to right of icons. Requires comctl32.dll version 4.70 or later. </summary>
        public const int TBSTYLE_LIST = 0x1000;
        /// <summary>Transparent button style. Requires comctl32.dll version 4.70 or later. </summary>
        public const int TBSTYLE_TRANSPARENT = 0x8000;
    }
}
