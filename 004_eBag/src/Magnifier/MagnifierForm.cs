/*
 * Covers the primary screen with a borderless topmost form that shows a dimmed screenshot. Through
 * it the form draws either a lit rectangle or a round magnified view of the area under a movable
 * rectangle. Init captures the desktop once, keeps the clean image in ScreenImage, and uses a
 * darkened copy as the background; OnPaint redraws the selected region from ScreenImage on every
 * paint. The mouse handlers share _mouseDown, _mouseDownPoint and SizeGrip. A press inside the
 * rectangle starts a move, each move shifts _selectImageBounds and recomputes SelectImageRect, and
 * a release over the exit icon beside the rectangle closes the form.
 */
using System;
using System.Drawing.Drawing2D;

using System.Drawing;

using eBag.CaptureScreen.Enum;
using Eden.Share.Extensions;


namespace eBag.Magnifier
{
    public class MagnifierForm : System.Windows.Forms.Form
    {

        //------------------------------------------------------
        // Construction
        //------------------------------------------------------

        public MagnifierForm()
        {
            InitializeComponent();

            Init();
        }

        /// <param name="lightType">1 a lit rectangle (聚光灯), 2 the round lens</param>
        public MagnifierForm(int lightType) : this()
        {
            // Set after Init has run. Only painting and the mouse handlers read it, so it takes
            // effect from the first paint.
            _lightType = lightType;
        }

        //------------------------------------------------------
        //
        // Properties
        //
        //------------------------------------------------------

        #region Properties
        internal SizeGrip SizeGrip
        {
            get { return _sizeGrip; }
            set { _sizeGrip = value; }
        }

        internal Rectangle SelectImageRect
        {
            get { return _selectImageRect; }
            set
            {
                _selectImageRect = value;
                if (!_selectImageRect.IsEmpty)
                {
                    // A non-empty value triggers a repaint, so code that moves the rectangle needs
                    // no separate Invalidate. An empty rectangle does not repaint.
                    this.Invalidate();
                }
            }
        }

        internal Bitmap RoundBitmap
        {
            // Holds the last round lens bitmap that OnPaint built, so it can be disposed when the
            // next one replaces it.
            get { return _roundImage; }
            set { _roundImage = value; }
        }
        #endregion

        //------------------------------------------------------
        //
        // Private methods
        //
        //------------------------------------------------------

        #region Private Methods
        private void Init()
        {
            // User painting with double buffering draws each frame off-screen, which avoids
            // flicker while the rectangle is dragged.
            this.SetStyle(
                System.Windows.Forms.ControlStyles.UserPaint
                | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
                | System.Windows.Forms.ControlStyles.DoubleBuffer
                | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer,
                true);
            this.UpdateStyles();

            this.Bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;

            eBag.SyncScreen.CaptureUtil captureUtil = new SyncScreen.CaptureUtil();
            // The undimmed capture stays in ScreenImage. OnPaint copies from it so the selected
            // area appears at full brightness over the dimmed background.
            ScreenImage = captureUtil.CaptureDesktop();

            //暗化
            Image img = new System.Drawing.Bitmap(ScreenImage);
            Graphics g = Graphics.FromImage(img);
            // _mask is black at alpha 100 of 255, so each background pixel keeps about 155/255,
            // roughly 61 percent, of its brightness.
            g.FillRectangle(_mask, 0, 0, img.Width, img.Height);
            g.Dispose();
            // The graphics object is released before the copy is assigned; only the darkened copy
            // is shown as the background.
            this.BackgroundImage = img;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // The starting bounds run from (300,300) to (510,510), a 210 by 210 rectangle. The
            // exit icon is then placed beside it.
            SelectImageRect = GetSelectImageRect(new System.Drawing.Point(510, 510));
            ChangeControlButtonLocation();
            this.Invalidate();
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);

            _mouseDown = true;
            // Decides from the press point whether this press drags the rectangle, and sets the
            // cursor to match.
            SetSizeGrip(e.Location);

