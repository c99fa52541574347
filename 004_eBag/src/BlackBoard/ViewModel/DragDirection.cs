namespace eBag.BlackBoard.ViewModel
{
    /// <summary>
    /// The handle a CustomThumb stands for: MiddleCenter moves the element, the others resize it
    /// from that corner or edge.
    /// </summary>
    public enum DragDirection
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
