/*
 * Provides a 170×60 share button control that republishes its inner button's click as the
 * ButtonSendScreenClick event and can clip itself to a rounded rectangle. The designer part wires
 * the click to sendScreenClick_Click, which looks up handlers in the control's Events list by a
 * static key. SetWindowRegion reads the current Width and Height, so call it after the control has
 * its final size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eBag.CaptureScreen.Controls
{
    /// <summary>
    /// 截屏分享
    /// </summary>
    public partial class SendScreen : UserControl
    {
        #region 事件
        /// <summary>
        /// Static key shared by every SendScreen; add, remove and raise must all use this same
        /// object.
        /// </summary>
        private static readonly object EventButtonSendScreenClick = new object();

        public event EventHandler ButtonSendScreenClick
        {
            add { Events.AddHandler(EventButtonSendScreenClick, value); }
            remove { Events.RemoveHandler(EventButtonSendScreenClick, value); }
        }
        #endregion
        //设置圆角
        public void SetWindowRegion()
        {
            var graphicsPath = new GraphicsPath();
            var rect = new Rectangle(0, 0, this.Width, this.Height);
            // Radius 12 is used here; the new Region replaces any earlier one, and pixels outside
            // the path are clipped from the control.
            graphicsPath = GetRoundedRectPath(rect, 12);
            this.Region = new Region(graphicsPath);
        }

        private readonly Color _backColorNormal = Color.FromArgb(217, 217, 217);
        private RadioButton _checkedRadioButton;
        private int _subcheckCount = 1;
        public SendScreen()
        {
            InitializeComponent();
        }
        #region 重写方法
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        #endregion
        [Browsable(false)]
        public int SubCheckCount
        {
            // Nothing in this class changes the field, so this returns 1.
            get { return _subcheckCount; }
        }
        private void sendScreenClick_Click(object sender, EventArgs e)
        {
            var handler = Events[EventButtonSendScreenClick] as EventHandler;
            handler?.Invoke(this, e);
        }

        #region 设置圆角
        GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // Each corner arc is traced in a square whose side equals the radius argument; for
            // 170×60 and 12 the squares sit at (0,0), (158,0), (158,48) and (0,48), and AddArc
            // joins consecutive arcs with straight edges.
            int diameter = radius;
            //绘制
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();

            // 左上角
            path.AddArc(arcRect, 180, 90);

            // 右上角
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);

            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            path.CloseFigure();
            return path;
        }
        #endregion     
    }
}
