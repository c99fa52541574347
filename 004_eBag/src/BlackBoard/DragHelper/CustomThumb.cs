/*
 * A Thumb that also holds a DragDirection, so drag handlers can read which way this handle drags.
 */
using eBag.BlackBoard.ViewModel;
using System.Windows.Controls.Primitives;

namespace eBag.BlackBoard.DragHelper
{
    /// <summary>
    /// 自定义Thumb，增加拖拽方向属性
    /// </summary>
    public class CustomThumb : Thumb
    {
        public DragDirection DragDirection
        {
            get;
            set;
        }
    }
}
