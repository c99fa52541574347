/*
 * Draws an on-screen ruler that the user can resize, rotate and move, and lets them draw measured
 * straight lines along its ticked edge. The ruler is a rectangle whose top-left corner is also its
 * rotation pivot; painting rotates the whole drawing about that corner, and mouse handlers map
 * points back into the unrotated frame with an inverse matrix or PointRotate. Hovering near the
 * top edge switches on drawLineMode. While it is on, a left-button press, drag and release records
 * a start and target point, paint clamps them onto the edge and measures them, and release adds
 * the line to the canvas. Otherwise a press on a handle or the body starts a drag that MouseMove
 * applies to _rect until MouseUp clears it.
 */
using eBag.Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eBag.GeometricDrawing.UserData
{
    public class RulerUserCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Pixel length of the line currently measured on the ruler; DrawRuler shows it divided by
        /// 100, the same scale as its 100-pixel numbered ticks.
        /// </summary>
        public int mathLine;
        /// <summary>
        /// Set by hovering (MouseMove with the left button up) and read by paint and the mouse
        /// handlers; because it only changes while the left button is up, it stays fixed for a
        /// whole press-drag-release.
        /// </summary>
        public bool drawLineMode;
        /// <summary>
        /// Receives each finished line in Form1_MouseUp and draws through DrawCanvas, so it must be
        /// assigned before a line is released or DrawCanvas is called.
        /// </summary>
        public eBag.GeometricDrawing.Shapes.Canvas canvas;
        private IContainer components;
        /// <summary>
        /// Supplies penCursor in MouseDown and MouseMove, so it must be set before the mouse
        /// reaches the control.
        /// </summary>
        public GeometricBoard Owner { get; set; }
        private bool _drag;             // 指示是否处于拖动状态
        private PointF _dragStart;      // 拖动的起始位置
        private PointF _dragStartOffset;// 用于移动
        private RectangleF _dragRect;   // 拖动起始的矩形
        /// <summary>
        /// Chosen once per press by the hit test in Form1_MouseDown and read by the switch in
        /// Form1_MouseMove.
        /// </summary>
        private AnchorPoint _dragAnchor;// 拖动的锚点
        private float _dragRot;         // 用于旋转

        /// <summary>
        /// Location is both the top-left corner on screen and the rotation pivot; Width and Height
        /// are measured in the ruler's unrotated frame.
        /// </summary>
        private RectangleF _rect;       // 刻度尺的位置
        private PointF _rectPos;        // 定位
        private float _rectRotation;    // 旋转角度

        /// <summary>
        /// Press and current mouse positions in control (screen) coordinates; paint rotates them
        /// into the ruler frame before use.
        /// </summary>
        public Point _startPoint = Point.Empty;
        public Point _targetPoint = Point.Empty;
        /// <summary>
        /// Endpoints in the ruler frame after snapping and clamping by the last paint;
        /// Form1_MouseUp reuses them to build the stored line.
        /// </summary>
        private Point tempStartPoint = Point.Empty;
        private Point tempTargetPoint = Point.Empty;


        /// <summary>
        /// 构造函数，初始化部分参数
        /// </summary>
        public RulerUserCtrl()
        {
            /** 关闭标准绘图，kx窗体标准画图会与画布画图冲突，且订阅重绘函数，(刻度尺部分只设计了拖动放缩旋转，移动还是用画布的移动，方便整体移动) */
            InitializeComponent();
            // Double buffering matters here because every mouse move calls Invalidate.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | 
              ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            // 为控件初始化一部分变量,以获得一个大概的初始位置
            _rect = ShapeTools.getCenterRect(new RectangleF(0,0,420, 80));
            _rectPos = new PointF(0,0);
            _rectRotation = 0;

            // 订阅事件
            this.Paint += new PaintEventHandler(this.Form1_Paint);
            this.MouseDown += new MouseEventHandler(this.Form1_MouseDown);
            this.MouseMove += new MouseEventHandler(this.Form1_MouseMove);
            this.MouseUp += new MouseEventHandler(this.Form1_MouseUp);
        }


        /// <summary>
        /// 绘制函数
        /// </summary>
        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            Graphics gs = e.Graphics;

            // 偏移，确定旋转中心点与旋转方式
            Matrix matrixPositionRotation = new Matrix();
            // The pivot is the ruler's top-left corner, so rotation swings the ruler about that
            // corner rather than its middle.
            PointF matrixRotationCenter = new PointF(_rect.X, _rect.Y);
            matrixPositionRotation.RotateAt(_rectRotation, matrixRotationCenter, MatrixOrder.Append);
            gs.Transform = matrixPositionRotation;

            /** 画标尺  */
            gs.SmoothingMode = SmoothingMode.AntiAlias;

            /** 画连线 */
            if (drawLineMode)
            {
                // Rotating by the angle through PointRotate undoes the paint transform, giving the
                // press point in the ruler's unrotated frame.
                tempStartPoint = PointRotate(new Point((int)_rect.X, (int)_rect.Y), _startPoint, _rectRotation);
                // Snap a start up to 20 pixels beyond either end: with the ruler from X=100 to
                // Right=520 on Y=100, a start at (90,105) becomes (100,100).
                if (tempStartPoint.X > _rect.X - 20 && tempStartPoint.X < _rect.X &&
                    tempStartPoint.Y > _rect.Y - 20 && tempStartPoint.Y < _rect.Y + 20)
                    tempStartPoint = new Point((int)_rect.X, (int)_rect.Y);
                else if (tempStartPoint.X > _rect.Right && tempStartPoint.X < _rect.Right + 20 &&
                    tempStartPoint.Y > _rect.Y - 20 && tempStartPoint.Y < _rect.Y + 20)
                    tempStartPoint = new Point((int)_rect.Right, (int)_rect.Y);

                // Every start is forced onto the top edge where the ticks are, so the line is
                // horizontal in the ruler frame and its length is a pure X distance.
                tempStartPoint = new Point(tempStartPoint.X, (int)_rect.Y);//默认在刻度尺中线画线，不然会导致数据乱掉

                // A start outside the ruler span draws nothing and both temporary points fall back
                // to the pivot corner.
                if (tempStartPoint.X >= _rect.X && tempStartPoint.X <= _rect.Right)
                {
                    tempTargetPoint = PointRotate(new Point((int)_rect.X, (int)_rect.Y), _targetPoint, _rectRotation);
                    tempTargetPoint = new Point(tempTargetPoint.X, (int)_rect.Y);
                    // Clamp the target to the nearer end: a target at X=600 on the ruler above
                    // becomes (520,100).
                    if (!(tempTargetPoint.X >= _rect.X && tempTargetPoint.X <= _rect.Right))// 同上
                    {
                        if (tempTargetPoint.X < _rect.X)
                            tempTargetPoint = new Point((int)_rect.X, (int)_rect.Y);
                        else
                            tempTargetPoint = new Point((int)_rect.Right, (int)_rect.Y);
                    }
                    // Both points share Y, so the length equals the X gap; 100 to 520 gives 420,
                    // shown by DrawRuler as 4.2.
                    mathLine = (int)getlength(tempStartPoint, tempTargetPoint);
                    gs.DrawLine(new Pen(Color.Black, 4), tempStartPoint, tempTargetPoint);
                }
                else tempStartPoint = tempTargetPoint = new Point((int)_rect.X, (int)_rect.Y);
            }

            /** 画锚点 */
            RectangleF mainPoint1 = new RectangleF(_rect.Left - 5f, _rect.Bottom - 5f, 10, 10);
            RectangleF mainPoint2 = new RectangleF(_rect.Right - 5f, _rect.Bottom - 5f, 10, 10);
            SolidBrush mainPointBrush = new SolidBrush(Color.OrangeRed);
            // The rotation handle image uses the same rectangle that Form1_MouseDown hit-tests,
            // just right of the top-right corner.
            RectangleF rotationPoint = new RectangleF(_rect.Right + 30, _rect.Top, 14, 16);

            // The ruler is drawn after the line, so its border and ticks lie on top of it.
            DrawRuler(gs, new Pen(Color.Black, 2), _rect);
            gs.FillRectangle(mainPointBrush, mainPoint1);
            gs.FillRectangle(mainPointBrush, mainPoint2);
            using (var img = eBag.Properties.Resources._16) gs.DrawImage(img, rotationPoint);
            // Resetting stops the rotation leaking into any later drawing on this Graphics.
            gs.ResetTransform();
        }



        /// <summary>
        /// Hands drawing to the canvas with a second argument of 0; nothing else in this control
        /// calls it.
        /// </summary>
        public void DrawCanvas(Graphics g)
        {
            this.canvas.Draw(g, 0);
        }




        /// <summary>
        /// 点击时，需要找到控制功能：移动锚点 -> 缩放,angel， 中心区 -> 移动中心
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            Matrix matrixPositionRotation = new Matrix();
            PointF matrixRotationCenter = new PointF(_rect.X, _rect.Y);
            matrixPositionRotation.RotateAt(_rectRotation, matrixRotationCenter, MatrixOrder.Append);
            // Inverting the paint transform maps a click back into the unrotated frame so plain
            // rectangle tests can be used for the handles.
            matrixPositionRotation.Invert();

            /** 从中点直接画线 */
            if (drawLineMode && e.Button == MouseButtons.Left )
            { 
                this.Cursor = Owner.penCursor;
                // The start is kept in screen coordinates; paint rotates and clamps it each time.
                _startPoint = e.Location;
            }


            /** 先找到坐标系变换后的点 */
            PointF transformPoint = matrixPositionRotation.TransformPoint(new PointF(e.X, e.Y));
            RectangleF mianRect = this._rect;
            // Tested in order with the first match winning: the 10x10 top corners, the 80x80
            // bottom corners, the rotation handle, then the body. The bottom zones reach 40 pixels
            // into the body, so presses there resize instead of move. The top-corner zones have no
            // drawn marker; the red squares paint draws at the bottom corners lie inside the
            // larger bottom zones.
            RectangleF mainPoint1 = new RectangleF(_rect.Left - 5, _rect.Top - 5, 10, 10);// 主锚点
            RectangleF mainPoint2 = new RectangleF(_rect.Right - 5, _rect.Top - 5, 10, 10);
            RectangleF mainPoint3 = new RectangleF(_rect.Left - 40, _rect.Bottom - 40, 80, 80);
            RectangleF mainPoint4 = new RectangleF(_rect.Right - 40, _rect.Bottom - 40, 80, 80);
            RectangleF rotationPoint = new RectangleF(_rect.Right + 30, _rect.Top, 14, 16);// 辅助锚点：旋转点

            // Every branch snapshots the rectangle into _dragRect so MouseMove can work from the
            // state at press time, not from the result of the previous move.
            if (!_drag)// 这一步主要处理形状属性的点
            {
                /** 寻找锚点坐标 */
                if (mainPoint1.Contains(transformPoint))
                {
                    _drag = true;
                    _dragStart = new PointF(transformPoint.X, transformPoint.Y);
                    this._dragAnchor = AnchorPoint.TopLeft;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (mainPoint2.Contains(transformPoint))
                {
                    _drag = true;
                    _dragStart = new PointF(transformPoint.X, transformPoint.Y);
                    this._dragAnchor = AnchorPoint.TopRight;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (mainPoint3.Contains(transformPoint))
                {
                    _drag = true;
                    _dragStart = new PointF(transformPoint.X, transformPoint.Y);
                    this._dragAnchor = AnchorPoint.BottomLeft;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (mainPoint4.Contains(transformPoint))
                {
                    _drag = true;
                    _dragStart = new PointF(transformPoint.X, transformPoint.Y);
                    this._dragAnchor = AnchorPoint.BottomRight;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                }
                else if (rotationPoint.Contains(transformPoint))
                {
                    _drag = true;
                    _dragStart = new PointF(transformPoint.X, transformPoint.Y);
                    this._dragAnchor = AnchorPoint.Rotation;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                    _dragRot = _rectRotation;
                }
                else if (mianRect.Contains(transformPoint))
                {
                    _drag = true;
                    _dragStart = new PointF(transformPoint.X, transformPoint.Y);
                    this._dragAnchor = AnchorPoint.Center;
                    _dragRect = new RectangleF(_rect.Left, _rect.Top, _rect.Width, _rect.Height);
                    // Moving works in screen space, so the raw mouse location is kept rather than
                    // the rotated one.
                    _dragStartOffset = e.Location;
                }

                /** 从中点直接画线 */
                if (drawLineMode && e.Button == MouseButtons.Left)
                {
                    // A zero-length line at the press point; Refresh repaints at once so the
                    // previous measured line disappears.
                    _targetPoint = _startPoint;
                    this.Refresh();
                }
            }


        }



        /// <summary>
        /// 求两个向量的夹角（角度），e 在 o 上方时为负
        /// </summary>
        private double Angle(PointF o, PointF s, PointF e)
        {
            // Gets the angle between vectors o→s and o→e from their dot product over the product
            // of their lengths, through Acos, in degrees.
            double cosfi = 0, fi = 0, norm = 0;
            double dsx = s.X - o.X;
            double dsy = s.Y - o.Y;
            double dex = e.X - o.X;
            double dey = e.Y - o.Y;

            cosfi = dsx * dex + dsy * dey;
            norm = (dsx * dsx + dsy * dsy) * (dex * dex + dey * dey);
            // A zero-length vector has no direction, so the current rotation is kept.
            if (norm == 0) return _rectRotation;
            cosfi /= Math.Sqrt(norm);

            // Rounding can push the cosine just outside [-1, 1], which Acos cannot take.
            if (cosfi >= 1.0) return 0;
            if (cosfi < -1.0) return Math.PI;

            fi = Math.Acos(cosfi);
            double a;
            if (180 * fi / Math.PI < 180)
                a = 180 * fi / Math.PI;
            else
                a = 360 - 180 * fi / Math.PI;

            // Acos gives only 0 to 180, so the side of o that e is on supplies the sign; with
            // screen Y pointing down, a point above o gives a negative angle.
            if (e.Y - o.Y < 0f)
                a = -a;
            // Example: o=(100,100), s=(520,100), e=(200,200) gives cosine 0.7071, so 45 degrees,
            // kept positive because e is below o.
            return Math.Round(a, 0);
        }



        /// <summary>
        /// 用于计算两个点的间距
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private double getlength(Point start, Point end)
        {
            // Straight-line distance between two integer points, as a double.
            return Math.Sqrt((double)(Math.Abs(start.X - end.X) * Math.Abs(start.X - end.X) + Math.Abs(start.Y - end.Y) * Math.Abs(start.Y - end.Y)));
        }




        /// <summary>
        /// Rotates the offset (dx, dy) by the current ruler angle, in the same direction as the
        /// paint matrix, and adds it to origin; resizing uses it to move the pivot corner along the
        /// rotated axes.
        /// </summary>
        private PointF RotateOffset(PointF origin, float dx, float dy)
        {
            double arith = _rectRotation * Math.PI / 180;
            return new PointF((float)(origin.X + dx * Math.Cos(arith) - dy * Math.Sin(arith)),
                              (float)(origin.Y + dx * Math.Sin(arith) + dy * Math.Cos(arith)));
        }

        /// <summary>
        /// 求旋转点的坐标, 旋转点
        /// </summary>
        /// <param name="center">中心点</param>
        /// <param name="p1">需要求旋转的点</param>
        /// <param name="angle">角度</param>
        /// <returns></returns>
        private Point PointRotate(Point center, Point p1, double angle)
        {
            // Converts degrees to radians and rotates p1 about center in the opposite direction to
            // the paint matrix. A positive angle therefore takes a screen point into the ruler
            // frame, and a negative angle takes it back.
            Point p = default(Point);
            double arith = angle * Math.PI / 180;  //将度数转换为弧度

            double x1 = (p1.X - center.X) * Math.Cos(arith) + (p1.Y - center.Y) * Math.Sin(arith) + center.X;
            double y1 = -(p1.X - center.X) * Math.Sin(arith) + (p1.Y - center.Y) * Math.Cos(arith) + center.Y;

            p.X = (int)x1;
            p.Y = (int)y1;
            return p;
        }




        /// <summary>
        /// 鼠标放开事件
        /// </summary>
        private void Form1_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends a drag, even when no line is being drawn.
            _drag = false;
            if (e.Button == MouseButtons.Left)
            {
                if (drawLineMode)
                {
                    _targetPoint = e.Location;

                    // 换角度存储
                    tempStartPoint = PointRotate(new Point((int)_rect.X, (int)_rect.Y), tempStartPoint, -_rectRotation);
                    tempTargetPoint = PointRotate(new Point((int)_rect.X, (int)_rect.Y), tempTargetPoint, -_rectRotation);
                    Rectangle re = Tools.GetBounding(tempStartPoint, tempTargetPoint);
                    // A zero-length result adds no shape and clears the shown length; any other
                    // result is added to the canvas as a line shape with pen width 5 and a
                    // bounding rectangle.
                    if (tempStartPoint != tempTargetPoint) this.canvas.Shapes.Add(new GeometricDrawing.Shapes.BoxWithoutOneAngle
                    {
                        UserData = new Tools { penWidth = 5 },
                        imageType = DrawType.Line,
                        panelRightMouseClickType = 1,
                        _start = tempStartPoint,
                        _end = tempTargetPoint,
                        Rectangle = re
                    });
                    else mathLine = 0;
                    this.Invalidate();
                }
            }
        }



        /// <summary>
        /// 移动逻辑，
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            // Left-button moves draw or drag; other moves only decide whether the pointer is near
            // the ticked edge.
            if (e.Button == MouseButtons.Left)
            {
                // Line drawing takes priority, so a drag started by the same press does not move
                // the ruler.
                if (drawLineMode)
                {
                    _targetPoint = e.Location;
                }
                else if (_drag)
                {
                    Matrix matrixPositionRotation = new Matrix();
                    // Rotating about the pivot saved at press time keeps the same frame for the
                    // whole drag, so each delta is measured from _dragStart in that frame.
                    PointF matrixRotationCenter = new PointF(_dragRect.X, _dragRect.Y);
                    matrixPositionRotation.RotateAt(_rectRotation, matrixRotationCenter, MatrixOrder.Append);
                    matrixPositionRotation.Invert();

                    PointF transformPoint = matrixPositionRotation.TransformPoint(new PointF(e.X, e.Y));
                    SizeF moveDelta;
                    RectangleF mianRect = this._rect;// 记录大小
                    PointF corner;

                    switch (_dragAnchor)
                    {
                        case AnchorPoint.TopLeft:
                            // The top-left corner follows the mouse and the opposite corner stays
                            // put: with no rotation, _dragRect (100,100,420,80) and delta (10,-5)
                            // give (110,95,410,85).
                            moveDelta = new SizeF(transformPoint.X - _dragStart.X, transformPoint.Y - _dragStart.Y);
                            corner = RotateOffset(_dragRect.Location, moveDelta.Width, moveDelta.Height);
                            this._rect = new RectangleF(corner.X, corner.Y, _dragRect.Width - moveDelta.Width, _dragRect.Height - moveDelta.Height);
                            break;

                        case AnchorPoint.TopRight:
                            moveDelta = new SizeF(transformPoint.X - _dragStart.X, transformPoint.Y - _dragStart.Y);
                            // Only vertical motion moves the pivot; horizontal motion just widens
                            // the ruler to the right.
                            corner = RotateOffset(_dragRect.Location, 0, moveDelta.Height);
                            this._rect = new RectangleF(corner.X, corner.Y, _dragRect.Width + moveDelta.Width, _dragRect.Height - moveDelta.Height);
                            break;

                        case AnchorPoint.BottomLeft:
                            moveDelta = new SizeF(transformPoint.X - _dragStart.X, transformPoint.Y - _dragStart.Y);
                            // Only horizontal motion moves the pivot; vertical motion just makes
                            // the ruler taller.
                            corner = RotateOffset(_dragRect.Location, moveDelta.Width, 0);
                            this._rect = new RectangleF(corner.X, corner.Y, _dragRect.Width - moveDelta.Width, _dragRect.Height + moveDelta.Height);
                            break;

                        case AnchorPoint.BottomRight:
                            moveDelta = new SizeF(transformPoint.X - _dragStart.X, transformPoint.Y - _dragStart.Y);
                            // The pivot is fixed, so only the size grows by the delta.
                            this._rect = new RectangleF(_dragRect.Left, _dragRect.Top, _dragRect.Width + moveDelta.Width, _dragRect.Height + moveDelta.Height);
                            break;

                        case AnchorPoint.Rotation:
                            // Uses the screen mouse position against the unrotated top-edge
                            // direction, so the ruler turns to point at the cursor; a cursor
                            // straight below the pivot gives 90 degrees.
                            _rectRotation = (float)(Angle(_rect.Location, new Point((int)this._rect.Right, (int)this._rect.Top), e.Location));
                            break;

                        case AnchorPoint.Center:
                            Console.WriteLine("e :" + e.X);
                            Console.WriteLine("_dragStartOffset :" + e.X +"  "+ _dragStart.X + "   " + e.Y + "   " + _dragStart.Y);
                            // The pivot moves by the unrotated screen displacement since the
                            // press, so the ruler follows the cursor at any angle.
                            this._rect = new RectangleF(_dragRect.Left + (e.X - _dragStartOffset.X), _dragRect.Top + (e.Y - _dragStartOffset.Y), _dragRect.Width, _dragRect.Height);
                            break;

                        default:
                            break;
                    }

                    // 禁止刻度尺面积过小

                    if (_rect.Width < 4 || _rect.Height < 45)
                    {
                        // A move that makes the ruler thinner than 4 or shorter than 45 pixels is
                        // undone back to the size before this move event, so the ruler stops
                        // shrinking instead of flipping.
                        _rect = mianRect;
                    }

                    /** 在标尺上画线 */
                    mathLine = 0;
                    // Any drag clears the measured line, since its points would no longer match
                    // the moved ruler.
                    this._startPoint = this._targetPoint = new Point((int)_rect.X, (int)_rect.Y);
                }
            }
            else
            {
                /** 画线辅助点 */
                tempStartPoint = PointRotate(new Point((int)_rect.X, (int)_rect.Y), e.Location, _rectRotation);
                // The hover band spans the ruler plus 20 pixels past each end and 20 pixels above
                // and below the top edge, the same band the start-point snapping uses.
                if (tempStartPoint.X > _rect.X - 20 && tempStartPoint.X < _rect.Right + 20 &&
                    tempStartPoint.Y > _rect.Y - 20 && tempStartPoint.Y < _rect.Y + 20)
                {
                    drawLineMode = true;
                    this.Cursor = Owner.penCursor;
                }
                else
                {
                    drawLineMode = false;
                    this.Cursor = Cursors.Default;
                }
            }

            // Repaints on every move so hover, drag and line changes show at once.
            this.Invalidate();
        }





        /// <summary>
        /// 刻度尺绘图
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="rect"></param>
        private void DrawRuler(Graphics g, Pen pen, RectangleF rect)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Ticks are laid out on an integer rectangle so that positions are whole pixels.
            Rectangle r = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);

            Brush brush = new SolidBrush(pen.Color);
            // One interval for every 10 pixels; a ruler narrower than 10 pixels has no labels or
            // ticks.
            int count = r.Width / 10;
            g.DrawRectangle(pen, r);//外边框

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            if (count > 0)
            {
                g.DrawString("0", new Font("Microsoft YaHei UI", 15), brush, new PointF(r.X + 7, r.Y + 20), sf);
                g.DrawString("cm", new Font("Microsoft YaHei UI", 15), brush, new PointF(r.X + 7 + 20, r.Y + 20));
                if (_rectRotation != 0) g.DrawString("旋转角度:" + _rectRotation.ToString(), new Font("Microsoft YaHei UI", 15), brush, new PointF(r.X + 20 + 50, r.Y + 50));
                // mathLine is in pixels, so 100 pixels, one numbered tick gap, reads as 1.
                if (mathLine > 0) g.DrawString("线条长度:" + (mathLine / 100f).ToString(), new Font("Microsoft YaHei UI", 15), brush, new PointF(r.X, r.Y - 30));
            }

            // Ticks hang from the top edge every 10 pixels: each tenth is 20 long with the label
            // i/10, each fifth is 15 long, and the rest are 10. A 420-pixel ruler gets ticks i=1
            // to 41, labelled 1 to 4 at 100, 200, 300 and 400 pixels.
            for (int i = 1; i < count; i++)
            {
                if (i % 10 == 0)
                {
                    g.DrawLine(pen, new PointF(r.X + i * 10, r.Y), new PointF(r.X + i * 10, r.Y + 20));
                    g.DrawString((i / 10).ToString(), new Font("Microsoft YaHei UI", 15), brush, new PointF(r.X + i * 10, r.Y + 20), sf);
                }
                else if (i % 5 == 0)
                {
                    g.DrawLine(pen, new PointF(r.X + i * 10, r.Y), new PointF(r.X + i * 10, r.Y + 15));
                }
                else
                {
                    g.DrawLine(pen, new PointF(r.X + i * 10, r.Y), new PointF(r.X + i * 10, r.Y + 10));
                }
            }
        }



        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when it exists and disposal is explicit, then
            // lets the base control release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets a transparent background, font-based auto-scaling and a fixed 1920x1080 size for
        /// the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Name = "RulerUserCtrl";
            this.Size = new Size(1920, 1080);
            this.ResumeLayout(false);
        }
    }
}
