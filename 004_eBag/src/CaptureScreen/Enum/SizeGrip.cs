namespace eBag.CaptureScreen.Enum
{
    /// <summary>
    /// Which part of a selected rectangle the mouse holds: All moves it, the others resize that
    /// corner or edge.
    /// </summary>
    public enum SizeGrip
    {
        None,
        All,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Top,
        Bottom,
        Left,
        Right
    }
}
