/*
 * A small colour swatch, 16x16 by default, that fills itself with BackColor and draws a one-pixel
 * BorderColor frame with a white frame just inside it. It repaints when BorderColor changes or the
 * control is resized.
 */
using System.Drawing;
using System.Windows.Forms;

namespace eBag.CaptureScreen.Controls
{
    /// <summary>
    /// 颜色标签（带边框）
    /// </summary>
    public class ColorLabel : Control
    {
        public ColorLabel()
        {
            SetStyles();
        }

        Color _borderColor = Color.FromArgb(65, 173, 236);
        /// <summary>
        /// The DefaultValue lets the designer skip serialising the blue default; the setter
        /// invalidates so the new colour shows on the next paint.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "65, 173, 236")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(16, 16);
            }
        }

        private void SetStyles()
        {
            // Double buffering with all painting done in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints the whole swatch on every resize.
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer,
                true);
            UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rect = ClientRectangle;
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, rect);
            }
            ControlPaint.DrawBorder(g, rect, _borderColor, ButtonBorderStyle.Solid);
            // Shrinks the rectangle by one pixel per side, e.g. 16x16 at (0,0) becomes 14x14 at
            // (1,1), so the white ring sits just inside the coloured one.
            rect.Inflate(-1, -1);//内缩1个单位
            ControlPaint.DrawBorder(g, rect, Color.White, ButtonBorderStyle.Solid);
        }
    }
}
