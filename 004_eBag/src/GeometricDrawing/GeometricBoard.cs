/*
 * Turns mouse gestures on pictureBox1 into geometry shapes, marks and freehand strokes, draws the
 * live preview of the current tool, and exports the board as a JPEG for the lesson. MouseDown
 * records _startPoint and then either begins a stroke, picks a mark or shape, or starts a
 * drag-clone. MouseMove updates _targetPoint or moves the picked item, then invalidates the
 * picture box. MouseUp stores the finished shape in canvas.Shapes or the stroke in _PtsList. Draw
 * and GetBounding both read _imageType, and the handlers share _startPoint, _targetPoint,
 * isChecked, shapeOnMouseDown, pointInShapeOnMouseDown and dragCloneOriginShape, so MouseDown must
 * run before the matching MouseMove and MouseUp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using eBagShare;
using eBag.Sockets;
using eBag.Helper;
using eBag.GeometricDrawing.Marks;
using eBag.GeometricDrawing.Shapes;
using eBag.GeometricDrawing.UserData;
using eBag.DataStruct;
using eBag.Compose;
using eBag.Forms;
using eBag.Dialog;

namespace eBag.GeometricDrawing
{
    public partial class GeometricBoard : Form
    {
        #region Methods for drawing the canvas
        // Draw the image into the canvas 
        private void Draw(Graphics cavan, Point sPoint, Point ePoint)
        {
            // Normalized box for the drag: its width and height are never negative, whichever way
            // the mouse moved. The fills, polygons and bitmaps below all use it.
            Rectangle rect = GetBounding(sPoint, ePoint);
            // The fruit images ignore ePoint and use a fixed 60x60 box centred on the press point;
            // for example, sPoint (100,100) gives (70,70,60,60).
            Rectangle appleRect = new Rectangle(sPoint.X - 30, sPoint.Y - 30, 60, 60);

            using (Pen pen_cavan = new Pen(_penColor, _penWidth))
            {
                // Fill colour shared by every filled shape below; the line and arrow cases only
                // use the pen.
                Brush brush_cavan = new SolidBrush(_fillColor);
                // set the dash style
                pen_cavan.StartCap = LineCap.Round;
                pen_cavan.EndCap = LineCap.Round;
                pen_cavan.LineJoin = LineJoin.Round;
                // Signed drag deltas; their signs tell which of the two points is the top-left
                // corner for the outline calls below.
                int _x = ePoint.X - sPoint.X;
                int _y = ePoint.Y - sPoint.Y;
                // draw different types of images
                switch (_imageType)
                {
                    case DrawType.DashLine:
                        // GDI+ scales DashPattern entries by the pen width, so a 3px pen draws
                        // 15px dashes with 6px gaps.
                        pen_cavan.DashStyle = DashStyle.Custom;
                        pen_cavan.DashPattern = new float[] { 5, 2 };
                        cavan.DrawLine(pen_cavan, sPoint, ePoint);
                        break;
                    case DrawType.Line:
                        cavan.DrawLine(pen_cavan, sPoint, ePoint);
                        break;
                    // The fill uses the normalized rect, and the outline is drawn from whichever
                    // corner the delta signs select. For example, s=(100,100) and e=(60,140) give
                    // _x=-40 and _y=40, so the third branch draws at (60,100,40,40).
                    case DrawType.Retangle:
                        cavan.FillRectangle(brush_cavan, rect);
                        if (_x >= 0 && _y >= 0)
                        {
                            cavan.DrawRectangle(pen_cavan, sPoint.X, sPoint.Y, _x, _y);
                        }
                        if (_x > 0 && _y < 0)
                        {
                            cavan.DrawRectangle(pen_cavan, sPoint.X, ePoint.Y, _x, Math.Abs(_y));
                        }
                        if (_x < 0 && _y > 0)
                        {
                            cavan.DrawRectangle(pen_cavan, ePoint.X, sPoint.Y, Math.Abs(_x), _y);
                        }
                        if (_x < 0 && _y < 0)
                        {
                            cavan.DrawRectangle(pen_cavan, ePoint.X, ePoint.Y, Math.Abs(_x), Math.Abs(_y));
                        }
                        break;
                    // Same corner selection as the rectangle, applied to the ellipse outline; the
                    // fill again uses the normalized rect.
                    case DrawType.Ellipse:
                        cavan.FillEllipse(brush_cavan, rect);
                        if (_x >= 0 && _y >= 0)
                        {
                            cavan.DrawEllipse(pen_cavan, sPoint.X, sPoint.Y, _x, _y);
                        }
                        if (_x > 0 && _y < 0)
                        {
                            cavan.DrawEllipse(pen_cavan, sPoint.X, ePoint.Y, _x, Math.Abs(_y));
                        }
                        if (_x < 0 && _y > 0)
                        {
                            cavan.DrawEllipse(pen_cavan, ePoint.X, sPoint.Y, Math.Abs(_x), _y);
                        }
                        if (_x < 0 && _y < 0)
                        {
                            cavan.DrawEllipse(pen_cavan, ePoint.X, ePoint.Y, Math.Abs(_x), Math.Abs(_y));
                        }
                        break;
                    // In every direction the right angle sits on the bottom edge of the box,
                    // directly below the higher of the two points. The hypotenuse always joins
                    // sPoint to ePoint, and the fill polygon matches the three drawn sides.
                    case DrawType.RightAngleTriangle:
                        // Dragging down and right puts the right angle at (sPoint.X, ePoint.Y),
                        // the bottom-left corner.
                        if (ePoint.X >= sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            cavan.FillPolygon(brush_cavan, new PointF[] {
                                            new Point(rect.X, rect.Bottom), new Point (rect.Right, rect.Bottom), new Point(rect.X, rect.Y)
                                        });
                            cavan.DrawLine(pen_cavan, sPoint, ePoint);
                            cavan.DrawLine(pen_cavan, sPoint, new Point(sPoint.X, ePoint.Y));
                            cavan.DrawLine(pen_cavan, ePoint, new Point(sPoint.X, ePoint.Y));
                        }
                        else if (ePoint.X >= sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            cavan.FillPolygon(brush_cavan, new PointF[] {
                                new Point(rect.X, rect.Bottom), new Point (rect.Right, rect.Bottom), new Point(rect.Right, rect.Top)
                            });
                            cavan.DrawLine(pen_cavan, sPoint, ePoint);
                            cavan.DrawLine(pen_cavan, sPoint, new Point(ePoint.X, sPoint.Y));
                            cavan.DrawLine(pen_cavan, ePoint, new Point(ePoint.X, sPoint.Y));
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y >= sPoint.Y)
                        {
                            cavan.FillPolygon(brush_cavan, new PointF[] {
                                        new Point(rect.X, rect.Bottom), new Point (rect.Right, rect.Bottom), new Point(rect.Right, rect.Top)
                                        });

                            cavan.DrawLine(pen_cavan, sPoint, ePoint);
                            cavan.DrawLine(pen_cavan, ePoint, new Point(sPoint.X, ePoint.Y));
                            cavan.DrawLine(pen_cavan, sPoint, new Point(sPoint.X, ePoint.Y));
                        }
                        else if (ePoint.X < sPoint.X && ePoint.Y < sPoint.Y)
                        {
                            cavan.FillPolygon(brush_cavan, new PointF[] {
                                            new Point(rect.X, rect.Bottom), new Point (rect.Right, rect.Bottom), new Point(rect.X, rect.Y)
                        });

                            cavan.DrawLine(pen_cavan, sPoint, ePoint);
                            cavan.DrawLine(pen_cavan, ePoint, new Point(ePoint.X, sPoint.Y));
                            cavan.DrawLine(pen_cavan, sPoint, new Point(ePoint.X, sPoint.Y));
                        }
                        break;
                    // The base runs along the bottom edge and the apex sits at the middle of the
                    // top edge, so the height is whatever the user dragged.
                    case DrawType.IsoscelesTriangle:
                        cavan.FillPolygon(brush_cavan, new PointF[] {
                                            new Point(rect.X, rect.Bottom), new Point (rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y)
                                        });

                        cavan.DrawLine(pen_cavan, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
                        cavan.DrawLine(pen_cavan, new Point(rect.X, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y));
                        cavan.DrawLine(pen_cavan, new Point(rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y));
                        break;
                    // The solids are bitmaps stretched to the drag box; for Cube, GetBounding has
                    // already made the box square.
                    case DrawType.Cylinder:
                        cavan.DrawImage(Properties.Resources.圆柱体, rect);
                        break;
                    case DrawType.Cuboid:
                        cavan.DrawImage(Properties.Resources.长方体, rect);
                        break;
                    case DrawType.Cube:
                        cavan.DrawImage(Properties.Resources.正方体, rect);
                        break;
                    // The fruits are bitmaps drawn in the fixed appleRect, whatever the drag size.
                    case DrawType.Apple:
                        cavan.DrawImage(Properties.Resources.apple, appleRect);
                        break;
                    case DrawType.Pear:
                        cavan.DrawImage(Properties.Resources.pear, appleRect);
                        break;
                    case DrawType.Banana:
                        cavan.DrawImage(Properties.Resources.banana, appleRect);
                        break;
                    // GetBounding forces height = width for Circle, so this ellipse is a circle
                    // whose diameter is the horizontal drag distance.
                    case DrawType.Circle:
                        cavan.FillEllipse(new SolidBrush(_fillColor), rect);
                        cavan.DrawEllipse(pen_cavan, rect);
                        break;
                    // Square is also forced to height = width by GetBounding, so the whole rect
                    // can be drawn directly without corner checks.
                    case DrawType.Square:
                        cavan.FillRectangle(brush_cavan, rect);
                        cavan.DrawRectangle(pen_cavan, rect);
                        break;
                    // Same vertices as the isosceles case, but GetBounding sets the height to
                    // width·√3/2, which makes all three sides roughly equal.
                    case DrawType.EquilateralTriangle:
                        cavan.FillPolygon(brush_cavan, new PointF[] {
                                            new Point(rect.X, rect.Bottom), new Point (rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y)
                                        });

                        cavan.DrawLine(pen_cavan, new Point(rect.X, rect.Bottom), new Point(rect.Right, rect.Bottom));
                        cavan.DrawLine(pen_cavan, new Point(rect.X, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y));
                        cavan.DrawLine(pen_cavan, new Point(rect.Right, rect.Bottom), new Point(rect.X + rect.Width / 2, rect.Y));
                        break;
                    case DrawType.SingleArrow:
                        // A filled 5x5 arrowhead is drawn at ePoint only.
                        AdjustableArrowCap aacSingle = new AdjustableArrowCap(5f, 5f, true);
                        pen_cavan.CustomEndCap = aacSingle;
                        cavan.DrawLine(pen_cavan, sPoint, ePoint);
                        break;
                    case DrawType.DoubleArrow:
                        // The endpoints are rebuilt from the corners of the normalized rect that
                        // match the drag direction. This gives the same diagonal from sPoint to
                        // ePoint, and then both ends get the arrowhead cap.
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
                        AdjustableArrowCap aacDouble = new AdjustableArrowCap(5f, 5f, true);
                        pen_cavan.CustomEndCap = aacDouble;
                        pen_cavan.CustomStartCap = aacDouble;
                        cavan.DrawLine(pen_cavan, sPoint, ePoint);
                        break;
                    case DrawType.SinCurve:
                        // The curve is centred vertically in the box. Because GetBounding makes
                        // SinCurve boxes square, the centre line is at rect.Y + width/2.
                        Point StartPos = new Point(rect.X, rect.Y + rect.Height / 2);//起始坐标位置  
                        // The amplitude is chosen so that one full period (2π·AmplVal) spans about
                        // rect.Width. For example, width 200 gives (int)(200/6.283) = 31, so the
                        // curve spans about 195px and rises or falls 31px.
                        int AmplVal = (int)(rect.Width / (2 * Math.PI));

                        //计算开始点，重新给我们算出来的原点相加  
                        float f_x = (float)(0 * Math.PI * AmplVal / 180 + StartPos.X);
                        // At angle 0 both terms vanish, so the first point is exactly StartPos.
                        float f_y = (float)(Math.Sin(0) * AmplVal + StartPos.Y);//没必要乘180度，因为上面的弧度就是算出来了。  
                        var pointList = new PointF[361];
                        pointList[0] = new PointF(f_x, f_y); //添加第一个点   

                        // One sample per degree gives 361 points covering one full period; x
                        // advances by AmplVal·π/180 per degree.
                        for (int i = 1; i <= 360; i++)
                        {
                            float x_point = (float)(i * Math.PI * AmplVal / 180 + StartPos.X);
                            // Screen y grows downward, so the sine is negated to make the first
                            // half-period rise above the centre line.
                            float y_point = (float)Math.Sin(i * Math.PI / 180) * (-1) * AmplVal + StartPos.Y; //*-1取反，是需要换位置显示  
                            pointList[i] = new PointF(x_point, y_point);
                        }

                        // DrawCurve passes a cardinal spline through all 361 samples, so the wave
                        // looks smooth.
                        cavan.DrawCurve(pen_cavan, pointList);
                        break;
                }

            }
        }

        /// <summary>
        /// caculate the image's bounding from the _startpoint to ePoint
        /// </summary>
        /// <param name="sPoint">_startpoint: the point pressing mouse</param>
        /// <param name="ePoint">the place mouse holding</param>
        /// <returns>the image rect</returns>
        private Rectangle GetBounding(Point sPoint, Point ePoint)
        {
            // Signed deltas from the press point to the current point; their signs select one of
            // four cases below.
            int _x = ePoint.X - sPoint.X;
            int _y = ePoint.Y - sPoint.Y;

            Rectangle rect;

            // Each branch puts the rectangle's origin at the smaller x and smaller y of the two
            // points. A zero delta is handled by the first branch that matches, and any branch
            // gives the same rect in that case. For example, s=(100,100) and e=(40,160) fall into
            // the second branch and give (40,100,60,60).
            if (_x >= 0 && _y <= 0)
            {
                rect = new Rectangle(sPoint.X, ePoint.Y, _x, Math.Abs(_y));
            }
            else if (_x <= 0 && _y >= 0)
            {
                rect = new Rectangle(ePoint.X, sPoint.Y, Math.Abs(_x), _y);
            }
            else if (_x <= 0 && _y <= 0)
            {
                rect = new Rectangle(ePoint.X, ePoint.Y, Math.Abs(_x), Math.Abs(_y));
            }
            else
            {
                rect = new Rectangle(sPoint.X, sPoint.Y, _x, _y);
            }

            // For these four types the height is set equal to the width, so only the horizontal
            // drag sets the size. For example, an 80x30 drag becomes 80x80 with the origin
            // unchanged.
            if (_imageType == DrawType.Cube ||
                 _imageType == DrawType.Circle ||
                 _imageType == DrawType.Square ||
                 _imageType == DrawType.SinCurve)
            {
                if (rect.Width > rect.Height)
                {
                    rect.Height = rect.Width;
                }
                else
                {
                    rect.Height = rect.Width;
                }
            }
            else if (_imageType == DrawType.EquilateralTriangle)
            {
                // Equilateral height is width·√3/2, truncated; for example, width 100 gives height
                // 86 and width 150 gives 129.
                rect.Height = (int)(rect.Width * Math.Sqrt(3) / 2);
            }

            return rect;
        }
        #endregion Methods for drawing the canvas

        #region Mouse event handlers
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Set before any branch, so it is true after every release, whichever button was used.
            isMoseUp = true;
            // the mouse left button is up and the image type is path
            if (e.Button == MouseButtons.Left && _imageType == DrawType.Path)
            {
                // In path mode MouseMove never updates _targetPoint, so it still holds the press
                // point. A click without movement therefore adds a point one pixel off, so the
                // stroke has two distinct points.
                if (_targetPoint == e.Location)
                {
                    _pts.Add(new Point(e.Location.X + 1, e.Location.Y + 1));
                }
                else
                {
                    _pts.Add(e.Location);
                }

                // The finished stroke is stored with its eraser flag, widths and colour. _pts is
                // then cleared so the next MouseDown starts a new stroke.
                _PtsList.Add(new GeometricDrawData(_pts, isEraser, pathWidth, pathColor, eraserWidth));
                _pts.Clear();
                pictureBox1.Invalidate();
                return;
            }
            // the mouse left button is up and the image type is not none
            else if (e.Button == MouseButtons.Left && _imageType != DrawType.None)
            {
                // Bounding box of the drag for the current tool, including the square or
                // equilateral adjustments made in GetBounding.
                Rectangle shapeBounding = GetBounding(_startPoint, _targetPoint);
                Rectangle appleRect = new Rectangle(_startPoint.X - 30, _startPoint.Y - 30, 60, 60);

                // A click, or a drag no bigger than 5x5, is replaced by a default 150x100 drag
                // from the press point. GetBounding still applies its adjustments, so a Square
                // becomes 150x150 and an equilateral triangle becomes 150x129.
                if (_startPoint.Equals(_targetPoint) ||
                    (GetBounding(_startPoint, _targetPoint).Height <= 5 && GetBounding(_startPoint, _targetPoint).Width <= 5))
                {
                    shapeBounding = GetBounding(_startPoint, new Point(_startPoint.X + 150, _startPoint.Y + 100));
                    appleRect = new Rectangle(_startPoint.X - 30, _startPoint.Y - 30, 60, 60);
                }

                // no shape or mark has been picked on mouse down
                if (!isChecked)
                {
                    switch (_imageType)
                    {
                        // The fruits store their fixed 60x60 box and no pen or fill settings.
                        case DrawType.Apple:
                        case DrawType.Pear:
                        case DrawType.Banana:
                            canvas.Shapes.Add(new BoxWithoutOneAngle()
                            {
                                Rectangle = appleRect,
                                UserData = new Tools(),
                                imageType = _imageType,
                                panelRightMouseClickType = _panelRightMouseClickType,
                                _start = _startPoint,
                                _end = _targetPoint
                            });
                            break;
                        // Lines have no minimum size. _start and _end keep the drag direction,
                        // which the normalized Rectangle alone would lose.
                        case DrawType.DashLine:
                        case DrawType.Line:
                            canvas.Shapes.Add(new BoxWithoutOneAngle()
                            {
                                Rectangle = shapeBounding,
                                UserData = new Tools() { penWidth = _penWidth, penColor = _penColor },
                                imageType = _imageType,
                                panelRightMouseClickType = _panelRightMouseClickType,
                                _start = _startPoint,
                                _end = _targetPoint
                            });
                            break;
                        case DrawType.Cylinder:
                        case DrawType.Cube:
                            // The solids need more than 20px on both sides, and the Cuboid below
                            // needs more than 25px of height. Smaller drags that escaped the
                            // default-size rule are dropped.
                            if (shapeBounding.Width > 20 && shapeBounding.Height > 20)
                            {
                                canvas.Shapes.Add(new BoxWithoutOneAngle()
                                {
                                    Rectangle = shapeBounding,
                                    UserData = new Tools(),
                                    imageType = _imageType,
                                    panelRightMouseClickType = _panelRightMouseClickType,
                                    _start = _startPoint,
                                    _end = _targetPoint
                                });
                            }
                            break;
                        case DrawType.Cuboid:
                            if (shapeBounding.Width > 20 && shapeBounding.Height > 25)
                            {
                                canvas.Shapes.Add(new BoxWithoutOneAngle()
                                {
                                    Rectangle = shapeBounding,
                                    UserData = new Tools(),
                                    imageType = _imageType,
                                    panelRightMouseClickType = _panelRightMouseClickType,
                                    _start = _startPoint,
                                    _end = _targetPoint
                                });
                            }
                            break;
                        default:
                            // Any other shape needs more than 5px on both sides; a 200x3 drag, for
                            // instance, is neither resized nor stored. These shapes also keep the
                            // fill colour.
                            if (shapeBounding.Width > 5 && shapeBounding.Height > 5)
                            {
                                canvas.Shapes.Add(new BoxWithoutOneAngle()
                                {
                                    Rectangle = shapeBounding,
                                    UserData = new Tools() { penWidth = _penWidth, penColor = _penColor, fillColor = _fillColor },
                                    imageType = _imageType,
                                    panelRightMouseClickType = _panelRightMouseClickType,
                                    _start = _startPoint,
                                    _end = _targetPoint
                                });
                            }
                            break;
                    }
                }

                pictureBox1.Invalidate();
            }

            // Ends a drag-clone. If the clone's top-left, worked out from the release point minus
            // the grab offset, is exactly where the origin shape sits, the clone never moved. In
            // that case it is taken out again and the origin is reselected.
            if (shapeOnMouseDown != null && dragCloneOriginShape != null)
            {
                if (e.X - pointInShapeOnMouseDown.X == dragCloneOriginShape.Rectangle.X)
                {
                    if (e.Y - pointInShapeOnMouseDown.Y == dragCloneOriginShape.Rectangle.Y)
                    {
                        if (((Tools)shapeOnMouseDown.UserData).isDragClone)
                        {
                            // The removal mirrors where MouseDown placed the clone: it was
                            // appended for ordinary shapes and inserted at getInsertImageIndex()
                            // for images.
                            if (shapeOnMouseDown.imageType != DrawType.Image)
                            {
                                canvas.Shapes.RemoveAt(canvas.Shapes.Count - 1);
                            }
                            else
                            {
                                canvas.Shapes.RemoveAt(getInsertImageIndex() - 1);
                            }
                            shapeOnMouseDown = dragCloneOriginShape;
                            shapeOnMouseDown.Selected = true;
                            pictureBox1.Refresh();
                        }
                    }
                }
            }
        }

        // The mouse is moving when hold the mouse left button
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Called on every move, whether or not a button is held.
            RightClickButtonsPrepare();
            // the mouse is moving while holding the mouse left button
            if (e.Button == MouseButtons.Left)
            {
                // the image type is path
                if (_imageType == DrawType.Path)
                {
                    // While the left button is held in path mode, each move event adds one vertex
                    // to the current stroke.
                    _pts.Add(e.Location);
                    pictureBox1.Invalidate();
                }
                // the image type is line
                else if (_imageType == DrawType.Line)
                {
                    // The Line tool only tracks the end point; it never moves marks or shapes.
                    _targetPoint = e.Location;
                    pictureBox1.Invalidate();
                }
                // the image type is others and enterCatchMode is true
                else if (RightMouseClickShape != null && enterCatchMode)
                {
                    return;
                }
                // enterCatchPointmode OR non-handled mouse events
                else
                {
                    // Tracks the drag end for the preview. A held mark has priority over a held
                    // shape.
                    _targetPoint = e.Location;
                    if (markOnMouseDown != null)
                    {
                        markOnMouseDown.MoveTo(e.Location);
                        isChecked = true;
                        pictureBox1.Invalidate();
                    }
                    else if (shapeOnMouseDown != null && pointInShapeOnMouseDown != pointInShapeOnMouseDownWhenInsertImage)
                    {
                        // Keeps the grab point under the cursor. For example, a shape grabbed 10,5
                        // inside its box with the cursor at (200,120) moves its top-left to
                        // (190,115).
                        shapeOnMouseDown.MoveTo(new Point(e.X - pointInShapeOnMouseDown.X,
                            e.Y - pointInShapeOnMouseDown.Y));
                        isChecked = true;
                        pictureBox1.Invalidate();
                    }
                    else
                    {
                        pictureBox1.Invalidate();
                    }
                }
            }
            // the mouse moving but not holdling the mouse left button
            else
            {
                // enterCatchPointMode is true
                if (enterCatchMode)
                {
                    Mark m = canvas.GetMark(e.X, e.Y, 0);
                    Shape s = canvas.GetShape(e.X, e.Y, 0);
                    if (m != null)
                    {
                        pictureBox1.Cursor = m.Cursor;
                    }
                    else if (s != null)
                    {
                        pictureBox1.Cursor = Cursors.Hand;
                    }
                    else
                    {
                        pictureBox1.Cursor = Cursors.Default;
                    }
                    pictureBox1.Invalidate();
                }
            }
        }

        /// <summary>
        /// Hides every tool, option and colour panel. MouseDown calls it first, so clicking the
        /// board closes any open menu.
        /// </summary>
        private void panelHidden()
        {
            panelSubjectOption.Visible = false;
            graphicsPanel.Visible = false;
            panelSubjectTool.Visible = false;
            panelTool.Visible = false;
            panelInsert.Visible = false;
            panelOption.Visible = false;
            panelDelete.Visible= false;
            panelMathTool.Visible = false;
            panelRightMouseClick.Visible = false;
            panelDrawingBoardColor.Visible = false;
        }

        // The mouse is perform down events
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Both points are reset to the press point, so a release without movement gives a
            // zero-size bounding and MouseUp's default-size rule applies.
            _startPoint = e.Location;
            _targetPoint = _startPoint;
            panelHidden();
            // In path mode the press point starts the stroke, and no picking or selection happens.
            if (e.Button == MouseButtons.Left && _imageType == DrawType.Path)
            {
                _pts.Add(e.Location);
                return;
            }
            // the left mouse button is down and enterCatchMode is true
            if (e.Button == MouseButtons.Left && enterCatchMode)
            {
                // In catch mode a shape hit by CheckRemoveShape gets the right-click panel. The
                // panel is placed 50px to the right of the shape and 10px above its top, and the
                // method returns before any mark or shape is picked for dragging.
                RightMouseClickShape = canvas.CheckRemoveShape(e.X, e.Y, 0);
                    if (RightMouseClickShape != null)
                    {
                        panelRightMouseClick.Location = new Point(RightMouseClickShape.Rectangle.Right + 50, RightMouseClickShape.Rectangle.Top - 10);
                        //盖子的拖动clone按钮状态判断
                        if (!((Tools)RightMouseClickShape.UserData).isDragClone)
                        {
                            btnRightMouseClickDragClone.BackgroundImage = Properties.Resources.右键_05;
                        }
                        else
                        {
                            btnRightMouseClickDragClone.BackgroundImage = Properties.Resources.右键_07;
                        }
                        //根据图形样式判断显示按钮状态
                        setPanelRightMouseClickStyle(RightMouseClickShape.panelRightMouseClickType);
                        panelRightMouseClick.Visible = true;
                        pictureBox1.Refresh();
                        return;
                    }
                    else
                    {
                        panelRightMouseClick.Visible = false;
                        pictureBox1.Refresh();
                    }
                    // Marks are picked before shapes; a mark hit returns at once with isChecked
                    // set, so MouseUp adds nothing.
                    markOnMouseDown = canvas.GetMark(e.X, e.Y, 0);
                    if (markOnMouseDown != null)
                    {
                        isChecked = true;
                        return;
                    }
                    else
                    {
                        shapeOnMouseDown = canvas.GetShape(e.X, e.Y, 0);
                        // An ordinary pick stores the grab offset inside the shape's box, which
                        // MouseMove uses to keep the shape under the cursor.
                        if (shapeOnMouseDown != null && !((Tools)shapeOnMouseDown.UserData).isDragClone)
                        {
                            pointInShapeOnMouseDown = new Point(
                                e.Location.X - shapeOnMouseDown.Rectangle.Location.X,
                                e.Location.Y - shapeOnMouseDown.Rectangle.Location.Y);
                            shapeOnMouseDown.Selected = true;
                            isChecked = true;
                            return;
                        }
                        else if (shapeOnMouseDown != null && ((Tools)shapeOnMouseDown.UserData).isDragClone)
                        {
                            // In drag-clone mode the original stays in place: a flagged copy is
                            // added, becomes the dragged shape, and MouseUp compares it against
                            // dragCloneOriginShape.
                            dragCloneOriginShape = shapeOnMouseDown;
                            var shapeClone = shapeOnMouseDown.dragClone();
                            ((Tools)shapeClone.UserData).isDragClone = true;
                            if (shapeOnMouseDown.imageType != DrawType.Image)
                            {
                                canvas.Shapes.Add(shapeClone);
                            }
                            else
                            {
                                // Images are inserted at getInsertImageIndex() instead of
                                // appended, which keeps them at that position in the drawing
                                // order.
                                var i = getInsertImageIndex();
                                canvas.Shapes.Insert(i, shapeClone);
                            }
                            shapeOnMouseDown = shapeClone;
                            pointInShapeOnMouseDown = new Point(
                                e.Location.X - shapeOnMouseDown.Rectangle.Location.X,
                                e.Location.Y - shapeOnMouseDown.Rectangle.Location.Y);
                            shapeOnMouseDown.Selected = true;
                            isChecked = true;
                            return;
                        }
                        else
                        {
                            // Clicking empty space clears the selection, and isChecked = false
                            // lets MouseUp add a new shape.
                            canvas.ClearSelection();
                            isChecked = false;
                        }
                    }

            }
            // the right mouse button is down OR image type is none
            else
            {
                // Reached for any button other than the left one, and for a left click outside
                // catch mode. Nothing is picked, so a left drag here ends in MouseUp creating a
                // new shape.
                shapeOnMouseDown = null;
                canvas.ClearSelection();
                isChecked = false;
            }
        }

        private void setPanelRightMouseClickStyle(int panelRightMouseClickType)
        {
            // Type 0 shows every button.
            if (panelRightMouseClickType == 0)
            {
                btnRightMouseClickLineColor.Visible = true;
                btnRightMouseClickLineWidth.Visible = true;
                btnRightMouseClickFillColor.Visible = true;
                btnRightMouseClickLineStyle.Visible = true;
                btnRightMouseClickDragClone.Visible = true;
                btnRightMouseClickDelete.Visible = true;
            }
            else if (panelRightMouseClickType == 1)
            {
                btnRightMouseClickLineColor.Visible = true;
                btnRightMouseClickLineWidth.Visible = true;
                btnRightMouseClickFillColor.Visible = false;
                btnRightMouseClickLineStyle.Visible = true;
                btnRightMouseClickDragClone.Visible = true;
                btnRightMouseClickDelete.Visible = true;
            }
            else
            {
                btnRightMouseClickLineColor.Visible = false;
                btnRightMouseClickLineWidth.Visible = false;
                btnRightMouseClickFillColor.Visible = false;
                btnRightMouseClickLineStyle.Visible = false;
                btnRightMouseClickDragClone.Visible = true;
                btnRightMouseClickDelete.Visible = true;
            }
        }

        #endregion Mouse event handlers

        #region Methods to process the buttons
        // process the clear button
        private void btnClear_Click(object sender, EventArgs e)
        {
            // prepread for buttons
            buttonChangePrepare();

            // clear the canvas
            if (canvas.Shapes.Count > 0)
            {
                // Removes every shape; _targetPoint is reset to Point.Empty so no stale drag end
                // remains.
                canvas.Shapes.Clear();
                isChecked = true;
                _targetPoint = Point.Empty;
            }
            // The background, the freehand strokes and the tool mode are reset even when there
            // were no shapes.
            resetPictureBox1BackgroundColorAndImage();
            _PtsList.Clear();
            enterDrawPathMode();
            isMoseUp = true;
            pictureBox1.Refresh();
        }

        // process the undo button
        private void btnUndo_Click(object sender, EventArgs e)
        {
            // if canvas has some shapes
            if (canvas.Shapes.Count > 0)
            {
                // Only the newest shape is removed. Freehand strokes in _PtsList are not touched,
                // and nothing happens when the canvas is empty.
                canvas.Shapes.RemoveAt(canvas.Shapes.Count - 1);
                isChecked = true;
                // The on-screen instrument for the active tool is reset as well: ruler, triangle
                // rulers and protractor set their target back to their start point, and the
                // compasses' radius goes to 0.
                if (_imageType == DrawType.Ruler)
                {
                    rulerUserCtrl._targetPoint = rulerUserCtrl._startPoint;
                    rulerUserCtrl.Refresh();
                }
                else if (_imageType == DrawType.TriangleRuler)
                {
                    triRulerUserCtrl._targetPoint = triRulerUserCtrl._startPoint;
                    triRulerUserCtrl.Refresh();
                }
                else if (_imageType == DrawType.TriangleRulerSecond)
                {
                    triangleRulerUserCtrlSecond._targetPoint = triangleRulerUserCtrlSecond._startPoint;
                    triangleRulerUserCtrlSecond.Refresh();
                }
                else if (_imageType == DrawType.Compasses)
                {
                    comCtrl.radius = 0;
                    comCtrl.Refresh();
                }
                else if (_imageType == DrawType.Protractor)
                {
                    protractorUserCtrl._targetPoint = protractorUserCtrl._startPoint;
                    protractorUserCtrl.Refresh();
                }
                pictureBox1.Refresh();
            }
        }


        // button save event handler
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is saved or sent unless MainWindow._isLessonStart is set; otherwise a
            // message box is shown.
            if (!MainWindow._isLessonStart) {
                DialogHelper.Show("当前未上课");
                return;
            }
            if (OnSendBalcboard != null)
                OnSendBalcboard(this, e);
            // The selection is cleared before the snapshot so selection marks do not appear in the
            // saved image.
            canvas.ClearSelection();
            // The image is saved before the message below is sent, because that message names the
            // file under SaveTmpPath.
            SavePicToLesson();
            string sPath = SaveToSyncStudentScreen();
            // The message carries both file paths under SaveTmpPath plus the path returned by
            // SaveToSyncStudentScreen, followed by a second message from GetBrowserType.
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSendQuestionJson(Configuration.SaveTmpPath + "\\题目.jpg", 
                Configuration.SaveTmpPath + "\\投屏.jpg", "2", sPath, 1));
            AppEn.CurrentQuestionType = 2;
            WebSocketInstance.GetInstance().Send(JsonHelper.GetBrowserType());
        }

        //生成题目上传服务器并保存到课件中
        private void SavePicToLesson(string saveFilePath = null)
        {
            // Any failure in rendering, deleting or saving is logged and swallowed, so btnOk_Click
            // carries on and sends its messages anyway.
            try
            {
                Rectangle rect = new Rectangle(new Point(0, 0), pictureBox1.Size);
                // The bitmap matches the picture box size, so shape coordinates map one-to-one
                // onto it.
                Bitmap bmp = new Bitmap(pictureBox1.Width, pictureBox1.Height);    // 根据绘图版大小创建位图
                Graphics gs = Graphics.FromImage(bmp);
                gs.SmoothingMode = SmoothingMode.AntiAlias;
                gs.CompositingQuality = CompositingQuality.HighQuality;
                // The background colour is painted one pixel past every edge so that anti-aliasing
                // leaves no unpainted border.
                gs.FillRectangle(new SolidBrush(pictureBox1.BackColor), -1, -1, rect.Width + 2, rect.Height + 2);

                if (pictureBox1.BackgroundImage != null)
                {
                    // The background image is shrunk to fit the board and centred, keeping its
                    // proportions inside rect.
                    Image image = ShapeTools.shrinkTo(pictureBox1.BackgroundImage, new Size(pictureBox1.Width, pictureBox1.Height), false);
                    var mapRect = ShapeTools.getCenterRect(new RectangleF(0f, 0f, image.Width, image.Height), rect);
                    gs.DrawImage(image, mapRect);
                }

                Canvas da = new Canvas();
                List<Shape> list1 = new List<Shape>();
                List<Shape> list2 = new List<Shape>();
                // Shapes are split into two groups, each keeping its canvas order: line-like types
                // and Image first, everything else after, so the later shapes are painted on top.
                for (int i = 0; i < canvas.Shapes.Count; i++)
                {
                    Shape shape = canvas.Shapes[i];
                    if (shape.imageType == DrawType.Line ||
                        shape.imageType == DrawType.DashLine ||
                        shape.imageType == DrawType.Image ||
                        shape.imageType == DrawType.SingleArrow ||
                        shape.imageType == DrawType.DoubleArrow)
                    {
                        list1.Add(shape);
                    }
                    else
                    {
                        list2.Add(shape);
                    }
                }
                da.Shapes.AddRange(list1);
                da.Shapes.AddRange(list2);
                // The temporary canvas draws the reordered shapes; drawPath then draws the
                // freehand strokes on top of all shapes.
                da.Draw(gs, 0);
                drawPath(gs);
                // With no path given, 投屏.jpg is deleted and the board is written as 題目.jpg in JPEG
                // format.
                if(saveFilePath == null)
                {
                    if (System.IO.File.Exists(Configuration.SaveTmpPath + "\\投屏.jpg"))
                    {
                        System.IO.File.Delete(Configuration.SaveTmpPath + "\\投屏.jpg");
                    }
                    bmp.Save(Configuration.SaveTmpPath + "\\题目.jpg", ImageFormat.Jpeg);
                }
                else
                {
                    // With a caller-supplied path, any existing file there is deleted first and
                    // then replaced.
                    if (System.IO.File.Exists(saveFilePath))
                    {
                        System.IO.File.Delete(saveFilePath);
                    }
                    bmp.Save(saveFilePath);
                }

            }
            catch (Exception ex)
            {
                AppEn.Log("save pic failed:" + ex);
            }
        }
    }
    #endregion Methods to process the buttons
}
