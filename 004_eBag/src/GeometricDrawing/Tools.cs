/*
 * Renders classroom drawing objects with GDI+ onto a caller-supplied Graphics: outlined and filled
 * shapes, lines and arrows, writing grids, stock pictures, compass sectors, protractor-style angle
 * marks and millimetre-style rulers. Draw builds one pen from penColor, penWidth and penStyle and
 * one brush from fillColor, then branches on the DrawType; geometry comes from rect, while the
 * drag's start and end points only choose which corners a line, arrow or right triangle uses.
 * PointRotate, getAngle and getRegularGraphicPoints supply rotated points and angles to Draw.
 * DrawTriangleRuler sets the rulerWidth and rulerHeigth fields before its two tick helpers run,
 * and DrawRulerVertical reads rulerWidth, so that order matters. GetBounding turns two arbitrary
 * corner points into a rectangle with non-negative size, and RotateImg returns a rotated copy of
 * an image.
 */
using eBag.Helper;
using eBag.Properties;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace eBag.GeometricDrawing
{
    /// <summary>
    /// Holds the drawing settings that callers set on the public fields (colours, pen width and
    /// style, image path, compass label mode) and reads them each time Draw or a ruler method
    /// paints.
    /// </summary>
    class Tools : UserData.IUserData
    {
        #region 属性成员

        public bool Selected { get; set; }
        /// <summary>
        /// Ruler rotation in degrees; DrawRuler rounds this property in place to a whole number
        /// before rotating by it.
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        /// Spacing in pixels between ruler ticks; it also divides the ruler length into a tick
        /// count and turns tick indexes into labels, e.g. a 305-pixel ruler gives 30 ticks.
        /// </summary>
        private const int MillimeterWidth = 10;
        /// <summary>
        /// Tick count along the triangle ruler's base; DrawTriangleRuler stores it here and
        /// DrawRulerVertical reads it, so DrawRulerVertical is meaningful only after
        /// DrawTriangleRuler has set it.
        /// </summary>
        private int rulerWidth;
        /// <summary>
        /// Tick count along the triangle ruler's vertical leg, from the absolute height divided by
        /// MillimeterWidth; DrawTriangleRuler passes it to DrawRulerHorizontal.
        /// </summary>
        private int rulerHeigth;
        /// <summary>
        /// Off-screen canvas that DrawRuler creates on each call and clears again once it has been
        /// copied to the target.
        /// </summary>
        private Image _currentBmp = null;
        public Color penColor = Color.Black;
        /// <summary>
        /// Default Transparent, so every filled shape shows the background until a caller picks a
        /// fill colour.
        /// </summary>
        public Color fillColor = Color.Transparent;
        public string insertImageFilePath;
        /// <summary>
        /// Stroke width in pixels for regPen; arrow heads and dash patterns scale with it because
        /// GDI+ measures them in pen widths.
        /// </summary>
        public float penWidth = 2f;
        /// <summary>
        /// Shared format for the angle labels of GeoAngle and GeoTriangle; both cases set its
        /// alignment to Center before drawing text.
        /// </summary>
        private StringFormat strfmt = new StringFormat();

        /// <summary>
        /// Property and public field below expose the same storage, so writing either one changes
        /// what the other returns.
        /// </summary>
        public string WebPath { get=> webPath; set=> webPath=value; }

        public string webPath;


        #endregion

        #region 图形绘制与撤销/重做的实现

        /// <summary>
        /// 绘制不同的对象
        /// </summary>
        /// <param name="cavan">绘图对象</param>
        /// <param name="rect">对象区域</param>
        /// <param name="objectType">绘图对象类型</param>
        /// <param name="sPoint">起点坐标</param>
        /// <param name="ePoint">终点坐标</param>
        public void Draw(Graphics cavan, Rectangle rect, DrawType imageType, Point sPoint, Point ePoint, float startAngle = 0, float sweepAngle = 0)
        {

            Rectangle _rect = GetBounding(new Point(rect.X, rect.Y), new Point(rect.Right, rect.Bottom), imageType);


            // Anti-aliasing is switched on the caller's Graphics and left that way after Draw
            // returns.
            cavan.SmoothingMode = SmoothingMode.AntiAlias;
            // One pen serves every case; cases change its dash style, caps or colour for their own
            // strokes, and it is disposed when the switch ends.
            using (Pen regPen = new Pen(penColor, penWidth))
            {
                // One brush from fillColor fills every closed shape and the compass sector.
                Brush fillBrush = new SolidBrush(fillColor);
                //线的样式设置
                if (penStyle != 0)
                {
                    // penStyle 0 leaves the pen solid, 1 gives dash-dot-dot, 2 gives a custom 5-on
                    // 2-off pattern, and any other non-zero value gives dash-dot; DashLine and
                    // parts of Compasses replace this choice later.
                    if (penStyle == 1)
                        regPen.DashStyle = DashStyle.DashDotDot;
                    else if (penStyle == 2)
                    {
                        regPen.DashStyle = DashStyle.Dot;
                        regPen.DashPattern = new float[] { 5, 2 };
                    }

                    else
                        regPen.DashStyle = DashStyle.DashDot;
                }

                // Round caps and joins apply to every stroke below; the arrow cases replace the
                // end cap and, for double arrows, the start cap.
                regPen.StartCap = LineCap.Round;//起始  线头
                regPen.EndCap = LineCap.Round;//终点  线尾
                regPen.LineJoin = LineJoin.Round;//画图样圆滑度


                int width = rect.Width;
                int heigth = rect.Height;
                switch (imageType)
                {
                    // The four branches pick the diagonal of rect that matches the drag direction,
                    // e.g. a drag from (100,50) to (40,80) moves left and down, so the line runs
                    // from rect's top-right to its bottom-left. Equal coordinates count as the
                    // ">=" direction.
                    case DrawType.DashLine:
                        #region 虚线

                        //斜向下拖虚线，左上角坐标作起始坐标绘制
                        if (ePoint.X >= sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            sPoint = new Point(rect.X, rect.Y);
                            ePoint = new Point(rect.Right, rect.Bottom);
                        }
                        else if (ePoint.X >= sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            sPoint = new Point(rect.X, rect.Bottom);
                            ePoint = new Point(rect.Right, rect.Top);
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            sPoint = new Point(rect.Right, rect.Top);
                            ePoint = new Point(rect.X, rect.Bottom);
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            sPoint = new Point(rect.Right, rect.Bottom);
                            ePoint = new Point(rect.X, rect.Y);
                        }

                        // This fixed 5-on 2-off pattern replaces whatever penStyle chose, so a
                        // dashed line looks the same for every pen style.
                        regPen.DashStyle = DashStyle.Custom;
                        regPen.DashPattern = new float[] { 5, 2 };

                        cavan.DrawLine(regPen, sPoint, ePoint);
                        #endregion
                        break;
                    // Same corner choice as the dashed line, but the stroke keeps the dash style
                    // chosen from penStyle.
                    case DrawType.Line:
                        #region 直线

                        //斜向下拖直线，左上角坐标作起始坐标绘制
                        if (ePoint.X >= sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            sPoint = new Point(rect.X, rect.Y);
                            ePoint = new Point(rect.Right, rect.Bottom);
                        }
                        else if (ePoint.X >= sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            sPoint = new Point(rect.X, rect.Bottom);
                            ePoint = new Point(rect.Right, rect.Top);
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            sPoint = new Point(rect.Right, rect.Top);
                            ePoint = new Point(rect.X, rect.Bottom);
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            sPoint = new Point(rect.Right, rect.Bottom);
                            ePoint = new Point(rect.X, rect.Y);
                        }

                        cavan.DrawLine(regPen, sPoint, ePoint);
                        #endregion
                        break;
                    // Filling before outlining keeps the full outline visible on top of the fill;
                    // the other closed shapes follow the same order.
                    case DrawType.Retangle:
                        cavan.FillRectangle(fillBrush, rect);
                        cavan.DrawRectangle(regPen, rect);
                        break;
                    case DrawType.Ellipse:
                        cavan.FillEllipse(fillBrush, rect);
                        cavan.DrawEllipse(regPen, rect);
                        break;
                    // The right angle lands at the bottom-left corner for down-right and up-left
                    // drags, and at the bottom-right corner for up-right and down-left drags; the
                    // three sides are stroked as separate lines over the filled polygon.
                    case DrawType.RightAngleTriangle:
                        #region 直角三角形

                        if (ePoint.X >= sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            cavan.FillPolygon(fillBrush, new PointF[] { new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom), new Point(rect.X, rect.Y) });
                            cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
                            cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.X, rect.Y));
                            cavan.DrawLine(regPen, new Point(rect.Right, rect.Bottom), new Point(rect.X, rect.Y));
                        }
                        else if (ePoint.X >= sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            cavan.FillPolygon(fillBrush, new PointF[] { new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom), new Point(rect.Right, rect.Top) });
                            cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
                            cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Top));
                            cavan.DrawLine(regPen, new Point(rect.Right, rect.Bottom), new Point(rect.Right, rect.Top));
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            cavan.FillPolygon(fillBrush, new PointF[] { new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom), new Point(rect.Right, rect.Top) });
                            cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
                            cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Top));
                            cavan.DrawLine(regPen, new Point(rect.Right, rect.Bottom), new Point(rect.Right, rect.Top));
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            cavan.FillPolygon(fillBrush, new PointF[] { new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom), new Point(rect.X, rect.Y) });
                            cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
                            cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.X, rect.Y));
                            cavan.DrawLine(regPen, new Point(rect.Right, rect.Bottom), new Point(rect.X, rect.Y));
                        }

                        #endregion
                        break;
                    case DrawType.IsoscelesTriangle:
                        #region 等腰三角形

                        // Apex sits at the top edge's midpoint using integer division, e.g. width
                        // 101 puts it 50 pixels right of rect.X.
                        cavan.FillPolygon(fillBrush, new PointF[] { new Point(rect.X, rect.Bottom),
                                                new Point(rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y) });

                        cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y));
                        cavan.DrawLine(regPen, new Point(rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y));

                        #endregion
                        break;

                    // The sector's radius is half the rect width and its centre uses that radius
                    // on both axes, so the rect is treated as a square, e.g. width 200 gives r =
                    // 100 and centre (X+100, Y+100).
                    case DrawType.Compasses:
                        #region 圆规

                        float r = rect.Width * 0.5f;
                        PointF center = new PointF(rect.X + r, rect.Y + r);

                        //根据比例重置画笔
                        float scale = r / Convert.ToSingle(radiusValue) / 100;

                        //扇形
                        cavan.DrawArc(regPen, rect, startAngle, sweepAngle);
                        // The fill is painted after the arc, so an opaque fillColor covers the
                        // inner half of the arc stroke.
                        cavan.FillPie(fillBrush, rect, startAngle, sweepAngle);


                        // In synced mode the label shows radiusValue as given, and its font size
                        // and offset use scale = r / radiusValue / 100, e.g. r 100 and radiusValue
                        // "0.5" give scale 2, a 30-point font and a 60-pixel offset; radiusValue
                        // is converted on every Compasses call, so it must parse as a number.
                        // Otherwise the label shows r / 100 with two decimals, e.g. r 150 shows
                        // "1.50".
                        if (isSyncScreen)
                        {
                            cavan.DrawString("半径长度:"
                              + radiusValue, new Font("Microsoft YaHei UI", 15 * scale), new SolidBrush(Color.Black), center.X, (center.Y + 30 * scale));
                        }
                        else
                        {
                            cavan.DrawString("半径长度:"
                              + (r / 100.0f).ToString("#0.00"), new Font("Microsoft YaHei UI", 15), new SolidBrush(Color.Black), center.X, (center.Y + 30));
                        }



                        //绘制弧上的两边的直线


                        if (sweepAngle != 360 && sweepAngle != 0)
                        {
                            //扇形

                            cavan.DrawLine(regPen, center, PointRotate(center, new PointF((int)(center.X + r), center.Y), -startAngle));
                            // Both radii go to the point r to the right of centre, rotated by the
                            // negated angle. PointRotate moves a point counterclockwise on screen,
                            // but DrawArc measures angles clockwise, so the negation makes the
                            // spokes meet the arc's ends; e.g. start 0 and sweep 90 give one spoke
                            // to the right and one straight down.
                            cavan.DrawLine(regPen, center, PointRotate(center, new PointF((int)(center.X + r), center.Y), -(startAngle + sweepAngle)));
                        }
                        else
                        {
                            // For a full or zero sweep there are no sector edges, so the centre
                            // gets a 10-pixel orange-red dot (scaled in synced mode) and one
                            // dashed radius at startAngle.
                            SolidBrush sb = new SolidBrush(System.Drawing.Color.OrangeRed);
                            RectangleF rectangle;
                            if (isSyncScreen)
                            {
                                rectangle = new RectangleF(center.X - 5 * scale, center.Y - 5 * scale, 10 * scale, 10 * scale);
                                cavan.FillEllipse(sb, rectangle);

                            }
                            else
                            {
                                rectangle = new RectangleF(center.X - 5, center.Y - 5, 10, 10);
                                cavan.FillEllipse(sb, rectangle);
                            }


                            regPen.LineJoin = LineJoin.Round;//画图样圆滑度

                            // This 10-on 2-off dash replaces the penStyle choice for the single
                            // radius only, because nothing is drawn with regPen afterwards.
                            regPen.DashStyle = DashStyle.Custom;
                            regPen.DashPattern = new float[] { 10, 2 };
                            cavan.DrawLine(regPen, center, PointRotate(center, new PointF((int)(center.X + r), center.Y), -startAngle));
                        }

                        #endregion
                        break;
                    case DrawType.CrossLine:
                        #region 田字格

                        // A zero-sized grid draws nothing; otherwise the outline and the two
                        // dashed midlines are white whatever penColor is, and the midlines use
                        // their own 2-pixel pen instead of penWidth.
                        if (rect.Width == 0 || rect.Height == 0) break;
                        regPen.Color = Color.White;
                        cavan.DrawRectangle(regPen, rect);
                        Pen penX = new Pen(Color.White, 2);
                        penX.DashStyle = DashStyle.Custom;

                        penX.DashPattern = new float[] { 3, 1 };
                        cavan.DrawLine(penX, new Point(rect.X, rect.Y + rect.Height / 2),
                            new Point(rect.Right, rect.Top + rect.Height / 2));
                        cavan.DrawLine(penX, new Point(rect.X + rect.Width / 2, rect.Y),
                            new Point(rect.X + rect.Width / 2, rect.Bottom));


                        #endregion
                        break;
                    case DrawType.Pingyin:
                        #region 拼音格


                        // Draws four white horizontal lines at the top, one third, two thirds and
                        // the bottom, e.g. height 90 puts them at Y, Y+30, Y+60 and Y+90; the
                        // two-thirds line uses a separate 4-pixel pen.
                        if (rect.Width == 0 || rect.Height == 0) break;
                        regPen.Color = Color.White;
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Y), new Point(rect.Right, rect.Top));
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Y + rect.Height / 3),
                            new Point(rect.Right, rect.Top + rect.Height / 3));
                        Pen penP = new Pen(Color.White, 4);
                        cavan.DrawLine(penP, new Point(rect.X, rect.Y + rect.Height * 2 / 3),
                            new Point(rect.Right, rect.Top + rect.Height * 2 / 3));
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom),
                            new Point(rect.Right, rect.Bottom));


                        #endregion
                        break;

                    case DrawType.EnglishLine:
                        #region 四线格

                        // Same four line positions as the pinyin grid, but the two inner lines are
                        // 1-pixel dashed white and the outer lines use regPen turned white.
                        if (rect.Width == 0 || rect.Height == 0) break;
                        regPen.Color = Color.White;
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Y), new Point(rect.Right, rect.Top));
                        Pen penE = new Pen(Color.White, 1);
                        penE.DashStyle = DashStyle.Custom;
                        penE.DashPattern = new float[] { 4, 2 };
                        cavan.DrawLine(penE, new Point(rect.X, rect.Y + rect.Height / 3),
                            new Point(rect.Right, rect.Top + rect.Height / 3));

                        cavan.DrawLine(penE, new Point(rect.X, rect.Y + rect.Height * 2 / 3),
                            new Point(rect.Right, rect.Top + rect.Height * 2 / 3));
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom),
                            new Point(rect.Right, rect.Bottom));
                        #endregion
                        break;
                    // These picture cases stretch a bitmap from the project resources to fill
                    // rect, ignoring pen, brush and drag direction.
                    case DrawType.Cylinder:
                        cavan.DrawImage(Resources.圆柱体, rect);
                        break;
                    case DrawType.Cuboid:
                        cavan.DrawImage(Resources.长方体, rect);
                        break;
                    case DrawType.Cube:
                        cavan.DrawImage(Resources.正方体, rect);
                        break;
                    case DrawType.Apple:
                        cavan.DrawImage(Resources.apple, rect);
                        break;
                    case DrawType.Pear:
                        cavan.DrawImage(Resources.pear, rect);
                        break;
                    case DrawType.Banana:
                        cavan.DrawImage(Resources.banana, rect);
                        break;
                    case DrawType.Tree:
                        cavan.DrawImage(Resources.tree, rect);
                        break;
                    case DrawType.Ball:
                        cavan.DrawImage(Resources.ball, rect);
                        break;
                    case DrawType.Egg:
                        cavan.DrawImage(Resources.egg, rect);
                        break;
                    case DrawType.Car:
                        cavan.DrawImage(Resources.car, rect);
                        break;
                    case DrawType.OneStick:
                        cavan.DrawImage(Resources.oneStick, rect);
                        break;
                    case DrawType.AnlyStick:
                        cavan.DrawImage(Resources.anlyStick, rect);
                        break;
                    // An ellipse inscribed in rect, so the result is a true circle only when the
                    // rect passed in is square.
                    case DrawType.Circle:
                        #region 圆

                        cavan.FillEllipse(fillBrush, rect);
                        cavan.DrawEllipse(regPen, rect);

                        #endregion
                        break;
                    case DrawType.Square:
                        #region 正方形

                        cavan.FillRectangle(fillBrush, rect);
                        cavan.DrawRectangle(regPen, rect);

                        #endregion
                        break;
                    // Uses the same three vertices as the isosceles triangle: base along the
                    // bottom edge and apex at the top-centre.
                    case DrawType.EquilateralTriangle:
                        #region 正三角形

                        //界面上的正方向与绘图时正常的变换情况 正好相反

                        cavan.FillPolygon(fillBrush, new PointF[] { new Point(rect.X, rect.Bottom),
                                                new Point(rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y) });
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y));
                        cavan.DrawLine(regPen, new Point(rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y));
                        #endregion
                        break;
                    // Uses the line's corner choice, so the end point and therefore the arrow head
                    // follow the drag direction; the cap is a filled 5-by-5 head measured in pen
                    // widths.
                    case DrawType.SingleArrow:
                        #region 单箭头

                        //斜向上下，左上角为起始坐标
                        //斜向下拖直线，左上角坐标作起始坐标绘制
                        if (ePoint.X >= sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            sPoint = new Point(rect.X, rect.Y);
                            ePoint = new Point(rect.Right, rect.Bottom);
                        }
                        else if (ePoint.X >= sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            sPoint = new Point(rect.X, rect.Bottom);
                            ePoint = new Point(rect.Right, rect.Top);
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            sPoint = new Point(rect.Right, rect.Top);
                            ePoint = new Point(rect.X, rect.Bottom);
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            sPoint = new Point(rect.Right, rect.Bottom);
                            ePoint = new Point(rect.X, rect.Y);
                        }

                        AdjustableArrowCap lineArrow = new AdjustableArrowCap(5f, 5f, true);
                        regPen.CustomEndCap = lineArrow;//终点箭头
                        cavan.DrawLine(regPen, sPoint, ePoint);

                        #endregion
                        break;
                    // Same corner choice as the single arrow, with one cap object used for both
                    // ends so heads appear at start and end.
                    case DrawType.DoubleArrow:
                        #region 双箭头

                        //斜向上下，左上角为起始坐标
                        //斜向下拖直线，左上角坐标作起始坐标绘制
                        if (ePoint.X >= sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            sPoint = new Point(rect.X, rect.Y);
                            ePoint = new Point(rect.Right, rect.Bottom);
                        }
                        else if (ePoint.X >= sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            sPoint = new Point(rect.X, rect.Bottom);
                            ePoint = new Point(rect.Right, rect.Top);
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            sPoint = new Point(rect.Right, rect.Top);
                            ePoint = new Point(rect.X, rect.Bottom);
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            sPoint = new Point(rect.Right, rect.Bottom);
                            ePoint = new Point(rect.X, rect.Y);
                        }

                        AdjustableArrowCap lineArrowDouble = new AdjustableArrowCap(5f, 5f, true);
                        regPen.CustomEndCap = lineArrowDouble;//终点箭头
                        regPen.CustomStartCap = lineArrowDouble;//起始箭头
                        cavan.DrawLine(regPen, sPoint, ePoint);

                        #endregion
                        break;
                    // Draws one full sine period across the rect width, starting at the middle of
                    // the left edge. The amplitude equals the horizontal radius width/(2π),
                    // truncated to int, not half the rect height, e.g. width 628 gives radius 99,
                    // so x runs to X + 2π·99 ≈ X + 622 and y swings 99 pixels above and below the
                    // middle line.
                    case DrawType.SinCurve:
                        #region 画正玄曲线

                        //正玄原点
                        Point centerPoint = new Point(rect.X, rect.Y + rect.Height / 2);
                        //正玄曲线半径，即曲线的宽度
                        int radius = (int)(rect.Width / (Math.PI * 2));

                        //正玄曲线起始点
                        float pointX = (float)(0 * radius / 180.0 + centerPoint.X);
                        float pointY = (float)(Math.Sin(0) * radius + centerPoint.Y);

                        //绘制正玄曲线
                        PointF[] curvePoints = new PointF[361];
                        // The first point is the origin itself because sin(0) is 0; the loop then
                        // adds one point per degree, 361 points in all.
                        curvePoints[0] = new PointF(pointX, pointY);
                        for (int i = 1; i <= 360; i++)
                        {
                            pointX = (float)(i * Math.PI * radius / 180.0 + centerPoint.X);
                            // The sine is negated because screen y grows downward, so the first
                            // half-period rises above the middle line.
                            pointY = (float)(Math.Sin((i * Math.PI) / 180) * -1 * radius + centerPoint.Y);
                            curvePoints[i] = new PointF(pointX, pointY);
                        }

                        cavan.DrawCurve(regPen, curvePoints);

                        #endregion
                        break;
                    case DrawType.Arc:
                        #region 绘制圆弧

                        // Angles are in degrees, measured clockwise from the positive x axis as
                        // GDI+ defines them.
                        cavan.DrawArc(regPen, rect, startAngle, sweepAngle);

                        #endregion
                        break;
                    case DrawType.Angle:
                        #region 角度测量工具

                        // Both rays start at rect's centre: one goes to the middle of the left
                        // edge, the other goes to that point rotated by -sweepAngle, e.g.
                        // sweepAngle 90 gives a second ray pointing straight up, so the opening
                        // grows clockwise on screen.
                        PointF tempPoint = PointRotate(
                            new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2), new Point(rect.X, rect.Y + rect.Height / 2), -sweepAngle);

                        cavan.DrawLine(regPen, tempPoint, new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
                        cavan.DrawLine(regPen, new Point(rect.X, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));

                        #endregion
                        break;
                    case DrawType.Image:
                        #region 图片
                        // The picture is decoded from insertImageFilePath once and cached in
                        // imageBuffer; this method never clears the cache, so later changes to the
                        // path do not change the picture drawn.
                        cavan.CompositingQuality = CompositingQuality.HighSpeed;//解决闪烁的问题
                        if (imageBuffer == null)
                        {
                            imageBuffer = FileHelper.FromFileStream(insertImageFilePath);
                        }
                        cavan.DrawImage(imageBuffer, rect);
                        #endregion
                        break;

                    case DrawType.GeoAngle:
                        #region 角尺
                        //底边
                        cavan.DrawLine(regPen, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Bottom));
                        //斜边
                        cavan.DrawLine(regPen, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Top));
                        // The marker arc uses a horizontal radius of one fifth of the width, e.g.
                        // width 100 gives 20.
                        int dy_angle = rect.Width / 5;
                        // The angle at the bottom-left corner between the base and the line to the
                        // top-right; because that corner lies above the vertex, getAngle returns
                        // it negative, e.g. a 100x100 rect gives -45.
                        float start_angle = (float)getAngle(new PointF(rect.Left, rect.Bottom), new PointF(rect.Right, rect.Bottom), new PointF(rect.Right, rect.Top));
                        PointF po_angle = PointRotate(new PointF(rect.Left, rect.Bottom), new PointF(rect.Left + dy_angle, rect.Bottom), -start_angle);
                        // Rotating the point 20 pixels along the base by +45 degrees lifts it
                        // about 14 pixels, so the arc's box is 40 wide and 28 tall, centred on the
                        // corner, and the arc runs from 315 to 360 degrees between the hypotenuse
                        // and the base.
                        int hhh_angle = (int)(rect.Bottom - po_angle.Y);

                        Rectangle recHHH_angle = new Rectangle(rect.Left - dy_angle, rect.Bottom - hhh_angle, dy_angle * 2, hhh_angle * 2);
                        // A flat hypotenuse makes the box height zero, and no arc is drawn then.
                        if (recHHH_angle.Height != 0)
                        {
                            cavan.DrawArc(new Pen(Color.Red, 2), recHHH_angle, (360 + start_angle), (-start_angle));
                        }
                        strfmt.Alignment = StringAlignment.Center;
                        
                        // The label shows the positive angle with one decimal, e.g. "45.0°",
                        // centred 20 pixels right of and 40 pixels below the bottom-left corner,
                        // in a fixed green.
                        cavan.DrawString((-start_angle).ToString("0.0") + "°", new System.Drawing.Font("Microsoft YaHei UI", 20f), new SolidBrush(Color.FromArgb(145, 209, 1)), new Point(rect.Left + 20, rect.Bottom + 40), strfmt);

                        #endregion
                        break;
                    case DrawType.GeoArc:
                        #region 外半圆

                        //绘制半圆
                        cavan.DrawArc(regPen, new Rectangle(rect.X, rect.Y, rect.Width * 2, rect.Height * 2), 180, 90);

                        #endregion
                        break;
                    case DrawType.GeoTriangle:
                        #region 直角三角尺

                        // Same angle marker as the angle ruler above, but the triangle is closed
                        // and filled, with its right angle at the bottom-right corner.
                        Point sside_point = new Point(rect.Left, rect.Bottom);//开始的点
                        Point eside_point = new Point(rect.Right, rect.Bottom);//底部的点
                        Point middle_point = new Point(rect.Right, rect.Top);//结束的点
                        cavan.FillPolygon(fillBrush, new Point[] { sside_point, eside_point, middle_point });
                        cavan.DrawPolygon(regPen, new Point[] { sside_point, eside_point, middle_point });

                        int dy = rect.Width / 5;
                        float end_angle = (float)getAngle(new PointF(rect.Left, rect.Bottom), new PointF(rect.Right, rect.Bottom), new PointF(rect.Right, rect.Top));
                        PointF po = PointRotate(new PointF(rect.Left, rect.Bottom), new PointF(rect.Left + dy, rect.Bottom), -end_angle);
                        int hhh = (int)(rect.Bottom - po.Y);

                        Rectangle recHHH = new Rectangle(rect.Left - dy, rect.Bottom - hhh, dy * 2, hhh * 2);
                        if (recHHH.Height != 0)
                        {
                            cavan.DrawArc(new Pen(Color.Red, 2), recHHH, (360 + end_angle), (-end_angle));

                        }
                        strfmt.Alignment = StringAlignment.Center;
                        cavan.DrawString(((-end_angle).ToString("0.0") + "°"), new System.Drawing.Font("Microsoft YaHei UI", 20f), new SolidBrush(Color.FromArgb(145, 209, 1)), new Point(rect.Left + 20, rect.Bottom + 40), strfmt);

                        #endregion
                        break;
                    case DrawType.Quadrilateral:
                        #region 四边形

                        // The top edge spans from one third to two thirds of the width in integer
                        // steps, e.g. width 100 gives 33 and 66; the vertex order q1, q2, q4, q3
                        // walks the outline so the polygon does not cross itself.
                        Point pointq1 = new Point(rect.Left + rect.Width / 3, rect.Top);
                        Point pointq2 = new Point(rect.Left + rect.Width / 3 * 2, rect.Top);
                        Point pointq3 = new Point(rect.Left, rect.Bottom);
                        Point pointq4 = new Point(rect.Right, rect.Bottom);

                        cavan.FillPolygon(fillBrush, new Point[] { pointq1, pointq2, pointq4, pointq3 });
                        cavan.DrawPolygon(regPen, new Point[] { pointq1, pointq2, pointq4, pointq3 });
                        #endregion
                        break;
                    case DrawType.Parallelogram:
                        #region 平行四边形
                        // The top edge is shifted right and the bottom edge ends short by a
                        // quarter of the width, e.g. width 100 puts the top at 25..100 and the
                        // bottom at 0..75.
                        Point pointp1 = new Point(rect.Left + rect.Width / 4, rect.Top);
                        Point pointp2 = new Point(rect.Right, rect.Top);
                        Point pointp3 = new Point(rect.Left, rect.Bottom);
                        Point pointp4 = new Point(rect.Right - rect.Width / 4, rect.Bottom);

                        cavan.FillPolygon(fillBrush, new Point[] { pointp1, pointp2, pointp4, pointp3 });
                        cavan.DrawPolygon(regPen, new Point[] { pointp1, pointp2, pointp4, pointp3 });
                        #endregion
                        break;
                    case DrawType.Diamond:
                        #region 菱形
                        // Vertices are the midpoints of the four edges, listed clockwise from the
                        // top.
                        Point pointd1 = new Point((rect.Left + rect.Right) / 2, rect.Top);
                        Point pointd2 = new Point(rect.Right, (rect.Top + rect.Bottom) / 2);
                        Point pointd3 = new Point((rect.Left + rect.Right) / 2, rect.Bottom);
                        Point pointd4 = new Point(rect.Left, (rect.Top + rect.Bottom) / 2);

                        cavan.FillPolygon(fillBrush, new Point[] { pointd1, pointd2, pointd3, pointd4 });
                        cavan.DrawPolygon(regPen, new Point[] { pointd1, pointd2, pointd3, pointd4 });
                        #endregion
                        break;
                    case DrawType.IsoscelesTrapezoid:
                        #region 等腰梯形
                        // The top edge spans the middle half of the width, e.g. width 100 gives
                        // 25..75, over a full-width base.
                        Point pointit1 = new Point(rect.Left + rect.Width / 4, rect.Top);
                        Point pointit2 = new Point(rect.Left + rect.Width / 4 * 3, rect.Top);
                        Point pointit3 = new Point(rect.Left, rect.Bottom);
                        Point pointit4 = new Point(rect.Right, rect.Bottom);

                        cavan.FillPolygon(fillBrush, new Point[] { pointit1, pointit2, pointit4, pointit3 });
                        cavan.DrawPolygon(regPen, new Point[] { pointit1, pointit2, pointit4, pointit3 });
                        #endregion
                        break;
                    case DrawType.Pentagon:
                        #region 五边形
                        // An irregular pentagon from fixed fractions of rect, e.g. a 100x100 rect
                        // at the origin gives (0,0), (100,75), (75,100), (40,100), (0,67).
                        Point pointpen1 = new Point(rect.Left, rect.Top);
                        Point pointpen2 = new Point(rect.Right, rect.Bottom - rect.Height / 4);
                        Point pointpen3 = new Point(rect.Right - rect.Width / 4, rect.Bottom);
                        Point pointpen4 = new Point(rect.Left + rect.Width * 2 / 5, rect.Bottom);
                        Point pointpen5 = new Point(rect.Left, rect.Bottom - rect.Height / 3);

                        cavan.FillPolygon(fillBrush, new Point[] { pointpen1, pointpen2, pointpen3, pointpen4, pointpen5 });
                        cavan.DrawPolygon(regPen, new Point[] { pointpen1, pointpen2, pointpen3, pointpen4, pointpen5 });
                        #endregion
                        break;
                    case DrawType.RegularPentagon:
                        #region 正五边形
                        // Vertices come from getRegularGraphicPoints, which sizes the polygon from
                        // rect's width and centres it in rect.
                        var pointrp = getRegularGraphicPoints(rect, 5);
                        cavan.FillPolygon(fillBrush, pointrp);
                        cavan.DrawPolygon(regPen, pointrp);
                        #endregion
                        break;
                    case DrawType.RegularHexagonal:
                        #region 正六边形
                        var pointrh = getRegularGraphicPoints(rect, 6);
                        cavan.FillPolygon(fillBrush, pointrh);
                        cavan.DrawPolygon(regPen, pointrh);
                        #endregion
                        break;
                    case DrawType.RegularHeptagon:
                        #region 正七边形
                        var pointr7 = getRegularGraphicPoints(rect, 7);
                        cavan.FillPolygon(fillBrush, pointr7);
                        cavan.DrawPolygon(regPen, pointr7);
                        #endregion
                        break;
                    case DrawType.RegularOctagon:
                        #region 正八边形
                        var pointr8 = getRegularGraphicPoints(rect, 8);
                        cavan.FillPolygon(fillBrush, pointr8);
                        cavan.DrawPolygon(regPen, pointr8);
                        #endregion
                        break;
                    // A type without a case draws nothing; the pen is still disposed when the
                    // using block ends.
                    default:
                        break;
                }
            }
        }

        #region 绘制正多边形

        /// <summary>
        /// Places sidesCount vertices on a circle of radius width/2 around rect's centre, the first
        /// straight above the centre and each next one turned 360/sidesCount degrees (integer)
        /// counterclockwise on screen by PointRotate. For example, width 200, height 200 at the
        /// origin and 6 sides give centre (100,100), first vertex (100,0) and 60-degree steps. Only
        /// the width sets the size, so a tall rect gives a polygon that fits its width.
        /// </summary>
        private PointF[] getRegularGraphicPoints(Rectangle rect, int sidesCount)
        {
            // rect.Width / 2 is integer division before the conversion to double, e.g. width 101
            // gives radius 50.
            double radius = rect.Width / 2;
            PointF po = new PointF((rect.Left + rect.Right) / 2f, (rect.Top + rect.Bottom) / 2f);
            int dy = 360 / sidesCount;
            PointF res = new PointF((rect.Left + rect.Right) / 2f, (float)((rect.Top + rect.Bottom) / 2f - radius));
            PointF[] pos = new PointF[sidesCount];
            for (int i = 0; i < sidesCount; i++)
            {
                pos[i] = PointRotate(po, res, i * dy);
            }
            return pos;

        }
        
        /// <summary>
        /// Euclidean distance between the two points.
        /// </summary>
        private double getLenthFromTwoPoint(PointF startPoint, PointF endPoint)
        {
            return Math.Sqrt((((startPoint.X - endPoint.X) * (startPoint.X - endPoint.X)) + ((startPoint.Y - endPoint.Y) * (startPoint.Y - endPoint.Y))));
        }
        /// <summary>
        /// Returns the angle in degrees at o between the rays to s and e, in [0, 180]. It is made
        /// negative when e lies above o on screen. When the two rays are identical or opposite, it
        /// returns 0 or 180.
        /// </summary>
        private double getAngle(PointF o, PointF s, PointF e)
        {
            double cosfi = 0, fi = 0, norm = 0;
            double dsx = s.X - o.X;
            double dsy = s.Y - o.Y;
            double dex = e.X - o.X;
            double dey = e.Y - o.Y;

            // Dot product of the two rays divided by the product of their lengths gives the
            // cosine, e.g. o (0,100), s (100,100), e (100,0): dot 10000, lengths 100 and 141.4,
            // cosine 0.707, 45 degrees, then negated to -45 because e lies above o. If either ray
            // has zero length the division yields NaN, which passes both checks below and makes
            // the result NaN.
            cosfi = dsx * dex + dsy * dey;
            norm = (dsx * dsx + dsy * dsy) * (dex * dex + dey * dey);
            cosfi /= Math.Sqrt(norm);

            // Rounding can push the cosine just past ±1, where Math.Acos would return NaN, so
            // those cases return the exact end values.
            if (cosfi >= 1.0) return 0;
            if (cosfi <= -1.0) return 180;

            fi = Math.Acos(cosfi);
            double r_res;
            if (180 * fi / Math.PI < 180)
            {
                r_res = 180 * fi / Math.PI;
            }
            else
            {
                r_res = 360 - 180 * fi / Math.PI;
            }
            if (e.Y - o.Y < 0)
                r_res = -r_res;
            return r_res;
        }
        #endregion

        /// <summary>
        /// 绘制图形尺子
        /// </summary>
        /// <param name="grfx">绘图对象</param>
        /// <param name="pen">画笔</param>
        /// <param name="RulerRectangle"></param>
        public void DrawRuler(Graphics grfx, Pen pen, Rectangle RulerRectangle)
        {
            // A fixed 1920x1084 transparent canvas is created on each call; anything the rotated
            // ruler draws outside it is cut off.
            _currentBmp = new Bitmap(1920, 1084);
            Matrix tempMatrix = new Matrix();
            //对尺的度数进行取整
            this.Angle = Math.Round(this.Angle, 0);
            // Rounding writes back to Angle using banker's rounding, e.g. 29.6 becomes 30 and 2.5
            // becomes 2, so the displayed label and the rotation match.
            float angle = (float)this.Angle;
            PointF originPoint = new PointF(RulerRectangle.X, RulerRectangle.Y);
            // 把图像绕某点旋转angle度
            // 多次实现会有累积效果
            tempMatrix.RotateAt(angle, originPoint, MatrixOrder.Append);
            // Every stroke below goes through this graphics object, so the whole ruler turns by
            // angle around its own top-left corner; a positive angle turns it clockwise on screen.
            Graphics grx = Graphics.FromImage(_currentBmp);
            // 设置画图模式
            grx.SmoothingMode = SmoothingMode.AntiAlias;
            // 生成变换结果
            grx.Transform = tempMatrix;
            Brush brush = new SolidBrush(pen.Color);

            //获取尺子的宽度
            int rulerWidth = RulerRectangle.Width / MillimeterWidth;

            //画出尺子边框
            grx.DrawRectangle(pen, RulerRectangle);
            //画图文字的格式,绘制刻度文字并将文字进行水平对齐
            StringFormat drawFormat = new StringFormat();
            // Here rulerWidth is a local holding the tick count, width / 10, e.g. width 305 draws
            // ticks i = 1 to 29.
            drawFormat.Alignment = StringAlignment.Center;
            // The "0" label needs at least one tick slot, and the angle itself is written under it
            // only for positive angles.
            if (rulerWidth > 0)
            {
                grx.DrawString("0", new Font("Microsoft YaHei UI", 15f), brush, new PointF(RulerRectangle.X + 7, RulerRectangle.Y + 20), drawFormat);
                if (this.Angle > 0)
                {
                    grx.DrawString(this.Angle.ToString(), new Font("Microsoft YaHei UI", 15f), brush, new PointF(RulerRectangle.X + 20, RulerRectangle.Y + 50), drawFormat);

                }
            }
            //绘制横向刻度
            for (int i = 1; i < rulerWidth; i++)
            {
                // Every tenth tick is 20 pixels long with label i / 10, e.g. i = 10 at 100 pixels
                // shows "1"; every fifth is 15 pixels and the rest are 10 pixels.
                if (i % 10 == 0)
                {
                    grx.DrawLine(pen, new PointF(RulerRectangle.X + i * MillimeterWidth, RulerRectangle.Y),
                        new PointF(RulerRectangle.X + i * MillimeterWidth, RulerRectangle.Y + 20));
                    grx.DrawString((i / MillimeterWidth).ToString(), new Font("Microsoft YaHei UI", 15f), brush, new PointF(RulerRectangle.X + i * MillimeterWidth, RulerRectangle.Y + 20), drawFormat);
                }
                else if (i % 5 == 0)
                {
                    grx.DrawLine(pen, new PointF(RulerRectangle.X + i * MillimeterWidth, RulerRectangle.Y),
                        new PointF(RulerRectangle.X + i * MillimeterWidth, RulerRectangle.Y + 15));

                }
                else
                    grx.DrawLine(pen, new PointF(RulerRectangle.X + i * MillimeterWidth, RulerRectangle.Y),
                        new PointF(RulerRectangle.X + i * MillimeterWidth, RulerRectangle.Y + MillimeterWidth));
            }
            // The canvas shares coordinates with grfx, so it is copied at (0,0) and its untouched
            // transparent pixels leave the target unchanged.
            grfx.DrawImage(_currentBmp, 0, 0);
            // 释放资源

            _currentBmp = null;
            // Clears the canvas field and forces a garbage collection on every call.
            GC.Collect();
            }
        #region  旋转图片
        /// <summary>
        /// 旋转图片
        /// </summary>
        /// <param name="b"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public System.Drawing.Image RotateImg(System.Drawing.Image b, int angle)
        {

            // The remainder keeps the sign in C#, so -30 stays -30 and 390 becomes 30.
            angle = angle % 360;

            //弧度转换
            double radian = angle * Math.PI / 180.0;
            double cos = Math.Cos(radian);
            double sin = Math.Sin(radian);

            //原图的宽和高
            int w = b.Width;
            int h = b.Height;
            // The new canvas is the bounding box of the rotated image, truncated to int, e.g.
            // 100x50 at 90 degrees gives 50x100 and 100x100 at 45 degrees gives 106x106.
            int W = (int)(Math.Max(Math.Abs(w * cos - h * sin), Math.Abs(w * cos + h * sin)));
            int H = (int)(Math.Max(Math.Abs(w * sin - h * cos), Math.Abs(w * sin + h * cos)));

            //目标位图  
            System.Drawing.Bitmap img = new System.Drawing.Bitmap(W, H);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img);

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //计算偏移量
            System.Drawing.Point Offset = new System.Drawing.Point((W - w) / 2, (H - h) / 2);

            //构造图像显示区域：让图像的中心与窗口的中心点一致
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(Offset.X, Offset.Y, w, h);
            // The original-size rect is centred in the new canvas; the offset can be negative on
            // one axis, e.g. 100x50 at 90 degrees gives offset (-25, 25), but the centres still
            // coincide.
            System.Drawing.Point center = new System.Drawing.Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

            g.TranslateTransform(center.X, center.Y);
            // Translating to the centre, rotating, then translating back pivots the rotation on
            // the image centre; RotateTransform turns clockwise, so 360 - angle turns the image
            // counterclockwise by angle, e.g. 90 rotates it a quarter turn counterclockwise.
            g.RotateTransform(360 - angle);
            //恢复图像在水平和垂直方向的平移
            g.TranslateTransform(-center.X, -center.Y);
            g.DrawImage(b, rect);

            //重至绘图的所有变换
            g.ResetTransform();

            g.Save();
            g.Dispose();
            // The source image is disposed here, so the caller must not use it after this call.
            b.Dispose();
            // Each call also writes the result as a JPEG named FocusPoint.jpg in the current
            // working directory, replacing any earlier one; the returned bitmap belongs to the
            // caller.
            img.Save("FocusPoint.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            return img;
        }
        #endregion
        /// <summary>
        /// 绘制三角尺
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="TriangleRulerRectangle"></param>
        public void DrawTriangleRuler(Graphics g, Pen pen, Rectangle TriangleRulerRectangle)
        {
            //基础控件
            int width = TriangleRulerRectangle.Width;
            // Width and height keep their sign for the three sides, but the tick counts use
            // absolute values, so a triangle dragged up or left still gets ticks along positive
            // offsets from the corner.
            int heigth = TriangleRulerRectangle.Height;
            //正余切定理  cos=a/c=邻边/斜边  sin=b/c=对边/斜边 tan=b/a=对边/邻边
            //绘制三角
            rulerWidth = Math.Abs(width) / MillimeterWidth;
            // Both fields must be set before the helper calls below, because DrawRulerVertical
            // reads rulerWidth from the field instead of taking it as a parameter.
            rulerHeigth = Math.Abs(heigth) / MillimeterWidth;
            // The right angle sits at (X, Y + heigth): this line is the hypotenuse from (X, Y),
            // the next is the vertical leg and the one after is the base.
            g.DrawLine(pen, TriangleRulerRectangle.X, TriangleRulerRectangle.Y, TriangleRulerRectangle.X + width, TriangleRulerRectangle.Y + heigth);
            g.DrawLine(pen, TriangleRulerRectangle.X, TriangleRulerRectangle.Y, TriangleRulerRectangle.X, TriangleRulerRectangle.Y + heigth);
            g.DrawLine(pen, TriangleRulerRectangle.X, TriangleRulerRectangle.Y + heigth, TriangleRulerRectangle.X + width, TriangleRulerRectangle.Y + heigth);
            //三角尺垂直绘制测量尺
            DrawRulerHorizontal(g, pen, new Point(TriangleRulerRectangle.X, TriangleRulerRectangle.Y + heigth), rulerHeigth);
            //三角尺水平绘制测量尺
            DrawRulerVertical(g, pen, new Point(TriangleRulerRectangle.X, TriangleRulerRectangle.Y + heigth));
        }

        /// <summary>
        /// 绘制横向的尺子的刻度
        /// </summary>
        /// <param name="g">绘图对象</param>
        /// <param name="pen">绘图对象笔</param>
        /// <param name="_RulerRectangle">横向刻度开始的位置</param>
        /// <param name="rulerHeigth">尺子的长度</param>
        private static void DrawRulerHorizontal(Graphics g, Pen pen, Point _RulerRectangle, int rulerHeigth)
        {
            //绘制刻度文字并将文字进行水平对齐
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;

            // Ticks climb from the corner every 10 pixels and point right; every tenth is 20
            // pixels long with label i / 10 placed 40 pixels right and 10 pixels above it, every
            // fifth is 15 pixels, the rest 10 pixels.
            for (int i = 1; i < rulerHeigth; i++)
            {
                //绘制每个刻度,MillimeterWidth 是一个刻度的毫米数
                if (i % MillimeterWidth == 0)
                {
                    g.DrawLine(pen, new PointF(_RulerRectangle.X, _RulerRectangle.Y - i * MillimeterWidth),
                        new PointF(_RulerRectangle.X + 20, _RulerRectangle.Y - i * MillimeterWidth));
                    g.DrawString((i / MillimeterWidth).ToString(), new Font("Microsoft YaHei UI", 15f), new SolidBrush(pen.Color), new PointF(_RulerRectangle.X + 40, _RulerRectangle.Y - i * MillimeterWidth - MillimeterWidth), drawFormat);
                }
                else if (i % 5 == 0)
                {
                    g.DrawLine(pen, new PointF(_RulerRectangle.X, _RulerRectangle.Y - i * MillimeterWidth),
                        new PointF(_RulerRectangle.X + 15, _RulerRectangle.Y - i * MillimeterWidth));
                }
                else
                    g.DrawLine(pen, new PointF(_RulerRectangle.X, _RulerRectangle.Y - i * MillimeterWidth),
                        new PointF(_RulerRectangle.X + MillimeterWidth, _RulerRectangle.Y - i * MillimeterWidth));
            }
        }

        /// <summary>
        /// 绘制纵向的尺子的刻度
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="_RulerRectangle"></param>
        private void DrawRulerVertical(Graphics g, Pen pen, Point _RulerRectangle)
        {
            //绘制刻度文字并将文字进行水平对齐
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;

            // Labels along the base sit 50 pixels above it, and the "0" is offset 30 pixels right
            // of the corner; with fewer than one tick slot nothing is drawn.
            if (rulerWidth > 0)
            {
                g.DrawString("0", new Font("Microsoft YaHei UI", 15f), new SolidBrush(pen.Color), new PointF(_RulerRectangle.X + 30, _RulerRectangle.Y - 50), drawFormat);
            }

            for (int i = 1; i < rulerWidth; i++)
            {
                // Ticks run right from the corner every 10 pixels and point upward, using the same
                // 20, 15 and 10 pixel lengths as the vertical ruler.
                if (i % MillimeterWidth == 0)
                {
                    g.DrawLine(pen, new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y),
                        new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y - 20));
                    g.DrawString((i / MillimeterWidth).ToString(), new Font("Microsoft YaHei UI", 15f), new SolidBrush(pen.Color), new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y - 50), drawFormat);
                }
                else if (i % 5 == 0)
                {
                    g.DrawLine(pen, new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y),
                        new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y - 15));
                }
                else
                    g.DrawLine(pen, new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y),
                        new PointF(_RulerRectangle.X + i * MillimeterWidth, _RulerRectangle.Y - MillimeterWidth));
            }
        }


        /// <summary>
        /// 获得绘图区域
        /// </summary>
        /// <param name="sPoint"></param>
        /// <param name="ePoint"></param>
        /// <returns></returns>
        public static Rectangle GetBounding(Point sPoint, Point ePoint)
        {
            // The negative extent picks which point supplies the minimum corner, e.g. s (50,80)
            // and e (20,30) give width -30 and height -50, so the result is Rectangle(20, 30, 30,
            // 50).
            int width = ePoint.X - sPoint.X; int height = ePoint.Y - sPoint.Y;
            if (width >= 0 && height >= 0)//起始坐标作为矩形最小坐标
                return new Rectangle(sPoint.X, sPoint.Y, width, height);
            if (width >= 0 && height < 0)//ey作为矩形最小x坐标
                return new Rectangle(sPoint.X, ePoint.Y, width, Math.Abs(height));
            if (width < 0 && height >= 0)//ex作为矩形最小Y坐标
                return new Rectangle(ePoint.X, sPoint.Y, Math.Abs(width), height);
            if (width < 0 && height < 0)//终止坐标作为矩形的最小坐标
                return new Rectangle(ePoint.X, ePoint.Y, Math.Abs(width), Math.Abs(height));
            return new Rectangle(sPoint.X, sPoint.Y, width, height);
        }

        /// <summary>
        /// Uses the same normalisation as the public overload; zero extents fall into different
        /// branches but give the same rectangle.
        /// </summary>
        private Rectangle GetBounding(Point sPoint, Point ePoint, DrawType imageType)
        {
            int width = ePoint.X - sPoint.X; int height = ePoint.Y - sPoint.Y;
            Rectangle r;
            if (width >= 0 && height <= 0)//起始坐标作为矩形最小坐标
                r = new Rectangle(sPoint.X, ePoint.Y, width, Math.Abs(height));
            else if (width <= 0 && height >= 0)//ey作为矩形最小x坐标
                r = new Rectangle(ePoint.X, sPoint.Y, Math.Abs(width), height);
            else if (width <= 0 && height <= 0)//ex作为矩形最小Y坐标
                r = new Rectangle(ePoint.X, ePoint.Y, Math.Abs(width), Math.Abs(height));
            else//终止坐标作为矩形的最小坐标
                r = new Rectangle(sPoint.X, sPoint.Y, width, height);
            //绘制正方形和圆形
            if (imageType == DrawType.Cube || imageType == DrawType.Circle || imageType == DrawType.Square)
            {
                // Square-shaped types keep the top-left corner and shrink the longer side to the
                // shorter, e.g. 120x80 becomes 80x80.
                if (r.Width < r.Height) r.Height = r.Width;
                else r.Width = r.Height;
            }
            else if (imageType == DrawType.EquilateralTriangle)
            {
                // The triangle's width is limited to √3 times its height, or else the height is
                // set to width / √3, e.g. 100x100 becomes 100x57 after truncation.
                if (r.Width > Math.Sqrt(3) * r.Height)
                {
                    r.Width = (int)(Math.Sqrt(3) * r.Height);
                }
                else
                {
                    r.Height = (int)(r.Width / Math.Sqrt(3));
                }
            }
            return r;
        }
        /// <summary>
        /// 计算选中图形绕某点旋转 angle后的新的坐标
        /// </summary>
        /// <param name="center"></param>
        /// <param name="p1"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static PointF PointRotate(PointF center, PointF p1, double angle)
        {
            System.Drawing.PointF point;
            point = new System.Drawing.PointF();

            //计算(x1,y1) 处的新坐标 
            double paragram = angle * Math.PI / 180.0d;//弧度参数 
            // Rotates p1 around center using a y-down formula, e.g. centre (0,0), p1 (10,0) and
            // angle 90 give about (0,-10), a point above the centre, so positive angles turn
            // counterclockwise on screen.
            double x1 = (p1.X - center.X) * Math.Cos(paragram) + (p1.Y - center.Y) * Math.Sin(paragram) + center.X;
            double y1 = -(p1.X - center.X) * Math.Sin(paragram) + (p1.Y - center.Y) * Math.Cos(paragram) + center.Y;

            point.X = (float)x1;
            point.Y = (float)y1;
            return point;
        }

        /// <summary>
        /// Selects the compass label mode: true shows radiusValue with scaled text, false shows the
        /// measured radius.
        /// </summary>
        public bool isSyncScreen;
        /// <summary>
        /// Numeric text that Compasses converts with Convert.ToSingle on every call and divides by,
        /// so it must hold a number.
        /// </summary>
        public string radiusValue;
        /// <summary>
        /// Cache for the inserted picture, filled on the first DrawType.Image call and reused
        /// afterwards.
        /// </summary>
        private System.Drawing.Image imageBuffer = null;
        /// <summary>
        /// 0 solid, 1 dash-dot-dot, 2 custom dot pattern, any other value dash-dot, as applied at
        /// the start of Draw.
        /// </summary>
        public int penStyle;
        public bool isDragClone = false;
        #endregion
    }
}
