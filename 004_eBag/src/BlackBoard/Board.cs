using System.Windows.Forms;

namespace eBag.BlackBoard
{
    /// <summary>
    /// 黑板画布: the drawing surface of BlackBoardForm, which paints it in its Paint handler.
    /// Double-buffered, so redrawing the strokes on every mouse move does not flicker.
    /// </summary>
    public class Board : Control
    {
        public Board()
        {
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw,
                true);
            UpdateStyles();
        }
    }
}