            _mouseDownPoint = e.Location;

            if (SelectImageRect.Contains(e.Location))
            {
                this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            }
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Only a press that began inside the rectangle (SizeGrip.All) moves it, and both light
            // types move it the same way. The exit icon then follows the rectangle.
            if (_mouseDown && SizeGrip == SizeGrip.All)
            {
                switch (_lightType)
                {
                    case 1:
                        ChangeSelctImageRect(e.Location);
                        break;
                    case 2:
                        ChangeSelctImageRect(e.Location);
                        break;
                }

                ChangeControlButtonLocation();
            }
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // A press that began outside the rectangle closes the form when it is released over
            // the exit icon.
            if (_mouseDown && SizeGrip == CaptureScreen.Enum.SizeGrip.None)
            {
                if (_exitRectangle.Contains(e.Location)) this.Close();
            }

            _mouseDown = false;

            // Clearing the drag state here means the next move does nothing until a new press.
            _mouseDownPoint = Point.Empty;
            SizeGrip = SizeGrip.None;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }


        /// <summary>
        /// Edits the raw _selectImageBounds and then normalizes the result into SelectImageRect.
        /// For SizeGrip.All it shifts by the distance moved since the last call: a press at
        /// (400,400) followed by a move to (410,395) shifts the bounds by (10,-5).
        /// </summary>
        private void ChangeSelctImageRect(System.Drawing.Point point)
        {
            //计算新Bounds
            Rectangle newRectangle = _selectImageBounds;

            int left = newRectangle.Left;
            int top = newRectangle.Top;
            int right = newRectangle.Right;
            int bottom = newRectangle.Bottom;

            // Marks the move case so the size clamping below is skipped and the rectangle keeps
            // its size.
            bool offset = false;
            switch (SizeGrip)
            {
                case SizeGrip.All:
                    newRectangle.Offset(point.X - _mouseDownPoint.X, point.Y - _mouseDownPoint.Y);
                    offset = true;
                    break;
                case SizeGrip.TopLeft:
                    left = point.X;
                    top = point.Y;
                    break;
                case SizeGrip.TopRight:
                    right = point.X;
                    top = point.Y;
                    break;
                case SizeGrip.BottomLeft:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case SizeGrip.BottomRight:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case SizeGrip.Top:
                    top = point.Y;
                    break;
                case SizeGrip.Bottom:
                    bottom = point.Y;
                    break;
                case SizeGrip.Left:
                    left = point.X;
                    break;
                case SizeGrip.Right:
                    right = point.X;
                    break;
            }
            // Edge or corner drags place the new left and top corner and clamp the size. A width
            // of 150 or less becomes 150; a height is kept between 150 and 1000. For example, a
            // bottom edge dragged to 80 pixels below the top gives a height of 150.
            if (!offset)
            {
                newRectangle.X = left;
                newRectangle.Y = top;
                if (right - left <= 150) newRectangle.Width = 150;
                else if (right - Width >= 1000) newRectangle.Width = 1000;
                else newRectangle.Width = right - left;

                if (bottom - top <= 150) newRectangle.Height = 150;
                else if (bottom - top >= 1000) newRectangle.Height = 1000;
                else newRectangle.Height = bottom - top;
            }

            // Storing the current point makes the next move's delta start here rather than at the
            // original press, so shifts do not accumulate twice.
            _mouseDownPoint = point;
            _selectImageBounds = newRectangle;
            SelectImageRect = ImageBoundsToRect(newRectangle);
        }

