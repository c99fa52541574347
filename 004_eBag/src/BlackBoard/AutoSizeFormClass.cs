using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace eBag.BlackBoard
{
    /// <summary>
    /// 控件自适应: records the bounds of every control inside a container, then scales them by
    /// how much the container itself was resized. Fonts are left to the caller.
    /// </summary>
    public class AutoSizeFormClass
    {
        private readonly List<KeyValuePair<Control, Rectangle>> _initialBounds = new List<KeyValuePair<Control, Rectangle>>();

        private Size _initialSize;

        /// <summary>
        /// 记录容器及其中所有控件的初始位置和大小
        /// </summary>
        public void controllInitializeSize(Control container)
        {
            _initialSize = container.Size;
            _initialBounds.Clear();
            AddControls(container);
        }

        /// <summary>
        /// 按容器当前大小与初始大小之比缩放其中的控件，外层控件先于内层
        /// </summary>
        public void controlAutoSize(Control container)
        {
            if (_initialSize.Width == 0 || _initialSize.Height == 0)
            {
                return;
            }
            float widthScale = (float)container.Width / _initialSize.Width;
            float heightScale = (float)container.Height / _initialSize.Height;
            foreach (var item in _initialBounds)
            {
                Rectangle bounds = item.Value;
                item.Key.Bounds = new Rectangle((int)(bounds.X * widthScale), (int)(bounds.Y * heightScale),
                    (int)(bounds.Width * widthScale), (int)(bounds.Height * heightScale));
            }
        }

        private void AddControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                _initialBounds.Add(new KeyValuePair<Control, Rectangle>(control, control.Bounds));
                AddControls(control);
            }
        }
    }
}
