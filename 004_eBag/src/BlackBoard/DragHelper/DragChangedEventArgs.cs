/*
 * Routed event arguments for an ongoing thumb drag, carrying the element's new bounds and,
 * optionally, the element being dragged.
 */
using System.Windows;

namespace eBag.BlackBoard.DragHelper
{
    /// <summary>
    /// Thumb拖拽中事件
    /// </summary>
    public class DragChangedEventArgs : RoutedEventArgs
    {
        public DragChangedEventArgs(RoutedEvent @Event, Rect NewBound, object Target = null)
                    : base(@Event)
        {
            this.NewBound = NewBound;
            // Target defaults to null, so DragTargetElement stays null when no element is passed.
            DragTargetElement = Target;
        }
        /// <summary>
        /// 拖动改变之后的值
        /// </summary>
        public Rect NewBound { get; private set; }

        /// <summary>
        /// 拖拽的元素
        /// </summary>
        public object DragTargetElement { get; private set; }
    }
}
