namespace eBag.GeometricDrawing.UserData
{
    /// <summary>
    /// Which part of a ruler, set square or protractor a press grabbed.
    /// </summary>
    public enum AnchorPoint
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Rotation,
        Center,
        dragToDraw
    }
}