        /// <summary>
        /// SizeGrip becomes All when the point is inside the rectangle and None otherwise. The
        /// cursor is then chosen from the grip, with resize cursors for the edge and corner values.
        /// </summary>
        private void SetSizeGrip(Point point)
        {
            SizeGrip = CaptureScreen.Enum.SizeGrip.None;

            if (SizeGrip == CaptureScreen.Enum.SizeGrip.None)
            {
                if (SelectImageRect.Contains(point))
                    SizeGrip = CaptureScreen.Enum.SizeGrip.All;
            }

            switch (SizeGrip)
            {
                case CaptureScreen.Enum.SizeGrip.TopLeft:
                case CaptureScreen.Enum.SizeGrip.BottomRight:
                    Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                    break;
                case CaptureScreen.Enum.SizeGrip.TopRight:
                case CaptureScreen.Enum.SizeGrip.BottomLeft:
                    Cursor = System.Windows.Forms.Cursors.SizeNESW;
                    break;
                case CaptureScreen.Enum.SizeGrip.Top:
                case CaptureScreen.Enum.SizeGrip.Bottom:
                    Cursor = System.Windows.Forms.Cursors.SizeNS;
                    break;
                case CaptureScreen.Enum.SizeGrip.Left:
                case CaptureScreen.Enum.SizeGrip.Right:
                    Cursor = System.Windows.Forms.Cursors.SizeWE;
                    break;
                case CaptureScreen.Enum.SizeGrip.All:
                    Cursor = System.Windows.Forms.Cursors.SizeAll;
                    break;
                default:
                    Cursor = System.Windows.Forms.Cursors.Default;
                    break;
            }
        }

        private void ChangeControlButtonLocation()
        {
            // The exit icon is a 72 by 72 square, 25 pixels right of the rectangle and aligned
            // with its top. For the starting rectangle ending at x 510 and starting at y 300, that
            // is (535,300) to (607,372).
            _exitRectangle = Rectangle.FromLTRB(SelectImageRect.Right + 25, SelectImageRect.Top,
                  SelectImageRect.Right + 97, SelectImageRect.Top + 72);
        }

        /// <summary>
        /// Builds a size by size bitmap clipped to a circle. It draws the screenshot region taken
        /// at p, with the source square of the rectangle's width stretched to twice that width.
        /// Only the top-left quarter of the region fits in the bitmap, magnified 2x: with a width
        /// of 210, the 105 by 105 corner at p fills the circle.
        /// </summary>
        private Bitmap ClipRoundImage(int size, System.Drawing.Point p)
        {
            Bitmap bmp = new Bitmap(size, size);
            Graphics g = Graphics.FromImage(bmp);
            GraphicsPath roundPath = new GraphicsPath();
            roundPath.AddEllipse(0, 0, size, size);
            g.SetClip(roundPath);

            var size1 = new Rectangle(0, 0, SelectImageRect.Width * 2, SelectImageRect.Width * 2);
            var size2 = new Rectangle(0, 0, SelectImageRect.Width, SelectImageRect.Width);
            var cut = ScreenImage.Cut(p.X, p.Y, size, size);
            g.DrawImage(cut, size1, size2, GraphicsUnit.Pixel);
            // The cut image, the graphics object and the path are disposed here; only the returned
            // bitmap outlives the call, and the caller owns it.
            cut.Dispose();
            g.Dispose();
            roundPath.Dispose();
            return bmp;
        }

        private Rectangle GetSelectImageRect(Point endPoint)
        {
            // The fixed corner is (300,300). An end point above or left of it gives negative
            // sizes, which ImageBoundsToRect normalizes.
            _selectImageBounds = Rectangle.FromLTRB(300, 300, endPoint.X, endPoint.Y);

            return ImageBoundsToRect(_selectImageBounds);
        }

        /// <summary>
        /// 将Bounds转换为矩形实际意义范围的Rect
        /// </summary>
        private Rectangle ImageBoundsToRect(Rectangle bounds)
        {
            Rectangle rect = bounds;

            //因为点击鼠标可以从右下方向左上角拖拽，所以X或Y有可能为负，需要重新计算X,Y,Width,Height，以左上角为Rect的Location
            int left = 0, top = 0;

            // Bounds at X 500 with Width -200 become a rectangle at X 300 with Width 200.
            left = Math.Min(rect.X, rect.Right);
            top = Math.Min(rect.Y, rect.Bottom);

            rect.X = left;
            rect.Y = top;
            // A zero width or height becomes 1, so the result is never empty.
            rect.Width = Math.Max(1, Math.Abs(rect.Width));
            rect.Height = Math.Max(1, Math.Abs(rect.Height));

            return rect;
        }
        #endregion

