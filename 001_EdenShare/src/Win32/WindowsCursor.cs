/*
 * Integer codes for cursor shapes, numbered one after another from 0 to 27 in declaration order
 * with no gaps; they are plain ints rather than an enum, so nothing here rejects an out-of-range
 * code.
 */
namespace Eden.Share.Win32
{
    /// <summary>
    /// This is the enumeration of all the cursor styles that the windows framework
    /// provide.
    /// </summary>
    public static class WindowsCursor
    {
        /// <summary>
        /// Zero is Default, so an int field that is never set holds the default cursor code.
        /// </summary>
        public const int Default = 0;
        public const int AppStarting = 1;
        public const int Arrow = 2;
        public const int Cross = 3;
        public const int Hand = 4;
        public const int Help = 5;
        public const int HSplit = 6;
        public const int IBeam = 7;
        public const int No = 8;
        public const int NoMove2D = 9;
        public const int NoMoveHoriz = 10;
        public const int NoMoveVert = 11;
        public const int PanEast = 12;
        public const int PanNE = 13;
        public const int PanNorth = 14;
        public const int PanNW = 15;
        public const int PanSE = 16;
        public const int PanSouth = 17;
        public const int PanSW = 18;
        public const int PanWest = 19;
        public const int SizeAll = 20;
        public const int SizeNESW = 21;
        public const int SizeNS = 22;
        public const int SizeNWSE = 23;
        public const int SizeWE = 24;
        public const int UpArrow = 25;
        public const int VSplit = 26;
        /// <summary>
        /// Highest code, so checking 0 through WaitCursor covers every constant.
        /// </summary>
        public const int WaitCursor = 27;
    }
}
