/*
 * Paints fixed coordinate axes on a 512×512 white panel. The origin sits at (256,256) and there
 * are 32 pixels per unit. The X axis is labelled -8 to 7 and the Y axis 7 to -8, with 0 only on
 * the Y axis. All drawing uses hard-coded pixel positions, whatever the control's actual size.
 */
using eBag.GeometricDrawing;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eBag.GeometricDrawing.UserData
{
    public  class FunctionPanel : UserControl
    {
        public FunctionPanel()
        {
            InitializeComponent();
            SetStyle
            (
                ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer,
                true
            );
            // Set after InitializeComponent, so this size replaces the designer default.
            this.Size = new Size(512, 512);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.CompositingQuality = CompositingQuality.HighQuality;
            DrawCoordinate(g);
        }

        public void AddFunction()
        {

        }
        //绘制坐标轴
        private void DrawCoordinate(Graphics graphics)
        {
            //X坐标轴
            Pen p = new Pen(Color.Black, 3f);
            // The arrow cap applies only to the two axis lines. The Y line is drawn from bottom to
            // top so its arrow points up, and the cap is reset to Flat before the ticks.
            p.EndCap = LineCap.ArrowAnchor;
            graphics.DrawLine(p, new Point(0, 256), new Point(512, 256));
            //Y坐标轴
            graphics.DrawLine(p, new Point(256, 512), new Point(256, 0));
            p.EndCap = LineCap.Flat;
            // Sixteen ticks per axis: X ticks at x = 32*i rise 5 px; Y ticks at y = 32*(i+1)
            // extend 5 px to the right.
            for (int i = 0; i < 16; i++)
            {

                //X坐标轴上横线
                graphics.DrawLine(p, new Point(32 * i, 256), new Point(32 * i, 251));
                // i = 8 is the origin, x = 256. Its X label is skipped so that the Y axis's "0" at
                // (261,256) is not duplicated.
                if (i - 8 != 0)
                {
                    graphics.DrawString((i - 8).ToString(), new Font("Microsoft YaHei UI", 8), new SolidBrush(Color.Black), new PointF(32 * i, 251), new StringFormat());
                }
                //Y坐标轴上竖线
                graphics.DrawLine(p, new Point(256, 32 * (i + 1)), new Point(261, 32 * (i + 1)));
                // The Y label text 7 - i is drawn beside its tick at y = 32*(i +
                // 1).
                graphics.DrawString(((7 - i)).ToString(), new Font("Microsoft YaHei UI", 8), new SolidBrush(Color.Black), new PointF(261, 32 * (i + 1)), new StringFormat());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FunctionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "FunctionPanel";
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
    }
}
