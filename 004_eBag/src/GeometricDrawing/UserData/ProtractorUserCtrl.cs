/*
 * Implements an on-screen protractor that the user can move, rotate and use to draw an arc, an
 * angle or a straight line onto a canvas. The protractor body is held as an unrotated rectangle,
 * and its rotation is applied about the rectangle's bottom-left corner. Paint builds that rotation
 * matrix, while the mouse handlers invert it or call PointRotate to bring the cursor back into the
 * protractor's own frame before hit-testing. MouseDown chooses an action from the handle that was
 * hit. MouseMove updates the rotation, the position, the swept angle or a line along the straight
 * edge, and MouseUp turns a finished arc, angle or line into a BoxWithoutOneAngle added to
 * canvas.Shapes. State such as _drag, _isDraw, _arcAngle and drawLineMode is shared across the
 * handlers and mostly reset on left mouse up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using eBag.GeometricDrawing.Shapes;
using eBag.Helper;

namespace eBag.GeometricDrawing.UserData
{
    public class ProtractorUserCtrl : UserControl

    {
        /// <summary>
        /// True from a press on a handle or on the body until any mouse button is released; while
        /// it is set, MouseDown ignores further hits.
        /// </summary>
        private bool _drag;
        private PointF _dragStart;
        private PointF _dragStartOffset;
        private RectangleF _dragRect;
        /// <summary>
        /// Chooses which MouseMove branch runs: sweeping the arc or angle, rotating, or moving.
        /// </summary>
        private AnchorPoint _dragAnchor;
        private float _dragRot;

        /// <summary>
        /// Protractor bounds before rotation. The rotation pivot is (Left, Bottom), the left end of
        /// the straight edge, and the arc centre sits at offset (284, 283) from the top-left
        /// corner.
        /// </summary>
        private RectangleF _rect;
        private PointF _rectPos;
        /// <summary>
        /// Degrees passed to Matrix.RotateAt about the pivot; positive values turn clockwise on
        /// screen.
        /// </summary>
        private float _rectRotation;
        /// <summary>
        /// Truncated pixel length of the line measured along the straight edge; set to 0 when the
        /// protractor is dragged or an empty line is released.
        /// </summary>
        public int mathLine;

        /// <summary>
        /// Set only by hovering near the straight edge with no button pressed; while true,
        /// left-button moves extend a line instead of dragging.
        /// </summary>
        public bool drawLineMode;
        public Canvas canvas;
        public GeometricBoard Owner { get; set; }
        /// <summary>
        /// Screen coordinates of the line's press point and current cursor point.
        /// </summary>
        public Point _startPoint = Point.Empty;
        public Point _targetPoint = Point.Empty;

        /// <summary>
        /// The same two points after Paint maps them into the protractor frame and projects them
        /// onto the straight edge; MouseUp converts these values back, so it depends on a Paint
        /// having run after the last move.
        /// </summary>
        private Point tempStartPoint = Point.Empty;
        private Point tempTargetPoint = Point.Empty;
        private StringFormat strfmt = new StringFormat();
        private const int MillimeterWidth = 10;
        private int rulerWidth = 0;
        private int rulerHeigth = 0;
        private Pen mPen;
        // 绘制角和弧时的起始点
        private PointF _drawArcOrAngleStartPoint;
        /// <summary>
        /// Swept angle in degrees, kept between -180 and 0; its negation is both the GDI+ sweep and
        /// the number shown in the readout.
        /// </summary>
        private float _arcAngle;
        /// <summary>
        /// True from a press on the drawing handle until the left button is released.
        /// </summary>
        private bool _isDraw;
        // 0: 绘制弧, 1: 绘制角
        private int _drawType;
        private Point lineStartPoint;
        private Point lineEndPoint;
        private System.ComponentModel.IContainer components;

        public ProtractorUserCtrl()
        {
            InitializeComponent();

            // User painting with double buffering avoids flicker from the Invalidate issued on
            // every mouse move, and SupportsTransparentBackColor lets the Transparent BackColor
            // set in InitializeComponent take effect.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // The starting bounds come from ShapeTools.getCenterRect applied to a 569 by 307
            // rectangle at the origin.
            _rect = ShapeTools.getCenterRect(new RectangleF(0, 0, 569, 307));
            _rectPos = new PointF(0, 0);
            mPen = new Pen(Brushes.Black, 2);
            _rectRotation = 0;
            // Centres the readout text horizontally on its anchor x, which is _rect.X + 284, the
            // arc centre.
            strfmt.Alignment = StringAlignment.Center;
        }

        private void ProtractorUserCtrl_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            
            // This is the same rotation that MouseDown and MouseMove invert. It stays on g for
            // every call below, so all coordinates here are in the protractor frame.
            Matrix mtx = new Matrix();
            PointF pointCenter = new PointF(_rect.Left, _rect.Bottom);
            mtx.RotateAt(_rectRotation, pointCenter, MatrixOrder.Append);
            g.Transform = mtx;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (this.drawLineMode)
            {
                // Undoes the rotation so the press point can be compared with the unrotated
                // straight edge.
                tempStartPoint = this.PointRotate(new Point((int)_rect.X, (int)(_rect.Bottom)), _startPoint, _rectRotation);
                // A press up to 20 px past the left end, within 20 px vertically of the edge,
                // snaps to the left corner; the next branch does the same for the right end.
                if (tempStartPoint.X > _rect.X - 20 && tempStartPoint.X < _rect.X && tempStartPoint.Y > _rect.Bottom - 20 && tempStartPoint.Y < _rect.Bottom + 20)
                {
                    tempStartPoint = new Point((int)_rect.X, (int)_rect.Bottom);
                }
                else if (tempStartPoint.X > _rect.Right && tempStartPoint.X < _rect.Right + 20 && tempStartPoint.Y > _rect.Bottom - 20 && tempStartPoint.Y < _rect.Bottom + 20)
                {
                    tempStartPoint = new Point((int)_rect.Right, (int)_rect.Bottom);
                }
                // Projects onto the straight edge by keeping only x; for example, a local press at
                // (100, Bottom - 12) becomes (100, Bottom).
                tempStartPoint = new Point(tempStartPoint.X, (int)_rect.Bottom);
                // Only a press over the edge's span starts a line. Otherwise both points collapse
                // onto the left corner, which MouseUp treats as empty.
                if (tempStartPoint.X >= _rect.X && tempStartPoint.X <= _rect.Right)
                {
                    // The target is projected in the same way and clamped to the nearer end when
                    // it runs past either end.
                    tempTargetPoint = this.PointRotate(new Point((int)_rect.X, (int)(_rect.Bottom)), _targetPoint, _rectRotation);
                    tempTargetPoint = new Point(tempTargetPoint.X, (int)_rect.Bottom);
                    if (tempTargetPoint.X >= _rect.X && tempTargetPoint.X <= _rect.Right)
                    {
                    }
                    else if (tempTargetPoint.X < _rect.X)
                    {
                        tempTargetPoint = new Point((int)_rect.X, (int)_rect.Bottom);
                    }
                    else
                    {
                        tempTargetPoint = new Point((int)_rect.Right, (int)_rect.Bottom);
                    }
                    mathLine = (Int32)this.getlength(tempStartPoint, tempTargetPoint);
                    g.DrawLine(new Pen(Color.Black, 4f), tempStartPoint, tempTargetPoint);
                }
                else
                {
                    tempStartPoint = tempTargetPoint = new Point((int)_rect.X, (int)_rect.Bottom);
                }
            }
            // MouseDown builds identical rectangles for hit-testing, so both places must change
            // together. The move block and the drawing handle share one rectangle.
            RectangleF rotateRect = new RectangleF(_rect.Right+30, _rect.Bottom-6, 62, 61);
            RectangleF close = new RectangleF(_rect.Right + 30, _rect.Top - 6, 62, 61);
            RectangleF typeToggleRect = new RectangleF(_rect.Right - 40, _rect.Top - 6, 62, 61);
            RectangleF move = new RectangleF(_rect.Left - 35.3f, _rect.Bottom - 35.3f, 33, 27);
            var drawHandleRect = new RectangleF(_rect.Left - 35.3f, _rect.Bottom - 35.3f, 33, 27);

            this.DrawProtractor(g, mPen, _rect);

            using (var img = Properties.Resources.工具_旋转) g.DrawImage(img, rotateRect);
            using (var img = Properties.Resources.工具_关闭) g.DrawImage(img, close);
            using (var img = Properties.Resources.工具_量角器_原地块) g.DrawImage(img, move);
            // The drag block covers the in-place block only while idle; during drawing it is drawn
            // further down at its rotated position.
            if (!_isDraw)
            {
                using (var img = Properties.Resources.工具_量角器_拖动块) g.DrawImage(img, move);
            }
            // Angle mode (_drawType 1) shows one toggle icon and arc mode shows the other; the
            // else-if is reached only when _drawType is 0.
            if (_drawType != 0)
            {
                using (var img = Properties.Resources.工具_角) g.DrawImage(img, typeToggleRect);
            }
            else if (_drawType != 1)
            {
                using (var img = Properties.Resources.工具_角度) g.DrawImage(img, typeToggleRect);
            }
            using (var img = Properties.Resources.工具_量角器_度数底图) g.DrawImage(img, new Rectangle((int)(_rect.X + 238), (int)(_rect.Y + 200), 90, 52));
            // The readout shows the current rotation, rounded to whole degrees.
            g.DrawString(_rectRotation.ToString("0") + "°", new System.Drawing.Font("Microsoft YaHei UI", 20.0F), new SolidBrush(Color.FromArgb(145, 209, 1)), new Point((int)(_rect.X + 284), (int)(_rect.Y + 210)), strfmt);
            if (_isDraw)
            {
                if (_drawType == 0)
                {
                    // The 568 by 566 box centres the arc on (X + 284, Y + 283). Starting at 180°
                    // with a positive sweep, GDI+ runs clockwise on screen, up over the top; for
                    // example, _arcAngle -90 draws the quarter from the left end to the top.
                    g.DrawArc(mPen, _rect.X, _rect.Y, 568, 566, 180.0f, -_arcAngle);
                }
                else
                {
                    // The fixed ray runs from the centre to the left end, and the second ray is
                    // that point turned by _arcAngle through PointRotate; -90 places it straight
                    // above the centre.
                    lineStartPoint = new Point((int)_rect.X, (int)_rect.Y + 283);
                    lineEndPoint = PointRotate(new Point((int)_rect.X + 284, (int)_rect.Y + 283), new Point((int)_rect.X, (int)_rect.Y + 283), _arcAngle);
                    g.DrawLine(mPen, lineStartPoint, new Point((int)_rect.X + 284, (int)_rect.Y + 283));
                    g.DrawLine(mPen, lineEndPoint, new Point((int)_rect.X + 284, (int)_rect.Y + 283));
                }
                // Redrawing the background hides the rotation readout, so the swept angle shows in
                // its place.
                using (var img = Properties.Resources.工具_量角器_度数底图) g.DrawImage(img, new Rectangle((int)(_rect.X + 238), (int)(_rect.Y + 200), 90, 52));
                g.DrawString(((-_arcAngle).ToString("0") + "°"), new System.Drawing.Font("Microsoft YaHei UI", 20.0F), new SolidBrush(Color.FromArgb(145, 209, 1)), new Point((int)(_rect.X + 284), (int)(_rect.Y + 210)), strfmt);
                // Prepending a rotation by -_arcAngle about the arc centre carries the drag handle
                // around with the arc's free end, on top of the protractor rotation.
                mtx.RotateAt(-_arcAngle, new PointF((int)_rect.X + 284, (int)_rect.Y + 283), MatrixOrder.Prepend);
                g.Transform = mtx;
                using (var img = Properties.Resources.工具_量角器_拖动块) g.DrawImage(img, drawHandleRect);

            }
            // Clears the rotation so later drawing on this Graphics is not affected by it.
            g.ResetTransform();
        }

        private void DrawProtractor(Graphics g, Pen pen, RectangleF rect)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The protractor bitmap is stretched to _rect, inside whatever transform the caller
            // has set on g.
            using (var img = Properties.Resources.工具_量角器) g.DrawImage(img, _rect);
        }

        private void ProtractorUserCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            Matrix mtx = new Matrix();
            PointF pointCenter = new PointF(_rect.Left, _rect.Bottom);
            mtx.RotateAt(_rectRotation, pointCenter, MatrixOrder.Append);
            // The inverted paint rotation maps the click into the protractor frame, so the hit
            // rectangles can stay unrotated.
            mtx.Invert();
            if (this.drawLineMode && e.Button == MouseButtons.Left)
            {
                this.Cursor = Owner.penCursor;
                this._startPoint = e.Location;
            }
            var pt = mtx.TransformPoint(new PointF(e.X, e.Y));
            var pos = _rect;
            RectangleF rotateRect = new RectangleF(_rect.Right + 30, _rect.Bottom - 6, 62, 61);
            var drawHandleRect = new RectangleF(_rect.Left - 35.3f, _rect.Bottom - 35.3f, 33, 27);
            var rectCloseShape = new RectangleF(_rect.Right + 30, _rect.Top - 6, 62, 61);
            var typeToggleRect = new RectangleF(_rect.Right - 40, _rect.Top - 6, 62, 61);
            // The order of the tests settles overlapping hits: the toggle rectangle overlaps the
            // body's top-right area and is checked first, so a click there toggles instead of
            // moving.
            if (!_drag)
            {
                if (drawHandleRect.Contains(pt))
                {
                    _drag = true;
                    _isDraw = true;
                    // The handle centre becomes the zero-angle reference ray for Angle in
                    // MouseMove.
                    _drawArcOrAngleStartPoint = new PointF(drawHandleRect.X + drawHandleRect.Width * 0.5f, drawHandleRect.Y + drawHandleRect.Height * 0.5f);
                    _dragAnchor = AnchorPoint.dragToDraw;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (rotateRect.Contains(pt))
                {
                    _drag = true;
                    // 角度旋转
                    _dragStart = new PointF(pt.X, pt.Y);
                    _dragAnchor = AnchorPoint.Rotation;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                    _dragRot = _rectRotation;
                }
                else if (rectCloseShape.Contains(pt))
                {
                    Owner.removeToolsControl();
                }
                else if (typeToggleRect.Contains(pt))
                {
                    if (_drawType == 0)
                    {
                        _drawType = 1;
                    }
                    else
                    {
                        _drawType = 0;
                    }
                }
                else if (pos.Contains(pt))
                {
                    _drag = true;
                    _dragStart = new PointF(pt.X, pt.Y);
                    _dragAnchor = AnchorPoint.Center;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                    // Moves are measured from the raw e.Location rather than pt, so the body
                    // follows the cursor in screen space whatever the rotation.
                    _dragStartOffset = e.Location;
                }
                if (this.drawLineMode && e.Button == MouseButtons.Left)
                {
                    // The line starts with zero length until the cursor moves.
                    this._targetPoint = this._startPoint;
                }
            }
        }

        private void ProtractorUserCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Line mode takes priority over any drag.
                if (this.drawLineMode && e.Button == MouseButtons.Left)
                {
                    this._targetPoint = e.Location;
                }
                else if (_drag)
                {

                    Matrix mtx = new Matrix();
                    PointF pointCenter = new PointF(_rect.Left, _rect.Bottom);
                    mtx.RotateAt(_rectRotation, pointCenter, MatrixOrder.Append);
                    mtx.Invert();
                    var pt = mtx.TransformPoint(new PointF(e.X, e.Y));
                    var pos = _rect;
                    switch (_dragAnchor)
                    {
                        case AnchorPoint.dragToDraw:
                            // The angle is negative while the cursor is above the arc centre; for
                            // example, straight above gives -90. Values from -180 to 0 are rounded
                            // and kept. Values within 5° below the baseline at either end snap to
                            // -180 or 0, and anything else, including NaN when the cursor sits on
                            // the centre, leaves the previous angle.
                            float tempAngle = (float)Angle(new Point((int)_rect.X + 284, (int)_rect.Y + 283), _drawArcOrAngleStartPoint, pt);
                            System.Console.WriteLine("角度：" + tempAngle.ToString());
                            if (tempAngle <= 0 && tempAngle >= -180)
                            {
                                _arcAngle = (float)Math.Round(tempAngle);
                            }
                            else if (tempAngle < 180 && tempAngle > 175)
                            {
                                _arcAngle = -180;
                            }
                            else if (tempAngle > 0 && tempAngle < 5)
                            {
                                _arcAngle = 0;
                            }
                            break;
                        case AnchorPoint.Rotation:
                            // Measured in screen coordinates from the pivot against the
                            // horizontal. Example: a cursor straight above the pivot gives -90.
                            // The paint matrix turns that into a counter-clockwise quarter turn,
                            // so the straight edge points at the cursor.
                            // A cursor on the pivot gives NaN, which keeps the last angle.
                            double rotation = Angle(new Point((int)_rect.Left, (int)_rect.Bottom), new Point((int)_rect.Right, (int)_rect.Bottom), e.Location);
                            if (!double.IsNaN(rotation)) _rectRotation = (float)rotation;
                            break;
                        case AnchorPoint.Center:
                            System.Console.WriteLine("e :" + e.X.ToString());
                            System.Console.WriteLine("_dragStartOffset :" + e.X.ToString() + "  " + _dragStart.X.ToString() + "   " + e.Y.ToString() + "   " + _dragStart.Y.ToString());
                            // For example, a press at (500, 400) followed by a move to (530, 390)
                            // shifts _rect by (30, -10) from where it was at the press.
                            _rect = new RectangleF(_dragRect.Left + e.X - _dragStartOffset.X, _dragRect.Top + e.Y - _dragStartOffset.Y, _dragRect.Width, _dragRect.Height);
                            break;
                    }
                    // Restores the rectangle from before this move if either side falls below 20.
                    if (_rect.Width < 20 || _rect.Height < 20)
                    {
                        _rect = pos;
                    }
                    // Any drag clears the measured line and parks both line points at the top-left
                    // corner.
                    this.mathLine = 0;
                    _startPoint = _targetPoint = new Point((int)_rect.X, (int)_rect.Y);
                }
            }
            else
            {
                // With no button held, the cursor is brought into the protractor frame; a band
                // reaching 20 px around the straight edge and 20 px past each end switches on line
                // mode with the pen cursor.
                tempStartPoint = this.PointRotate(new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), e.Location, _rectRotation);
                if (tempStartPoint.X > _rect.X - 20 && tempStartPoint.X < _rect.Right + 20 && tempStartPoint.Y > _rect.Bottom - 20 && tempStartPoint.Y < _rect.Bottom + 20)
                {
                    this.drawLineMode = true;
                    this.Cursor = Owner.penCursor;
                }
                else
                {
                    this.drawLineMode = false;
                    this.Cursor = Cursors.Default;
                }
            }
            // Repaints after every move, so the handles, readout and line follow the cursor.
            this.Invalidate();
        }

        private void ProtractorUserCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button ends the drag.
            this._drag = false;
            if (e.Button == MouseButtons.Left)
            {
                // 画图形状
                if (_drawType == 0 && _isDraw)
                {
                    // Stores the same bounds, start and sweep as Paint used, plus the pivot and
                    // rotation, so the canvas can reproduce the protractor's rotation.
                    Shape tempShape = new BoxWithoutOneAngle()
                    {
                        UserData = new Tools
                        {
                            penWidth = (float)5.0,
                            penColor = Color.Black
                        },
                        imageType = DrawType.Arc,
                        panelRightMouseClickType = 1,
                        Rectangle = new Rectangle((int)_rect.X, (int)_rect.Y, 568, 566),
                        _startAngle = 180f,
                        _sweepAngle = -_arcAngle,
                        rotatePoint = new PointF(_rect.X, _rect.Bottom),
                        angleSize = _rectRotation

                    };
                    canvas.Shapes.Add(tempShape);
                }
                else if (_drawType == 1 && _isDraw)
                {
                    // The ray ends are stored relative to the rectangle's top-left corner: centre
                    // (284, 283) and start (0, 283), with the end turned by the same rotation
                    // Paint used.
                    Point tempEndPoint = PointRotate(new Point(568 / 2, 566 / 2), new Point(0, 566 / 2), _arcAngle);
                    Shape tempShape = new BoxWithoutOneAngle()
                    {
                        UserData = new Tools
                        {
                            penWidth = (float)5.0,
                            penColor = Color.Black
                        },
                        imageType = DrawType.Angle,
                        panelRightMouseClickType = 1,
                        Rectangle = new Rectangle((int)_rect.X, (int)_rect.Y, 568, 566),
                        _startAngle = 180f,
                        _sweepAngle = -_arcAngle,
                        rotatePoint = new PointF(_rect.X, _rect.Bottom),
                        angleSize = _rectRotation,
                        _start = new Point(0, 566 / 2),
                        _end = tempEndPoint
                    };
                    canvas.Shapes.Add(tempShape);
                }
                //如果绘制线段
                if (drawLineMode)
                {
                    this._targetPoint = e.Location;
                    // Paint's projected points go back to screen coordinates through the opposite
                    // rotation; truncation in PointRotate can move each by a pixel.
                    tempStartPoint = PointRotate(new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), tempStartPoint, -_rectRotation);
                    tempTargetPoint = PointRotate(new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), tempTargetPoint, -_rectRotation);
                    Rectangle r = Tools.GetBounding(tempStartPoint, tempTargetPoint);
                    // Equal points, from a press outside the edge span or no movement, add no
                    // shape.
                    if (tempStartPoint != tempTargetPoint)
                    {
                        Shape shape = new BoxWithoutOneAngle()
                        {
                            UserData = new Tools
                            {
                                penWidth = (float)5.0,
                                penColor = Color.Black
                            },
                            imageType = DrawType.Line,
                            panelRightMouseClickType = 1,
                            _start = tempStartPoint,
                            _end = tempTargetPoint,
                            Rectangle = r
                        };
                        canvas.Shapes.Add(shape);
                    }
                    else
                    {
                        this.mathLine = 0;
                    }
                    this.Invalidate();
                }
                // Resets drawing so the next paint shows the rotation readout and the handle at
                // rest.
                _arcAngle = 0;
                _isDraw = false;
            }
        }

        /// <summary>
        /// 求角的大小。改进算法，能分辨角的正负.
        /// </summary>
        /// <param name="o">交点.</param>
        /// <param name="s">射线一端</param>
        /// <param name="e">射线另一端</param>
        /// <returns></returns>
        private double Angle(PointF o, PointF s, PointF e)
        {
            // Divides the dot product by the product of the two lengths to get the cosine, takes
            // the acos in degrees (0 to 180), and makes it negative when e lies above o on screen.
            // Example: o (0, 0), s (-10, 0), e (0, -10) gives a dot product of 0, so 90, returned
            // as -90. If s or e equals o, the norm is 0 and NaN comes back.
            double cosfi = 0, fi = 0, norm = 0;
            double dsx = s.X - o.X;
            double dsy = s.Y - o.Y;
            double dex = e.X - o.X;
            double dey = e.Y - o.Y;

            cosfi = dsx * dex + dsy * dey;
            norm = (dsx * dsx + dsy * dsy) * (dex * dex + dey * dey);
            cosfi /= Math.Sqrt(norm);

            // Guards against rounding pushing the cosine past 1 before Acos.
            if (cosfi >= 1.0)
                return 0;
            if (cosfi < -1.0)
            {
                return Math.PI;
            }
            fi = Math.Acos(cosfi);
            double returnNumber;
            // Acos never exceeds π, so the else branch runs only at exactly 180 and also yields
            // 180.
            if (180 * fi / Math.PI < 180)
            {
                returnNumber = 180 * fi / Math.PI;//弧度转换为度
            }
            else
            {
                returnNumber = 360 - (180 * fi / Math.PI);
            }

            if (e.Y - o.Y < 0)
            {
                returnNumber = -returnNumber; //为负值，表示是顺时针走的
            }
            return returnNumber;
        }
        private double getlength(Point start, Point end)
        {
            // Euclidean distance; for example, (0, 0) and (3, 4) give 5.
            return Math.Sqrt(Math.Abs(start.X - end.X) * Math.Abs(start.X - end.X) + Math.Abs(start.Y - end.Y) * Math.Abs(start.Y - end.Y));
        }

        /// 绕一点旋转另外一个点
        private Point PointRotate(Point center, Point p1, double angle)
        {
            //p1:需要旋转的点 center：旋转的中心 angle:角度
            Point p2 = new Point();
            // This formula is the inverse of Matrix.RotateAt with the same angle: a positive angle
            // turns p1 counter-clockwise on screen about center. Example: center (284, 283), p1
            // (0, 283) and angle -90 give about (284, -1), straight above the centre.
            double n = angle * Math.PI / 180;//以弧度进行计算
            double x = (p1.X - center.X) * Math.Cos(n) + (p1.Y - center.Y) * Math.Sin(n) + center.X;
            double y = (p1.X - center.X) * -1 * Math.Sin(n) + (p1.Y - center.Y) * Math.Cos(n) + center.Y;
            // The casts truncate toward zero, so results can be off by up to a pixel.
            p2.X = (int)x;
            p2.Y = (int)y;
            return p2;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes the control to 1920 by 1080 with a transparent background and wires the paint and
        /// mouse handlers; without this wiring none of the drawing or mouse logic runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ProtractorUserCtrl";
            this.Size = new System.Drawing.Size(1920, 1080);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProtractorUserCtrl_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProtractorUserCtrl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ProtractorUserCtrl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ProtractorUserCtrl_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
