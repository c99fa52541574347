/*
 * Draws a right-triangle ruler on a transparent control that the user can drag, resize and rotate,
 * and lets the user trace straight lines along its two short edges. Traced lines are handed to the
 * embedded canvas as shapes. All geometry is kept in an unrotated frame (_rect) and shown through
 * a GDI+ rotation about the right-angle corner (_rect.Left, _rect.Bottom). Screen points are
 * mapped into that frame with an inverse matrix or PointRotate, and back out with PointRotate at
 * the negated angle. Hovering with no button pressed chooses between line mode and handle mode;
 * MouseDown records the press, MouseMove updates either the line preview or the dragged rectangle,
 * Paint projects and draws the preview, and MouseUp commits it.
 */
namespace eBag.GeometricDrawing.UserData
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using eBag.Properties;
    using eBag.GeometricDrawing.Shapes;
    using eBag.Helper;

    /// <summary>
    /// Owner and canvas must be assigned before use: hovering reads Owner.penCursor, and releasing
    /// a traced line adds to canvas.Shapes.
    /// </summary>
    public class TriangleRulerUserCtrl : UserControl
    {
        /// <summary>
        /// True from a handle hit in MouseDown until the next MouseUp; while it is true, another
        /// press does not pick a new handle.
        /// </summary>
        private bool _drag;
        /// <summary>
        /// Press position in the unrotated ruler frame; the resize cases subtract it from the
        /// current frame position to get the total size change.
        /// </summary>
        private PointF _dragStart;
        /// <summary>
        /// Press position in screen coordinates, used only by the Center move, so the translation
        /// is measured on screen rather than in the turned frame.
        /// </summary>
        private PointF _dragStartOffset;         //偏移
        /// <summary>
        /// Snapshot of _rect at the press; each MouseMove rebuilds _rect from this snapshot plus
        /// the total delta, so changes do not pile up from event to event.
        /// </summary>
        private RectangleF _dragRect;            //去绘制鼠标在控制矩形的不同位置
        /// <summary>
        /// Handle hit by the press; it selects the case taken in MouseMove.
        /// </summary>
        private AnchorPoint _dragAnchor;         //绘制矩形在控制矩形的不同位置
        private PointF _rectPos;                 //矩形中心点位置
        /// <summary>
        /// Unrotated bounding box of the triangle: its bottom-left corner is the right angle and
        /// the rotation pivot, its top-left corner is the top vertex, and its bottom-right corner
        /// is the third vertex.
        /// </summary>
        protected RectangleF _rect;              //矩形
        /// <summary>
        /// Truncated pixel length of the current line preview; the label divides it by 100, so 250
        /// px reads 2.5. Zero hides the label.
        /// </summary>
        public int mathLine;                     //直线长度
        /// <summary>
        /// Degrees passed to Matrix.RotateAt, so a positive value turns the ruler clockwise on
        /// screen; Angle supplies it while the rotation handle is dragged.
        /// </summary>
        private float _rectRotation;             //旋转角度
        private float _dragRot;                  //控制矩形的旋转

        /// <summary>
        /// Supplies the pen cursor shown while in line mode.
        /// </summary>
        public GeometricBoard Owner { set; get; }
        /// <summary>
        /// Set only by the hover test in MouseMove, which runs with no left button down, so it
        /// stays fixed for the whole of a press.
        /// </summary>
        public bool drawLineMode = false;
        /// <summary>
        /// Screen position where the line press began; Paint maps it into the ruler frame before
        /// projecting it onto an edge.
        /// </summary>
        public Point _startPoint = Point.Empty;
        /// <summary>
        /// Screen position of the cursor during a line press; MouseDown sets it equal to
        /// _startPoint, so the preview starts at zero length.
        /// </summary>
        public Point _targetPoint = Point.Empty;
        /// <summary>
        /// Line endpoints in the ruler frame after Paint has projected them onto an edge; MouseUp
        /// rotates these back to screen coordinates, so the committed segment is the one last
        /// painted.
        /// </summary>
        private Point tempStartPoint = Point.Empty;   //平移后的点
        private Point tempTargetPoint = Point.Empty;

        /// <summary>
        /// Receives each finished line as a BoxWithoutOneAngle shape in MouseUp.
        /// </summary>
        public Canvas canvas;  //嵌入画板类

        /// <summary>
        /// Pixels per tick; ten ticks make one labelled step, so labels are 100 px apart.
        /// </summary>
        private const int MillimeterWidth = 10;
        /// <summary>
        /// Tick counts along the bottom and vertical edges, recomputed in each DrawTriangleRuler
        /// call; DrawRulerVertical reads rulerWidth from here.
        /// </summary>
        private int rulerWidth;
        private int rulerHeigth;
        private Pen mPen = null;

        private System.ComponentModel.IContainer components = null;

        public TriangleRulerUserCtrl()
        {
            InitializeComponent();
            // Double buffering with user painting avoids flicker, since the control repaints on
            // every mouse move; SupportsTransparentBackColor lets what is behind show around the
            // triangle.
            SetStyle(
                    ControlStyles.UserPaint |
                    ControlStyles.SupportsTransparentBackColor |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer |
                    ControlStyles.OptimizedDoubleBuffer,
                true);

            // A width of 360·√3 against a height of 360 gives 60° at the top vertex and 30° at the
            // bottom-right vertex; the resize handles change width and height independently, so
            // these proportions can change later.
            _rect = ShapeTools.getCenterRect(
                    new RectangleF(
                            0,
                            0,
                            (float)(360 * Math.Sqrt(3)),
                            360
                        )
                    );

            _rectPos = new PointF(0, 0);
            // Outline and tick pen; DrawTriangleRuler also takes its color for all text.
            mPen = new Pen(Color.Black, 2);
            _rectRotation = 0;
        }

        #region 绘制
        /// <summary>
        /// 绘制三角形尺
        /// </summary>
        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Rotating about the right-angle corner lets everything below be drawn in the
            // unrotated ruler frame while GDI+ turns it onto the screen.
            Matrix matrix = new Matrix();
            PointF point = new PointF(_rect.Left, _rect.Bottom);
            matrix.RotateAt(_rectRotation, point, MatrixOrder.Append);
            g.Transform = matrix;
            g.SmoothingMode = SmoothingMode.AntiAlias;    // 抗锯齿
            if (drawLineMode)
            {
                // PointRotate with the positive angle undoes the matrix above, taking the screen
                // press into the ruler frame so it can be compared with _rect directly.
                tempStartPoint = PointRotate(
                    new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), _startPoint, _rectRotation);
                // A press just outside a corner snaps both endpoints to that corner: left of and
                // below the right angle, right of the bottom-right vertex, or above the top
                // vertex, each within 20 px.
                if ((tempStartPoint.X > _rect.X - 20)
                    && tempStartPoint.X < _rect.X &&
                    (tempStartPoint.Y > _rect.Y + _rect.Height) &&
                    (tempStartPoint.Y < _rect.Y + _rect.Height + 20))
                {
                    tempStartPoint = tempTargetPoint = new Point((int)_rect.X, (int)(_rect.Y + _rect.Height));
                }
                else if ((tempStartPoint.X > _rect.Right) &&
                    tempStartPoint.X < _rect.Right + 20 &&
                    tempStartPoint.Y > _rect.Bottom - 20 &&
                    tempStartPoint.Y < _rect.Bottom + 20)
                {
                    tempStartPoint = tempTargetPoint = new Point((int)_rect.Right, (int)_rect.Bottom);
                }
                else if ((tempStartPoint.X > _rect.X - 20) &&
                  (tempStartPoint.X < _rect.X + 20) &&
                  (tempStartPoint.Y > _rect.Y - 20) &&
                  (tempStartPoint.Y < _rect.Y))
                {
                    tempStartPoint = tempTargetPoint = new Point((int)_rect.X, (int)_rect.Y);
                }

                // A start outside the short edges (left of and below the corner, above the top, or
                // right of the right end) collapses the line to the right-angle corner, so nothing
                // is drawn on this paint.
                if ((tempStartPoint.X < _rect.X && tempStartPoint.Y > _rect.Y + _rect.Height) || (tempStartPoint.Y < _rect.Y) || (tempStartPoint.X > _rect.Right))
                {
                    // 如果起点是在左 直角在左下
                    tempStartPoint = tempTargetPoint = new Point((int)_rect.X, (int)(_rect.Y + _rect.Height));
                }
                else if ((tempStartPoint.Y < -tempStartPoint.X + _rect.X + _rect.Y + _rect.Height))
                {
                    //左上区域
                    tempStartPoint = new Point((int)_rect.X, tempStartPoint.Y);
                    // This branch runs when the start lies above the 45° line y = -(x - _rect.X) +
                    // _rect.Bottom through the right-angle corner. With _rect at (0,0) and height
                    // 360, a start of (30,100) gives 100 < 330, so the start becomes (0,100) on
                    // the vertical edge; the target is rotated into the frame and placed on the
                    // same edge.
                    tempTargetPoint = PointRotate(new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), this._targetPoint, _rectRotation);
                    tempTargetPoint = new Point((int)_rect.X, tempTargetPoint.Y);
                    // Clamping keeps the target between the top vertex and the right angle, so the
                    // segment never runs off the vertical edge.
                    if (tempTargetPoint.Y > _rect.Y + _rect.Height)
                    {
                        tempTargetPoint.Y = (int)(_rect.Y + _rect.Height);
                    }
                    else if (tempTargetPoint.Y < _rect.Y)
                    {
                        tempTargetPoint.Y = (int)_rect.Y;
                    }
                    // This length is the one the label in DrawTriangleRuler shows, which is drawn
                    // later in the same paint.
                    mathLine = (int)getlength(tempStartPoint, tempTargetPoint);
                    g.DrawLine(new Pen(Color.Black, 4), tempStartPoint, tempTargetPoint);
                }
                else if ((tempStartPoint.Y > -tempStartPoint.X + _rect.X + _rect.Y + _rect.Height))
                {
                    //右下
                    tempStartPoint = new Point((int)tempStartPoint.X, (int)(_rect.Y + _rect.Height));
                    // Below the diagonal the line runs along the bottom edge: with the same _rect,
                    // a start of (200,340) gives 340 > 160, so the start became (200,360). The
                    // target is rotated and moved onto that edge too.
                    tempTargetPoint = PointRotate(
                        new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), this._targetPoint, _rectRotation);
                    tempTargetPoint = new Point(tempTargetPoint.X, (int)(_rect.Y + _rect.Height));
                    // Clamps the target between the right angle and the right vertex.
                    if (tempTargetPoint.X > _rect.Right)
                    {
                        tempTargetPoint.X = (int)_rect.Right;
                    }
                    else if (tempTargetPoint.X < _rect.X)
                    {
                        tempTargetPoint.X = (int)_rect.X;
                    }
                    mathLine = (int)getlength(tempStartPoint, tempTargetPoint);
                    g.DrawLine(new Pen(Color.Black, 4), tempStartPoint, tempTargetPoint);
                }
                else
                {
                    // Reached only when the start lies exactly on the diagonal; here the target's
                    // side of the diagonal picks the edge.
                    tempTargetPoint = PointRotate(new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), _targetPoint, _rectRotation);
                    // Target above the diagonal: it is moved onto the vertical edge and clamped,
                    // while the start keeps its position.
                    if (tempTargetPoint.Y < -tempTargetPoint.X + _rect.X + _rect.Y + _rect.Height)
                    {
                        //左上边
                        tempTargetPoint = new Point((int)_rect.X, tempTargetPoint.Y);
                        if (tempTargetPoint.Y > _rect.Y + _rect.Height)
                        {
                            tempTargetPoint.Y = (int)(_rect.Y + _rect.Height);
                        }
                        else if (tempTargetPoint.Y < _rect.Y)
                        {
                            tempTargetPoint.Y = (int)_rect.Y;
                        }
                        mathLine = (int)getlength(tempStartPoint, tempTargetPoint);
                        g.DrawLine(new Pen(Color.Black, 4), tempStartPoint, tempTargetPoint);
                    }
                    else
                    {
                        //右下边
                        tempTargetPoint = new Point(tempTargetPoint.X, (int)(_rect.Y + _rect.Height));
                        if (tempTargetPoint.X > _rect.Right)
                        {
                            tempTargetPoint.X = (int)_rect.Right;
                        }
                        else if (tempTargetPoint.X < _rect.X)
                        {
                            tempTargetPoint.X = (int)_rect.X;
                        }
                        else
                        {
                            // The start is pulled down to the bottom edge only when the target's x
                            // is already inside the edge; in the two clamped cases the start stays
                            // where it was.
                            tempStartPoint.Y = (int)_rect.Bottom;
                        }
                        mathLine = (int)getlength(tempStartPoint, tempTargetPoint);
                        g.DrawLine(new Pen(Color.Black, 4), tempStartPoint, tempTargetPoint);
                    }
                }
            }
            // A 10×10 square centred on the top-right corner of the bounding box (Left + Width
            // equals Right), filled OrangeRed on every paint; MouseDown's 80×80 resize handle
            // covers the same corner.
            RectangleF leftRect = new RectangleF(_rect.Left + _rect.Width - 5,
                _rect.Top - 5,
                10, 10);

            // This image area lies inside MouseDown's 40×40 rotation hit area at (Right+10,
            // Bottom-10), so pressing the image starts a rotation.
            RectangleF rigRect = new RectangleF(_rect.Right + 30, _rect.Bottom - 6,
                14, 16);
            //默认样式
            SolidBrush sb = new SolidBrush(Color.CadetBlue);
            SolidBrush hoverBomb = new SolidBrush(Color.OrangeRed);//鼠标悬浮时矩形边样式
            //绘制三角尺
            DrawTriangleRuler(g, mPen, _rect);

            //绘制红色矩形
            g.FillRectangle(hoverBomb, leftRect);

            //加载叉号Img
            using (var img = Resources._16) g.DrawImage(img, rigRect);

            // Clears the rotation so later drawing on the same Graphics is not turned.
            g.ResetTransform();
        }

        /// <summary>
        /// Draws the embedded canvas onto a Graphics supplied by the caller; canvas must be set
        /// first.
        /// </summary>
        public void DrawCanvas(Graphics g)
        {
            canvas.Draw(g, 0);
        }

        #endregion 绘制

        #region 事件

        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            // The inverse of the paint matrix maps a screen point into the unrotated ruler frame,
            // so the handle rectangles below can be tested without being rotated.
            Matrix mat = new Matrix();
            PointF center = new PointF(_rect.Left, _rect.Bottom);
            mat.RotateAt(_rectRotation, center, MatrixOrder.Append);    //绕点旋转
            mat.Invert();
            //碰撞直线区域
            if (this.drawLineMode && e.Button == MouseButtons.Left)
            {
                this.Cursor = this.Owner.penCursor;
                // Kept in screen coordinates; Paint converts it on each repaint.
                this._startPoint = e.Location;
            }
            PointF p = MatrixExtension.TransformPoint(mat, new PointF(e.X, e.Y));
            // The whole bounding box, not just the triangle, so a press in the empty area past the
            // hypotenuse also starts a move.
            RectangleF centerRect = _rect;
            // 左上角控制点的矩形
            RectangleF leftTopRect = new RectangleF(_rect.Left - 5,
                                                       _rect.Top - 5,
                                                       10, 10);
            // 右上角旋转控制点的矩形
            RectangleF rightTopRect = new RectangleF(_rect.Left + _rect.Width - 40,
                                                  _rect.Top - 40,
                                                  80, 80);

            // 左下角控制点的矩形
            RectangleF leftBottomRect = new RectangleF(_rect.Left - 5,
                                                    _rect.Top + _rect.Height - 5,
                                                    10, 10);

            // 右下角控制点的矩形
            RectangleF rightBottomRect = new RectangleF(_rect.Left + _rect.Width - 5,
                                                    _rect.Top + _rect.Height - 5,
                                                    10, 10);

            RectangleF rigRect = new RectangleF(_rect.Right + 10, _rect.Bottom - 10, 40, 40);
            if (!this._drag)
            {
                // Tests run in order and the first hit wins: top-left, top-right (80×80, far
                // larger than the 10×10 corners), bottom-left, bottom-right, rotation, then the
                // body. Each hit stores the press in the ruler frame and a snapshot of _rect.
                if (leftTopRect.Contains(p))
                {
                    this._drag = true;
                    this._dragStart = new PointF(p.X, p.Y);
                    this._dragAnchor = AnchorPoint.TopLeft;
                    this._dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (rightTopRect.Contains(p))
                {
                    this._drag = true;
                    this._dragStart = new PointF(p.X, p.Y);
                    this._dragAnchor = AnchorPoint.TopRight;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (leftBottomRect.Contains(p))
                {
                    this._drag = true;
                    this._dragStart = new PointF(p.X, p.Y);
                    this._dragAnchor = AnchorPoint.BottomLeft;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (rightBottomRect.Contains(p))
                {
                    this._drag = true;
                    this._dragStart = new PointF(p.X, p.Y);
                    this._dragAnchor = AnchorPoint.BottomRight;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (rigRect.Contains(p))
                {
                    this._drag = true;
                    this._dragStart = new PointF(p.X, p.Y);
                    this._dragAnchor = AnchorPoint.Rotation;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                    _dragRot = _rectRotation;
                }
                else if (centerRect.Contains(p))
                {
                    this._drag = true;
                    this._dragStart = new PointF(p.X, p.Y);
                    this._dragAnchor = AnchorPoint.Center;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                    // Screen coordinates, so a move follows the cursor whatever the rotation.
                    _dragStartOffset = e.Location;
                }


                // 如果是绘制线条 直接将开始坐标点赋值给结束坐标点 保证绘制的第一个点是开始坐标不变
                // 因为直线绘制有左键移动时 结束坐标一直在移动
                if (this.drawLineMode && e.Button == MouseButtons.Left)
                {
                    this._targetPoint = this._startPoint;
                    // Repaints at once, so the zero-length preview replaces any old line before
                    // the first move.
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 求两矢量的夹角
        /// </summary>
        /// <param name="o">矢量OM、ON的交点为O</param>
        /// <param name="s">矢量OM的m点</param>
        /// <param name="e">矢量ON的n点</param>
        /// <returns></returns>
        double Angle(PointF o, PointF s, PointF e)
        {
            double angle = 0d;
            double cosfi = 0d;
            double fi = 0d;
            double norm = 0d;
            double dsx = s.X - o.X;
            double dsy = s.Y - o.Y;
            double dex = e.X - o.X;
            double dey = e.Y - o.Y;
            // The dot product divided by the product of the lengths gives the cosine; if either
            // vector has zero length the current rotation is returned unchanged.
            cosfi = (dsx * dex + dsy * dey);
            norm = (dsx * dsx + dsy * dsy) * (dex * dex + dey * dey);
            if (norm == 0) return _rectRotation;
            cosfi /= Math.Sqrt(norm);
            if (cosfi >= 1.0) return 0;
            if (cosfi < -1.0) return Math.PI;
            // Acos returns 0 to π, so the degree value is at most 180 and the else branch runs
            // only at exactly 180.
            fi = Math.Acos(cosfi);
            if (180 * fi / Math.PI < 180)
            {
                angle = 180 * fi / Math.PI;

            }
            else
            {
                angle = 360 - 180 * fi / Math.PI;
            }
            // Example: o=(0,360), s=(623,360), e=(100,260) gives a cosine of about 0.707, so 45°;
            // e lies above o, so the result is -45, which RotateAt applies counterclockwise,
            // lifting the right end toward the cursor.
            if (e.Y - o.Y < 0) { angle = -angle; }//顺时针时角度为正值，逆时针为负值
            // Rounds to whole degrees, which is also what the rotation label shows.
            return Math.Round(angle, 0);
        }

        /// <summary>
        /// 计算长度
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        double getlength(Point start, Point end)
        {
            // Euclidean distance in pixels; the Abs calls do not change the squares. Example:
            // (0,0) to (30,40) gives 50.
            return Math.Sqrt(Math.Abs(start.X - end.X) * Math.Abs(start.X - end.X) + Math.Abs(start.Y - end.Y) * Math.Abs(start.Y - end.Y));
        }

        /// <summary>
        /// 绕一点旋转坐标
        /// </summary>
        /// <param name="center"></param>
        /// <param name="p1"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        Point PointRotate(Point center, Point p1, double angle)
        {
            Point newPoint = new Point();
            double circleX;
            double circleY;
            double rotateAngle;
            rotateAngle = angle * Math.PI / 180;
            // With the angle in degrees, this applies the inverse of Matrix.RotateAt(angle): a
            // positive angle takes a screen point into the ruler frame, and a negative one takes a
            // frame point back to the screen. The results are truncated to int.
            circleX = (p1.X - center.X) * Math.Cos(rotateAngle) + (p1.Y - center.Y) * Math.Sin(rotateAngle) + center.X;
            circleY = -(p1.X - center.X) * Math.Sin(rotateAngle) + (p1.Y - center.Y) * Math.Cos(rotateAngle) + center.Y;
            newPoint.X = (int)circleX;
            newPoint.Y = (int)circleY;
            return newPoint;
        }

        private void Form1_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends a handle drag.
            this._drag = false;
            if (e.Button == MouseButtons.Left)
            {
                if (drawLineMode)
                {
                    // This only affects the next paint; the segment committed below uses
                    // tempStartPoint and tempTargetPoint from the last Paint.
                    _targetPoint = e.Location;
                    // Rotating by the negated angle brings the frame endpoints back to screen
                    // coordinates, which is what the canvas shape stores.
                    tempStartPoint = PointRotate(
                        new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), tempStartPoint, -_rectRotation);
                    tempTargetPoint = PointRotate(new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), tempTargetPoint, -_rectRotation);
                    Rectangle rectangle = Tools.GetBounding(tempStartPoint, tempTargetPoint);
                    // Equal endpoints, for example after a corner snap or a click without
                    // movement, add nothing and hide the length label.
                    if (tempStartPoint != tempTargetPoint)
                    {
                        canvas.Shapes.Add(new BoxWithoutOneAngle()
                        {
                            UserData = new Tools() { penWidth = 5f },
                            imageType = DrawType.Line,
                            panelRightMouseClickType = 1,
                            _start = tempStartPoint,
                            _end = tempTargetPoint,
                            Rectangle = rectangle
                        });
                    }
                    else
                    {
                        mathLine = 0;
                    }

                    this.Invalidate();
                }
            }
        }

        #endregion 事件

        #region 方法

        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // When line mode is on, it takes precedence over a handle drag, even if the press
                // also hit the body.
                if (this.drawLineMode && e.Button == MouseButtons.Left)
                {
                    this._targetPoint = e.Location;
                }
                else if (_drag)
                {
                    // Rotates about the snapshot's pivot with the current angle; toScreen is
                    // cloned before Invert so frame points can be mapped back to the screen.
                    Matrix mat = new Matrix();
                    PointF center = new PointF(_dragRect.Left, _dragRect.Bottom);
                    mat.RotateAt(_rectRotation, center, MatrixOrder.Append);    //绕点旋转
                    Matrix toScreen = mat.Clone();
                    mat.Invert();
                    PointF p = MatrixExtension.TransformPoint(mat, new PointF(e.X, e.Y));
                    SizeF size;
                    RectangleF oldRect = _rect;
                    switch (_dragAnchor)
                    {
                        case AnchorPoint.TopLeft:
                            PointF maxStart = new PointF(Math.Min(0, p.X), Math.Min(0, p.Y));
                            // size is the total drag delta in the ruler frame since the press, not
                            // the step since the last event.
                            size = new SizeF(p.X - _dragStart.X, p.Y - _dragStart.Y);
                            {
                                // The pivot, the bottom-left corner, moves along the turned edges,
                                // so the corner opposite the handle stays where it is on screen.
                                PointF pivot = toScreen.TransformPoint(new PointF(_dragRect.Left + size.Width, _dragRect.Bottom));
                                // Width shrinks by the x delta and height by the y delta; a
                                // 623×360 snapshot dragged by (20,30) becomes 603×330.
                                _rect = new RectangleF(pivot.X, pivot.Y - _dragRect.Height + size.Height,
                                    _dragRect.Width - size.Width, _dragRect.Height - size.Height);
                            }
                            break;
                        case AnchorPoint.TopRight:
                            PointF minEnd = new PointF(Math.Max(0, p.X), Math.Min(0, p.Y));
                            size = new SizeF(p.X - _dragStart.X, p.Y - _dragStart.Y);
                            {
                                // The bottom-left pivot does not move for this handle, so no
                                // screen mapping is needed; a snapshot at (100,100,623,360)
                                // dragged by (50,-30) becomes (100,70,673,390).
                                _rect = new RectangleF(_dragRect.Left, _dragRect.Top + size.Height,
                                    _dragRect.Width + size.Width, _dragRect.Height - size.Height);
                            }
                            break;
                        case AnchorPoint.BottomLeft:
                            PointF startPoint = new PointF(Math.Min(0, p.X), Math.Max(0, p.Y));
                            size = new SizeF(p.X - _dragStart.X, p.Y - _dragStart.Y);
                            {
                                // Dragging this corner moves the pivot by both deltas; the new
                                // pivot is mapped to the screen, and the height grows by the y
                                // delta above it.
                                PointF pivot = toScreen.TransformPoint(new PointF(_dragRect.Left + size.Width, _dragRect.Bottom + size.Height));
                                _rect = new RectangleF(pivot.X, pivot.Y - _dragRect.Height - size.Height,
                                    _dragRect.Width - size.Width, _dragRect.Height + size.Height);
                            }
                            break;
                        case AnchorPoint.BottomRight:
                            PointF endPoint = new PointF(Math.Max(0, p.X), Math.Max(0, p.Y));
                            size = new SizeF(p.X - _dragStart.X, p.Y - _dragStart.Y);
                            {
                                // The pivot only moves down the turned vertical edge by the y
                                // delta; width and height both grow.
                                PointF pivot = toScreen.TransformPoint(new PointF(_dragRect.Left, _dragRect.Bottom + size.Height));
                                _rect = new RectangleF(pivot.X, pivot.Y - _dragRect.Height - size.Height,
                                    _dragRect.Width + size.Width, _dragRect.Height + size.Height);
                            }
                            break;
                        case AnchorPoint.Rotation:
                            // Absolute angle between the horizontal through the pivot and the
                            // cursor, so it does not depend on where the press started.
                            this._rectRotation = (float)Angle(new Point((int)_rect.Left, (int)(_rect.Bottom)) /*中心点*/,
                                new Point((int)_rect.Right, (int)(_rect.Bottom))/*起点*/,
                                e.Location /*当前点*/);
                            break;
                        case AnchorPoint.Center:
                            Console.WriteLine("e :" + e.X.ToString());
                            Console.WriteLine("_dragStartOffset :" + e.X.ToString() + "  " + _dragStart.X.ToString() + "   " + e.Y.ToString() + "   " + _dragStart.Y.ToString());
                            // Shifts by the screen delta since the press; the rotation is
                            // unchanged because the pivot moves with the rectangle.
                            this._rect = new RectangleF(_dragRect.Left + e.X - _dragStartOffset.X,
                                _dragRect.Top + e.Y - _dragStartOffset.Y,
                                _dragRect.Width, _dragRect.Height);
                            break;
                    }

                    // Checked after every case, including rotation and move; oldRect is _rect from
                    // before this event, so a resize that goes too small stays at the last valid
                    // size, not the size at the press.
                    if (_rect.Width < 20 || _rect.Height < 20)
                    {
                        _rect = oldRect;     //拖拽太小的话，恢复之前的尺寸
                    }
                    // Any drag clears the preview: the label is hidden and both line points are
                    // made equal.
                    mathLine = 0;   //为0时，长度标签不显示
                    _startPoint = _targetPoint = new Point((int)_rect.X, (int)_rect.Y);
                }
            }
            else
            {
                // With no left button down, the cursor is mapped into the ruler frame for the
                // hover test.
                tempStartPoint = PointRotate(new Point((int)_rect.X, (int)(_rect.Y + _rect.Height)), e.Location, _rectRotation);
                // These are 20 px bands around the bottom edge and around the vertical edge; the
                // hypotenuse has none. With _rect (0,0,623,360), a cursor at frame (300,350) falls
                // in the bottom band and turns line mode on.
                if ((tempStartPoint.X > _rect.X - 20 && tempStartPoint.X < _rect.Right + 20 &&
                    tempStartPoint.Y > _rect.Bottom - 20 && tempStartPoint.Y < _rect.Bottom + 20) ||
                    (tempStartPoint.X > _rect.X - 20 && tempStartPoint.X < _rect.X + 20 &&
                     (tempStartPoint.Y > _rect.Y - 20) && (tempStartPoint.Y < _rect.Bottom + 20)))
                {
                    this.drawLineMode = true;
                    this.Cursor = this.Owner.penCursor;
                }
                else
                {
                    this.drawLineMode = false;
                    this.Cursor = Cursors.Default;
                }
            }
            // Repaints on every move, so the preview, drag and cursor state show at once.
            this.Invalidate();
        }

        /// <summary>
        /// 绘制三角形尺
        /// </summary>
        /// <param name="g">Graphics对象</param>
        /// <param name="pen">绘制工具</param>
        /// <param name="rect">尺子矩形区域</param>
        public void DrawTriangleRuler(Graphics g, Pen pen, RectangleF rect)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;    // 抗锯齿
            Rectangle _RulerRectangle = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
            int width = _RulerRectangle.Width;
            int heigth = _RulerRectangle.Height;

            // Tick counts are the edge lengths divided by 10 px: a 623×360 ruler gives 62 and 36.
            rulerWidth = Math.Abs(width) / MillimeterWidth;
            rulerHeigth = Math.Abs(heigth) / MillimeterWidth;

            // Hypotenuse from the top vertex to the bottom-right vertex, then the vertical edge,
            // then the bottom edge.
            g.DrawLine(pen, _RulerRectangle.X, _RulerRectangle.Y, _RulerRectangle.X + width, _RulerRectangle.Y + heigth);
            g.DrawLine(pen, _RulerRectangle.X, _RulerRectangle.Y, _RulerRectangle.X, _RulerRectangle.Y + heigth);
            g.DrawLine(pen, _RulerRectangle.X, _RulerRectangle.Y + heigth, _RulerRectangle.X + width, _RulerRectangle.Y + heigth);

            // DrawRulerHorizontal gets the height count and ticks the vertical edge, while
            // DrawRulerVertical ticks the bottom edge; both start at the right-angle corner.
            DrawRulerHorizontal(g, pen, new Point(_RulerRectangle.X, _RulerRectangle.Y + heigth), rulerHeigth);
            DrawRulerVertical(g, pen, new Point(_RulerRectangle.X, _RulerRectangle.Y + heigth));
            if (mathLine > 0)
            {
                // The label position mixes the rect parameter with the _rect field; the value is
                // in 100 px units, matching the tick labels.
                g.DrawString("线条长度:" + (mathLine / 100f).ToString(), new Font("Microsoft YaHei UI", 15), new SolidBrush(pen.Color), new PointF(rect.X + 60, _rect.Y + _rect.Height - 80));
            }

        }

        /// <summary>
        /// 绘制水平标尺
        /// </summary>
        /// <param name="g">Graphics对象</param>
        /// <param name="pen">绘制工具</param>
        /// <param name="_RulerRectangle">台尺大小范围</param>
        /// <param name="rulerHeigth">台尺厘米长度</param>
        private static void DrawRulerHorizontal(Graphics g, Pen pen, Point _RulerRectangle, int rulerHeigth)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // i runs from 1 to count-1, so there is no tick at the corner. Every 10th tick is 20
            // px long with the label i/10, every 5th is 15 px, and the rest are 10 px. For height
            // 360: ticks 1 to 35, with labels 1, 2 and 3 at 100, 200 and 300 px above the corner.
            for (int i = 1; i < rulerHeigth; i++)
            {
                if (i % 10 == 0)
                {
                    g.DrawLine(pen, new Point(_RulerRectangle.X, _RulerRectangle.Y - i * MillimeterWidth), new Point(_RulerRectangle.X + 20, _RulerRectangle.Y - i * MillimeterWidth));
                    g.DrawString((i / MillimeterWidth).ToString(), new Font("Microsoft YaHei UI", 15), new SolidBrush(pen.Color), new PointF(_RulerRectangle.X + 40, _RulerRectangle.Y - i * MillimeterWidth - MillimeterWidth), format);
                }
                else if (i % 5 == 0)
                {
                    g.DrawLine(pen, new Point(_RulerRectangle.X, _RulerRectangle.Y - i * MillimeterWidth), new Point(_RulerRectangle.X + 15, _RulerRectangle.Y - i * MillimeterWidth));
                }
                else
                    g.DrawLine(pen, new Point(_RulerRectangle.X, _RulerRectangle.Y - i * MillimeterWidth), new Point(_RulerRectangle.X + MillimeterWidth, _RulerRectangle.Y - i * MillimeterWidth));
            }
        }

        /// <summary>
        /// 绘制垂直标尺
        /// </summary>
        /// <param name="g">Graphics对象</param>
        /// <param name="pen">绘制工具</param>
        /// <param name="_RulerRectangle">台尺大小范围</param>
        private void DrawRulerVertical(Graphics g, Pen pen, Point _RulerRectangle)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // "0" and "cm" are drawn near the corner only when the bottom edge has at least one
            // tick; the angle label also appears only then, and only when the rotation is nonzero.
            if (rulerWidth > 0)
            {
                g.DrawString("0", new Font("Microsoft YaHei UI", 15), new SolidBrush(pen.Color), new PointF(_RulerRectangle.X + 30, _RulerRectangle.Y - 50), format);
                g.DrawString("cm", new Font("Microsoft YaHei UI", 15), new SolidBrush(pen.Color), new PointF(_RulerRectangle.X + 55, _RulerRectangle.Y - 50), format);
                if (this._rectRotation != 0)
                {
                    g.DrawString("旋转角度:" + this._rectRotation.ToString(), new Font("Microsoft YaHei UI", 15), new SolidBrush(pen.Color), new PointF(_RulerRectangle.X + 60, _RulerRectangle.Y - 110));
                }
            }
            // Bottom-edge ticks point upward into the triangle; width 623 gives ticks 1 to 61 and
            // labels 1 to 6.
            for (int i = 1; i < rulerWidth; i++)
            {
                if (i % 10 == 0)
                {
                    g.DrawLine(pen, new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y), new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y - 20));
                    g.DrawString((i / MillimeterWidth).ToString(), new Font("Microsoft YaHei UI", 15), new SolidBrush(pen.Color), new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y - 50), format);
                }
                else if (i % 5 == 0)
                {
                    g.DrawLine(pen, new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y), new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y - 15));
                }
                else
                    g.DrawLine(pen, new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y), new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y - MillimeterWidth));
            }
        }
        #endregion 方法

        protected override void Dispose(bool disposing)
        {
            // The null check skips components when nothing was put in it; InitializeComponent here
            // does not create it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the three mouse handlers and the paint handler, and sets a 1920×1080 transparent
        /// surface, so the ruler moves inside it and the areas outside the triangle show what is
        /// behind.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Name = "TriangleRulerCtr";
            this.Size = new Size(1920, 1080);
            this.MouseDown += new MouseEventHandler(this.Form1_MouseDown);
            this.MouseMove += new MouseEventHandler(this.Form1_MouseMove);
            this.MouseUp += new MouseEventHandler(this.Form1_MouseUp);
            this.Paint += new PaintEventHandler(this.Form1_Paint);
            this.ResumeLayout(false);
        }
    }
}
