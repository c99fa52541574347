/*
 * Implements an interactive compass tool that draws an arc on a transparent overlay with the
 * mouse. A first left drag sets the centre (_MouseDownPoint) and the radius end point
 * (_TargetPoint). A later drag that starts on the end handle sweeps an arc from the radius
 * direction toward the pointer (_TargetAnglePoint). The mouse handlers only update shared fields
 * and invalidate. The Paint handler draws the guides and also computes startAngle, endAngle and
 * sweepAngle. On left button release the MouseUp handler reads those fields and adds the finished
 * arc as a shape to canvas.Shapes, so canvas must be assigned before the first release.
 */
using eBag.GeometricDrawing.Shapes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace eBag.GeometricDrawing.UserData
{
    public class CompassesUserCtrl : UserControl
    {
        readonly SolidBrush _mask = new SolidBrush(Color.FromArgb(100, 0, 0, 0));    // 蒙板色刷


        /// <summary>
        /// Centre of the circle, set by a left press outside the handle; also the anchor for the
        /// labels drawn in Paint.
        /// </summary>
        Point _MouseDownPoint = Point.Empty;    // 记录罗盘中心位置
        /// <summary>
        /// End of the radius line; its direction gives the arc's start angle and its position gives
        /// the handle.
        /// </summary>
        Point _TargetPoint = Point.Empty;       // 记录罗盘旋转位置
        Point _CompassesCenter;                 // 罗盘画布中心位置
        Pen mPen;                               // 画笔
        /// <summary>
        /// Receives the finished arc in MouseUp; nothing here assigns it.
        /// </summary>
        public Canvas canvas;                  // 画布
        /// <summary>
        /// Radius in pixels, recomputed on every drag. Zero means no circle is active, and Paint
        /// then draws nothing.
        /// </summary>
        public double radius;                  // 罗盘半径

        /// <summary>
        /// The press point that began the arc drag. While it equals _TargetAnglePoint, Paint draws
        /// no arc.
        /// </summary>
        Point _StartAnglePoint = Point.Empty;   // 起始位置
        Point _TargetAnglePoint = Point.Empty;  // 选择角度
        double startAngle;          // 起始角度
        double endAngle;            // 终止角度

        /// <summary>
        /// Set once the drag has moved more than 10 degrees past the start, or behind it. After
        /// that, Paint adds 360 to an end angle at or below the start so the sweep can continue
        /// past 0°.
        /// </summary>
        bool startDrawing;

        int currentTime;// 记录鼠标刚按下的时间

        /// <summary>
        /// Kept between paints, because Paint compares each new sweep with the previous one.
        /// </summary>
        float sweepAngle;           // 扫过角度

        Rectangle rectRotateComPasses;  //旋转罗盘控制点

        bool _drawCompass;              // 是否正在画罗盘圆弧

        public CompassesUserCtrl()
        {
            InitializeComponent();
            // Double buffering avoids flicker from repainting on every mouse move.
            // SupportsTransparentBackColor lets the Transparent BackColor set in
            // InitializeComponent take effect.
            SetStyle
            (
                ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer,
                true
            );
        }

        protected override void OnLoad(EventArgs e)
        {
            _CompassesCenter = new Point(Width / 2, Height / 2);
            // Created here, not in the constructor, and before RegistEvent, so the Paint handler
            // always has a pen.
            this.mPen = new Pen(Color.Black, 2f);
            base.OnLoad(e);
            RegistEvent();
        }

        private void RegistEvent()
        {
            this.MouseDown += CompassesUserCtrl_MouseDown;
            this.MouseMove += CompassesUserCtrl_MouseMove;
            this.MouseUp += CompassesUserCtrl_MouseUp;
            this.Paint += CompassesUserCtrl_Paint;
        }

        /// <summary>
        /// 求两点之间的距离
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        double getlength(Point start, Point end)
        {
            // Squares the absolute x and y differences, for example (0,0) to (3,4) gives
            // sqrt(9+16) = 5.
            var bian1 = Math.Abs(start.X - end.X);
            var bian2 = Math.Abs(start.X - end.X);
            var bian3 = Math.Abs(start.Y - end.Y);
            var bian4 = Math.Abs(start.Y - end.Y);
            return Math.Sqrt(bian1 * bian2 + bian3 * bian4);
        }

        /// <summary>
        /// 求指定圆心下顶点旋转的角度
        double Angle(Point o, Point s, Point e)
        {
            // Returns the angle from vector OS to vector OE in whole degrees, 0 to 360. It is
            // measured from OS toward screen-down, which is clockwise on screen, as DrawArc
            // expects. Example: o=(0,0), s=(10,0), e=(0,-10): the dot product is 0, so acos gives
            // 90; e is above o, so the result is 360-90 = 270.
            double temp = 0;
            double fenzi = 0.0;
            double fenmu = 0.0;
            double lenOS = 0;
            double lenOE = 0;
            double cosfi = 0.0;
            double fi = 0.0;
            double returnDegree = 0;


            lenOS = s.X - o.X;   //向量OS
            lenOE = s.Y - o.Y;
            double x1 = e.X - o.X;  //向量OE
            double y1 = e.Y - o.Y;
            fenzi = lenOS * x1 + lenOE * y1;   //向量的內积
            temp = (lenOS * lenOS + lenOE * lenOE) * (x1 * x1 + y1 * y1);
            fenmu = Math.Sqrt(temp);

            cosfi = fenzi / fenmu;
            // Clamping here keeps rounding past ±1 away from Math.Acos.
            if (cosfi >= 1.0)
                return 0;
            if (cosfi <= -1.0)
                return 180;
            fi = Math.Acos(cosfi);
            if (180 * fi / Math.PI < 180)
            {
                returnDegree = 180 * fi / Math.PI;
            }
            else
            {
                returnDegree = 360 - 180 * fi / Math.PI;
            }
            // Acos only gives 0 to 180, so points above the centre are mirrored into the 180 to
            // 360 half.
            if (e.Y - o.Y < 0)
            {
                returnDegree = 360 - returnDegree;
            }
            return Math.Round(returnDegree);
        }
        /// <summary>
        /// 旋转一个顶点
        /// </summary>
        /// <param name="center">中心位置</param>
        /// <param name="p1">要旋转的太端</param>
        /// <param name="angle">旋转角度</param>
        /// <returns></returns>
        Point PointRotate(Point center, Point p1, double angle)
        {
            Point newPoint = new Point();
            double x1, y1;
            // Rotates p1 about center by angle degrees. In screen coordinates, a positive angle
            // turns counter-clockwise on screen: center (0,0), p1 (10,0), 90 gives (0,-10). The
            // int casts truncate toward zero.
            double angle1 = angle * Math.PI / 180;
            x1 = (p1.X - center.X) * Math.Cos(angle1) + (p1.Y - center.Y) * Math.Sin(angle1) + center.X;
            y1 = -(p1.X - center.X) * Math.Sin(angle1) + (p1.Y - center.Y) * Math.Cos(angle1) + center.Y;
            newPoint.X = (int)(x1);
            newPoint.Y = (int)(y1);
            return newPoint;
        }

        private void CompassesUserCtrl_Paint(object sender, PaintEventArgs e)
        {
            var grap = e.Graphics;
            grap.SmoothingMode = SmoothingMode.AntiAlias;
            if (radius != 0)
            {
                // The radius label shows pixels divided by 100, for example 250 px shows as
                // "2.50".
                grap.DrawString("半径长度:" + (radius / 100).ToString("0.00"), new Font("Microsoft YaHei UI", 15), new SolidBrush(Color.Black), _MouseDownPoint.X, _MouseDownPoint.Y + 30);
                grap.DrawString("旋转角度:" + sweepAngle.ToString("0.00"), new Font("Microsoft YaHei UI", 15), new SolidBrush(Color.Black), _MouseDownPoint.X, _MouseDownPoint.Y + 60);

                SolidBrush sb = new SolidBrush(Color.OrangeRed);
                //绘制起点  
                Rectangle point1 = new Rectangle(_MouseDownPoint.X - 5, _MouseDownPoint.Y - 5, 10, 10);
                grap.FillEllipse(sb, point1);

                //画一条线 
                mPen.LineJoin = LineJoin.Round;
                mPen.DashStyle = DashStyle.Custom;              //  虚线
                mPen.DashPattern = new float[] { 10, 2 };       //  虚线的样式
                // SourceCopy writes the line's pixels, alpha included, instead of blending them
                // with what is below.
                grap.CompositingMode = CompositingMode.SourceCopy;
                grap.DrawLine(mPen, _MouseDownPoint, _TargetPoint);

                //绘制终点 
                rectRotateComPasses = new Rectangle(_TargetPoint.X - 5, _TargetPoint.Y - 5, 10, 10);

                SolidBrush sboff = new SolidBrush(Color.FromArgb(90, Color.Yellow));
                grap.FillEllipse(sboff, rectRotateComPasses);
            }

            // Runs only during an arc drag, when the press point and the current point differ.
            if (radius != 0 && _StartAnglePoint != _TargetAnglePoint)
            {
                //计算两点间的弧度
                Pen penArc = new Pen(Color.Black, 2f);
                SolidBrush FillSB = new SolidBrush(penArc.Color);
                Rectangle rect = new Rectangle((int)(_MouseDownPoint.X - radius), (int)(_MouseDownPoint.Y - radius), (int)radius * 2, (int)radius * 2);
                // Both angles are measured from the +X direction at the centre. The start comes
                // from the radius end point and the end from the current pointer.
                startAngle = Angle(_MouseDownPoint, new Point((int)(_MouseDownPoint.X + radius), _MouseDownPoint.Y), _TargetPoint);
                endAngle = Angle(_MouseDownPoint, new Point((int)(_MouseDownPoint.X + radius), _MouseDownPoint.Y), _TargetAnglePoint);

                if (endAngle <= startAngle && startDrawing)
                {
                    endAngle += 360;
                }

                // Within 5 degrees of a full turn the sweep snaps to 360. It then stays 360,
                // skipping the recalculation, until MouseUp or a new press.
                if (sweepAngle >= 355)
                {
                    sweepAngle = 360;
                }
                if (sweepAngle != 360)
                {
                    // A jump of more than 180 degrees from the previous sweep means the pointer
                    // crossed back over the start angle, so the sweep resets to 0. Example: start
                    // 30, previous sweep 20, pointer back at 25 once startDrawing is set: the end
                    // becomes 385, and 385-30-20 = 335 > 180 gives 0.
                    if ((endAngle - startAngle - sweepAngle) > 180)
                    {
                        sweepAngle = 0;
                    }
                    else
                    {
                        sweepAngle = (float)(endAngle - startAngle);
                    }

                    if (sweepAngle < 0)
                    {
                        sweepAngle = 0;
                    }
                }
                grap.DrawArc(penArc, rect, (float)startAngle, sweepAngle);
                // startDrawing is only set here, after the sweep for this paint is computed, so it
                // affects the next repaint.
                if (endAngle - startAngle > 10)
                {
                    startDrawing = true;
                }
                else if (endAngle - startAngle < 0)
                {
                    startDrawing = true;
                }
            }
        }

        private void CompassesUserCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            //  判断点击范围是否是绘图后旋转使能的范围
            Rectangle rect = new Rectangle(_TargetPoint.X - 10, _TargetPoint.Y - 10, 30, 30);
            // A left press either grabs the end handle to start an arc, or starts a new circle at
            // the press point. The new circle clears all radius and angle state.
            if (e.Button == MouseButtons.Left)
            {
                // The hit box runs from 10 px left of and above the end handle to 20 px right of
                // and below it. It only counts once a radius exists, meaning the radius is nonzero
                // and the centre and end differ.
                if (rect.Contains(e.Location) && radius != 0 && _MouseDownPoint != _TargetPoint)
                {
                    _StartAnglePoint = e.Location;
                    _TargetAnglePoint = _StartAnglePoint;
                    // Records only the millisecond part (0 to 999) of the current time, not a full
                    // timestamp.
                    currentTime = DateTime.Now.Millisecond;

                    _drawCompass = true;
                }
                else
                {
                    _MouseDownPoint = e.Location;
                    _TargetPoint = _MouseDownPoint;
                    _StartAnglePoint = _TargetPoint;
                    _TargetAnglePoint = _StartAnglePoint;
                    radius = 0;
                    startAngle = 0;
                    endAngle = 0;
                    startDrawing = false;

                    _drawCompass = false;
                }

            }
            this.Invalidate();
        }

        private void CompassesUserCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag updates either the arc pointer or the radius end, depending on the mode
            // chosen at MouseDown.
            if (e.Button == MouseButtons.Left)
            {
                if (_drawCompass)
                    _TargetAnglePoint = e.Location;
                else
                {
                    _TargetPoint = e.Location;

                    radius = getlength(_MouseDownPoint, _TargetPoint);
                }
            }
            // Invalidates on every move, with or without a button down.
            this.Invalidate();
        }
        private void CompassesUserCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _drawCompass)
            {
                // Nothing is added for a zero sweep, and the arc mode then stays on.
                if (radius != 0 && sweepAngle != 0)
                {
                    // The shape's bounds are the circle's bounding square, centre ± radius. The
                    // angles are the ones last computed by Paint.
                    canvas.Shapes.Add(new BoxWithoutOneAngle()
                    {
                        UserData = new Tools()
                        {
                            penWidth = 5.0f,
                        },
                        imageType = DrawType.Compasses,
                        panelRightMouseClickType = 0,
                        Rectangle = Tools.GetBounding(new Point((int)(_MouseDownPoint.X - radius), (int)(_MouseDownPoint.Y - radius)), new Point((int)(_MouseDownPoint.X + radius), (int)(_MouseDownPoint.Y + radius))),
                        _startAngle = (float)startAngle,
                        _sweepAngle = sweepAngle

                    });


                    // Clearing the radius hides the guides and the arc on the next paint. The
                    // centre and the other points are kept until the next press.
                    radius = 0; // 罗盘半径
                    sweepAngle = 0;
                    _drawCompass = false;
                }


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
            // CompassesUserCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "CompassesUserCtrl";
            this.Size = new System.Drawing.Size(1920, 1080);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
    }
}