        //------------------------------------------------------
        //
        // Event Handler
        //
        //------------------------------------------------------

        #region Event Handler

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics e_g = e.Graphics;
            e_g.SmoothingMode = SmoothingMode.AntiAlias;
            e_g.CompositingQuality = CompositingQuality.HighQuality;

            // g is the same Graphics as e_g, so both names draw on one surface.
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            switch (_lightType)
            {
                case 1:
                    // Copying the same rectangle from the undimmed screenshot onto the same spot
                    // of the dimmed background makes that area look lit.
                    e_g.DrawImage(ScreenImage, SelectImageRect, SelectImageRect, GraphicsUnit.Pixel);
                    if (SelectImageRect.Width != 0 && SelectImageRect.Height != 0)
                    {
                        var rectangle = SelectImageRect;
                        if (_mouseDown)
                        {
                            // Alpha 0 makes this fill fully transparent.
                            using (var brush = new SolidBrush(Color.FromArgb(0, _backColorNormal)))
                            {
                                g.FillRectangle(brush, rectangle);
                            }
                        }
                        using (var pen = new Pen(_borderColor))
                        {
                            g.DrawRectangle(pen, rectangle);
                        }
                    }
                    break;
                case 2:
                    // A new lens bitmap is built on every paint from the current rectangle. The
                    // old one is disposed only after the property holds its replacement.
                    var oldRound = RoundBitmap;
                    RoundBitmap = ClipRoundImage(SelectImageRect.Width, SelectImageRect.Location);
                    if (oldRound != null) oldRound.Dispose();
                    e_g.DrawImage(RoundBitmap, SelectImageRect.X, SelectImageRect.Y);
                    // The magnifier frame image is drawn offset up and left of the lens, by 19 and
                    // 23 pixels.
                    using (var img = Properties.Resources.magnifier) e_g.DrawImage(img, SelectImageRect.X - 19, SelectImageRect.Y - 23);
                    break;
                default:
                    break;
            }
            // The exit icon is drawn for every light type, at the position
            // ChangeControlButtonLocation computed.
            using (var img = Properties.Resources.exit_spotlight) e_g.DrawImage(img, _exitRectangle.X, _exitRectangle.Y);
        }
        #endregion
        //------------------------------------------------------
        //
        // Fields
        //
        //------------------------------------------------------

        #region Fields
        private SizeGrip _sizeGrip;

        private Rectangle _exitRectangle;
        private Rectangle _changeRectangle;

		private Rectangle _lightRectangle;
        private Image ScreenImage;

        /// <summary>
        /// Semi-transparent black used once in Init to dim the background copy.
        /// </summary>
        private readonly SolidBrush _mask = new SolidBrush(Color.FromArgb(100, 0, 0, 0));
        private readonly SolidBrush _dark = new SolidBrush(Color.Black);
        private Bitmap _roundImage;
        //聚光灯样式
        private int _lightType = 2;

        private Point _mouseDownPoint;
        private bool _mouseDown;

        private readonly Color _borderColor = Color.FromArgb(65, 173, 236);
        private readonly Color _backColorNormal = Color.FromArgb(229, 243, 251);
        private readonly Color _backColorPressed = Color.FromArgb(24, 142, 206);

        /// <summary>
        /// Normalized form of _selectImageBounds: Location at the top-left corner, and width and
        /// height of at least 1.
        /// </summary>
        private Rectangle _selectImageRect;
        //采用Bounds来截图，实际截到最右边要是用Width-1。因为绘图时需要填充背景
        private Rectangle _selectImageBounds;
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer container when one exists, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MagnifierForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MagnifierForm";
            this.ShowInTaskbar = false;
            this.Text = "放大镜";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
