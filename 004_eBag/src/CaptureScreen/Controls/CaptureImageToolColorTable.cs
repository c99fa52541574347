/*
 * Supplies fixed colours for the capture toolbar through virtual read-only properties, each backed
 * by a static readonly field, so every instance returns the same values and a subclass can change
 * them only by overriding the property.
 */
using System.Drawing;
using System.Windows.Forms;

namespace eBag.CaptureScreen.Controls
{
    /// <summary>
    /// 截图工具颜色表
    /// </summary>
    public class CaptureImageToolColorTable
    {
        public CaptureImageToolColorTable() { }
        #region 属性定义
        //截图工具边框颜色
        private static readonly Color _borderColor = Color.FromArgb(235, 245, 255);
        /// <summary>
        /// Border, hover, pressed and text colours all use RGB 235,245,255; only the normal
        /// background, 229,243,251, differs.
        /// </summary>
        public virtual Color BorderColor { get { return _borderColor; } }
        //截图工具背景颜色
        private static readonly Color _backColorNormal = Color.FromArgb(229, 243, 251);
        public virtual Color BackColorNormal { get { return _backColorNormal; } }
        private static readonly Color _backColorHover = Color.FromArgb(235, 245, 255);
        public virtual Color BackColorHover { get { return _backColorHover; } }
        private static readonly Color _backColorPressed = Color.FromArgb(235, 245, 255);
        public virtual Color BackColorPressed { get { return _backColorPressed; } }
        //截图工具文字颜色
        private static readonly Color _foreColor = Color.FromArgb(235, 245, 255);
        public virtual Color ForeColor { get { return _foreColor; } }
        #endregion
    }
}
