/*
 * Runs the board's toolbar and its screen-sync snapshot. Most tool handlers first call
 * buttonChangePrepare to undo the previous tool, then set _imageType. After that they either put a
 * ruler-style user control onto pictureBox1 or place a preset shape straight onto canvas through
 * addCenterShape. Shared fields such as _imageType, enterCatchMode, isEraser,
 * _panelRightMouseClickType and penColorOrFillColor hold the chosen mode for later mouse input.
 * SaveToSyncStudentScreen renders the background and arrows into a JPEG and serialises every other
 * shape and every freehand stroke into SyncScreenExt JSON. It writes both to the temp folder and
 * returns the JSON, while the subject buttons switch which tool panel is visible and load list
 * data on demand.
 */
using eBag.DataStruct;
using eBag.GeometricDrawing.Marks;
using eBag.GeometricDrawing.Shapes;
using eBag.GeometricDrawing.UserData;
using eBag.Helper;
using HZH_Controls.Forms;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace eBag.GeometricDrawing
{
    public partial class GeometricBoard : Form
    {
        /// <summary>
        /// Builds the student screen-sync payload. On success it returns the serialised JSON; if
        /// any step throws, it returns a fixed error sentence instead, so callers can only tell
        /// failure from the text itself. As side effects it overwrites a JPEG and a JSON file with
        /// the fixed base name 投屏 in eBagShare.Configuration.SaveTmpPath.
        /// </summary>
        private string SaveToSyncStudentScreen()
        {
            string json;
            // The bitmap and graphics are declared outside the try so the finally block can
            // dispose whichever of them was created, even when a later step fails.
            Bitmap bmp = null;
            Graphics graphics = null;
            try
            {
                Rectangle destRect = new Rectangle(new Point(0, 0), this.pictureBox1.Size);
                bmp = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
                graphics = Graphics.FromImage(bmp);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                using (SolidBrush backBrush = new SolidBrush(this.pictureBox1.BackColor))
                {
                    // The fill starts one pixel outside the top-left and is two pixels larger than
                    // the box, so antialiasing leaves no unpainted strip at the edges; the brush
                    // is disposed as soon as the fill is done.
                    graphics.FillRectangle(backBrush, -1, -1, (float)(destRect.Width + 2), (float)(destRect.Height + 2));
                }
                if (this.pictureBox1.BackgroundImage != null)
                {
                    // The background is shrunk to the box size and centred in destRect; the shrunk
                    // copy is a temporary image and is disposed right after drawing.
                    Image image = this.pictureBox1.BackgroundImage.shrinkTo(new Size(this.pictureBox1.Width, this.pictureBox1.Height), false);
                    RectangleF rectangleF = ShapeTools.getCenterRect(new RectangleF(0f, 0f, (float)image.Width, (float)image.Height), destRect);
                    graphics.DrawImage(image, rectangleF);
                    image.Dispose();
                }
                List<ShapeData> list = new List<ShapeData>();
                // Shapes are visited in canvas order. Arrows are the only shapes drawn into the
                // bitmap; every other type is added to list as data and does not appear in the
                // JPEG.
                for (int i = 0; i < this.canvas.Shapes.Count; i++)
                {
                    Shape shape = this.canvas.Shapes[i];
                    if (shape.imageType == DrawType.SingleArrow || shape.imageType == DrawType.DoubleArrow)
                    {
                        shape.Draw(graphics);
                    }
                    else
                    {
                        // The pen colour, fill colour, width and style copied by most branches
                        // below come from this Tools instance; colours are stored as ARGB
                        // integers.
                        Tools userData = (Tools)shape.UserData;
                        if (shape.imageType == DrawType.Compasses)
                        {
                            // Compasses keep the full rectangle plus their arc angles.
                            // _radiusValue is half the rectangle width divided by 100, written as
                            // text with two decimals; for example, a width of 250 gives 125 / 100
                            // = "1.25".
                            list.Add(new CompassesData
                            {
                                RectangleX = shape.Rectangle.X,
                                RectangleY = shape.Rectangle.Y,
                                RectangleWidth = shape.Rectangle.Width,
                                RectangleHeight = shape.Rectangle.Height,
                                _startAngle = shape._startAngle,
                                _sweepAngle = shape._sweepAngle,
                                _radiusValue = ((float)shape.Rectangle.Width * 0.5f / 100f).ToString("#0.00"),
                                angleSize = shape.angleSize,
                                type = (int)shape.imageType,
                                penColor = userData.penColor.ToArgb(),
                                fillColor = userData.fillColor.ToArgb(),
                                penWidth = userData.penWidth,
                                penStyle = userData.penStyle
                            });
                        }
                        else if (shape.imageType == DrawType.RightAngleTriangle)
                        {
                            // The four branches choose which rectangle corners become start and
                            // end, so the direction from _start to _end is kept. For example, with
                            // _start (10,10) and _end (2,20), X falls and Y rises, so the third
                            // branch runs: start is the top-right corner and end is the
                            // bottom-left. Equal X or Y values go to the >= branches.
                            NormalShapeData normalShapeData = new NormalShapeData();
                            if (shape._end.X >= shape._start.X && shape._end.Y >= shape._start.Y)
                            {
                                normalShapeData._startX = shape.Rectangle.X;
                                normalShapeData._startY = shape.Rectangle.Y;
                                normalShapeData._endX = shape.Rectangle.X + shape.Rectangle.Width;
                                normalShapeData._endY = shape.Rectangle.Y + shape.Rectangle.Height;
                            }
                            else if (shape._end.X >= shape._start.X && shape._end.Y < shape._start.Y)
                            {
                                normalShapeData._startX = shape.Rectangle.X;
                                normalShapeData._startY = shape.Rectangle.Y + shape.Rectangle.Height;
                                normalShapeData._endX = shape.Rectangle.X + shape.Rectangle.Width;
                                normalShapeData._endY = shape.Rectangle.Y;
                            }
                            else if (shape._end.X < shape._start.X && shape._end.Y >= shape._start.Y)
                            {
                                normalShapeData._startX = shape.Rectangle.X + shape.Rectangle.Width;
                                normalShapeData._startY = shape.Rectangle.Y;
                                normalShapeData._endX = shape.Rectangle.X;
                                normalShapeData._endY = shape.Rectangle.Y + shape.Rectangle.Height;
                            }
                            else if (shape._end.X < shape._start.X && shape._end.Y < shape._start.Y)
                            {
                                normalShapeData._startX = shape.Rectangle.X + shape.Rectangle.Width;
                                normalShapeData._startY = shape.Rectangle.Y + shape.Rectangle.Height;
                                normalShapeData._endX = shape.Rectangle.X;
                                normalShapeData._endY = shape.Rectangle.Y;
                            }
                            normalShapeData.angleSize = shape.angleSize;
                            normalShapeData.type = (int)shape.imageType;
                            normalShapeData.penColor = userData.penColor.ToArgb();
                            normalShapeData.fillColor = userData.fillColor.ToArgb();
                            normalShapeData.penWidth = userData.penWidth;
                            normalShapeData.penStyle = userData.penStyle;
                            list.Add(normalShapeData);
                        }
                        else if (shape.imageType == DrawType.Arc || shape.imageType == DrawType.Angle)
                        {
                            // Arcs and angles are stored as top-left and bottom-right corners
                            // together with their start and sweep angles.
                            list.Add(new ProtractorShapeData
                            {
                                _startX = shape.Rectangle.X,
                                _startY = shape.Rectangle.Y,
                                _endX = shape.Rectangle.X + shape.Rectangle.Width,
                                _endY = shape.Rectangle.Y + shape.Rectangle.Height,
                                _startAngle = shape._startAngle,
                                _sweepAngle = shape._sweepAngle,
                                angleSize = shape.angleSize,
                                type = (int)shape.imageType,
                                penColor = userData.penColor.ToArgb(),
                                fillColor = userData.fillColor.ToArgb(),
                                penWidth = userData.penWidth,
                                penStyle = userData.penStyle
                            });
                        }
                        else if (shape.imageType == DrawType.Image)
                        {
                            // Image shapes carry only geometry, angles and the WebPath from
                            // UserData; no pen or fill data is written for them.
                            list.Add(new ImageShapeData
                            {
                                RectangleX = shape.Rectangle.X,
                                RectangleY = shape.Rectangle.Y,
                                RectangleWidth = shape.Rectangle.Width,
                                RectangleHeight = shape.Rectangle.Height,
                                _startAngle = shape._startAngle,
                                _sweepAngle = shape._sweepAngle,
                                angleSize = shape.angleSize,
                                type = (int)shape.imageType,
                                _webPath = shape.UserData.WebPath
                            });
                        }
                        else
                        {
                            // Every remaining type is stored as its top-left and bottom-right
                            // corners plus its type number and pen settings, with no orientation
                            // handling.
                            NormalShapeData normalShapeData2 = new NormalShapeData();
                            normalShapeData2._startX = shape.Rectangle.X;
                            normalShapeData2._startY = shape.Rectangle.Y;
                            normalShapeData2._endX = shape.Rectangle.X + shape.Rectangle.Width;
                            normalShapeData2._endY = shape.Rectangle.Y + shape.Rectangle.Height;
                            normalShapeData2.angleSize = shape.angleSize;
                            normalShapeData2.type = (int)shape.imageType;
                            normalShapeData2.penColor = userData.penColor.ToArgb();
                            normalShapeData2.fillColor = userData.fillColor.ToArgb();
                            normalShapeData2.penWidth = userData.penWidth;
                            normalShapeData2.penStyle = userData.penStyle;
                            list.Add(normalShapeData2);
                        }
                    }
                }
                // Any earlier snapshot is deleted first, so the file always holds the current
                // render.
                if (File.Exists(eBagShare.Configuration.SaveTmpPath + "\\投屏.jpg"))
                {
                    File.Delete(eBagShare.Configuration.SaveTmpPath + "\\投屏.jpg");
                }
                bmp.Save(eBagShare.Configuration.SaveTmpPath + "\\投屏.jpg", ImageFormat.Jpeg);
                // ControlWidth and ControlHeight record the pixel size of the board that the shape
                // coordinates are measured in.
                SyncScreenExt syncScreenExt = new SyncScreenExt
                {
                    ControlWidth = this.pictureBox1.Width,
                    ControlHeight = this.pictureBox1.Height,
                    shapeDatas = list
                };
                // Each entry of _PtsList, whether a pen stroke or an eraser stroke, is copied
                // one-for-one, with its colours turned into ARGB integers like the shapes.
                List<GeometricPathData> list2 = new List<GeometricPathData>();
                foreach (GeometricDrawData current in this._PtsList)
                {
                    list2.Add(new GeometricPathData
                    {
                        _MousePoints = current._MousePoints,
                        _isEraser = current._isEraser,
                        _pathWidth = current._pathWidth,
                        _pathColor = current._pathColor.ToArgb(),
                        _eraserWidth = current._eraserWidth,
                        _earserColor = current._earserColor.ToArgb()
                    });
                }
                syncScreenExt.pathDatas = list2;
               
                // The same serialised text is written to 投屏.json and returned to the caller.
                string text = JsonConvert.SerializeObject(syncScreenExt);

                if (File.Exists(eBagShare.Configuration.SaveTmpPath + "\\投屏.json"))
                {
                    File.Delete(eBagShare.Configuration.SaveTmpPath + "\\投屏.json");
                }
                File.WriteAllText(eBagShare.Configuration.SaveTmpPath + "\\投屏.json", text);
                json = text;
            }
            catch (Exception ex)
            {
                // The exception is logged, and the error sentence takes the place of the JSON as
                // the return value.
                AppEn.Log("save pic failed:" + ex);
                json = "Save To synchronized Student Screen error";
            }
            finally
            {
                // Disposal happens on both paths; the null-conditional calls cover a failure
                // before either object was created.
                graphics?.Dispose();
                bmp?.Dispose();
            }
            return json;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so the form and its canvas state remain for when it is
            // shown again.
            base.Hide();
        }

        /// <summary>
        /// Returns the toolbar to a neutral state before any tool switch: button highlights and
        /// borders are cleared, panels are hidden, mouse-down targets and selection are dropped,
        /// and catch mode is on. The order matters here. removeToolsControl picks the overlay to
        /// remove by the current _imageType, so it has to run before _imageType is reset to None
        /// further down.
        /// </summary>
        private void buttonChangePrepare()
        {
            btnCatch.BackColor = System.Drawing.Color.Transparent;
            btnPath.BackColor = System.Drawing.Color.Transparent;
            btnEraser.BackColor = System.Drawing.Color.Transparent;
            pictureBox1.Cursor = Cursors.Default;
            removeToolsControl();
            isChecked = true;
            panelHidden();
            shapeOnMouseDown = null;
            markOnMouseDown = null;
            enterCatchMode = true;
            canvas.ClearSelection();
            btnPath.FlatAppearance.BorderSize = 0;
            btnCatch.FlatAppearance.BorderSize = 0;
            btnEraser.FlatAppearance.BorderSize = 0;
            // Clears any half-finished drag so its start and target points do not carry over into
            // the next tool.
            _startPoint = (_targetPoint = Point.Empty);
            btnCatch.BackgroundImage = Properties.Resources.互动题板_选择;
            btnFillColor.Visible = true;
            picboxPenWidth.Visible = true;
            trackBarPenWidth.Visible = true;
            lablePenWidth.Visible = true;
            // Restores the generic shape label and icon; the line and dash handlers change it
            // again after this call.
            setShapeNmaeAndGraphicButtonImage("形状", Properties.Resources.互动题板_形状);
            _imageType = DrawType.None;
            btnPath.BackgroundImage = Properties.Resources.互动题板_画笔;
            // penColorOrFillColor decides which colour button looks active: that one is shaded
            // grey (205,205,205) and the other is white.
            if (penColorOrFillColor)
            {
                btnPenColor.BackColor = Color.FromArgb(205, 205, 205);
                btnFillColor.BackColor = Color.White;
                return;
            }
            btnPenColor.BackColor = Color.White;
            btnFillColor.BackColor = Color.FromArgb(205, 205, 205);
        }

        /// <summary>
        /// Puts the board back to a light grey background with no background image.
        /// </summary>
        private void resetPictureBox1BackgroundColorAndImage()
        {
            this.pictureBox1.BackColor = Color.FromArgb(217, 217, 217);
            this.pictureBox1.BackgroundImage = null;
        }

        /// <summary>
        /// Adds a preset shape to the canvas and selects it. The bounding rectangle of the two
        /// points is re-centred by ShapeTools.getCenterRect, cut to whole pixels, and then scaled
        /// by zoomSize while its top-left stays put. For example, a centred 167x189 rectangle with
        /// zoomSize 0.6 becomes 100x113. Whatever imageType is given, a BoxWithoutOneAngle with pen
        /// width 5 is created, and it keeps the raw _start and _end for orientation-aware saving.
        /// </summary>
        private void addCenterShape(DrawType imageType, Point startPoint, Point endPoint, float zoomSize = 1f)
        {
            var rec = Tools.GetBounding(startPoint, endPoint);
            var rectf = ShapeTools.getCenterRect(rec);
            rec = new Rectangle((int)rectf.X, (int)rectf.Y, (int)rectf.Width, (int)rectf.Height);
            Size size = new Size((int)((float)rec.Width * zoomSize), (int)((float)rec.Height * zoomSize));
            rec.Size = size;
            canvas.Shapes.Add(new BoxWithoutOneAngle
            {
                Rectangle = rec,
                UserData = new Tools
                {
                    penWidth = 5f
                },
                imageType = imageType,
                panelRightMouseClickType = _panelRightMouseClickType,
                _start = startPoint,
                _end = endPoint
            });
            // The shape just added is the last item in the list; it is selected at once so it can
            // be moved or resized. Catch mode is on and _imageType is None, so no drawing is left
            // pending from this click.
            this.shapeOnMouseDown = this.canvas.Shapes[this.canvas.Shapes.Count - 1];
            if (this.shapeOnMouseDown != null)
            {
                this.shapeOnMouseDown.Selected = true;
                this.isChecked = true;
            }
            else
            {
                this.canvas.ClearSelection();
                this.isChecked = false;
            }
            this.enterCatchMode = true;
            _imageType = DrawType.None;
        }

        /// <summary>
        /// Turns on selection mode: a hand cursor and a highlighted select button with its selected
        /// icon.
        /// </summary>
        private void btnCatch_Click(object sender, EventArgs e)
        {
            buttonChangePrepare();
            _imageType = DrawType.None;
            enterCatchMode = true;
            pictureBox1.Cursor = Cursors.Hand;
            btnCatch.BackColor = Color.PaleTurquoise;
            btnCatch.BackgroundImage = Properties.Resources.互动题板_选择_选中;
        }

        private void btnPath_Click(object sender, EventArgs e)
        {
            enterDrawPathMode();
        }

        /// <summary>
        /// Switches to erasing. Erasing reuses the Path draw type, with isEraser set and a
        /// transparent eraser colour.
        /// </summary>
        private void btnEraser_Click(object sender, EventArgs e)
        {
            buttonChangePrepare();            
            // The cursor image is a square twice the trackbar value, with its hotspot at the
            // centre. For example, a value of 15 gives a 30x30 image, a hotspot at (15,15) and an
            // eraserWidth of 30.
            Bitmap bitmap = Properties.Resources.互动题板_橡皮擦.shrinkTo(new Size(trackBarEraserSize.Value * 2, trackBarEraserSize.Value * 2), false);         
            eraserCursor = UserCursor.CreateCursor(bitmap, trackBarEraserSize.Value, trackBarEraserSize.Value);
            eraserWidth = trackBarEraserSize.Value * 2;
            enterCatchMode = false;
            pictureBox1.Cursor = eraserCursor;
            // Dropping the collected points keeps a new eraser stroke from joining earlier points.
            _pts.Clear();
            _imageType = DrawType.Path;
            eraserColor = Color.Transparent;
            isEraser = true;
            btnEraser.BackColor = Color.PaleTurquoise;
        }

        /// <summary>
        /// Opens the shape panel without resetting the current tool. The fill colour button is
        /// hidden when the current right-click type is 1, the value the line and dash tools set.
        /// </summary>
        private void graphicsBtn_Click(object sender, EventArgs e)
        {
            this.panelHidden();
            this._startPoint = (this._targetPoint = Point.Empty);
            this.graphicsPanel.Visible = true;
            if (this._panelRightMouseClickType == 1)
            {
                this.btnFillColor.Visible = false;
            }
            this.initBtnColorSeletedBoder();
        }

        private void rulerBtn_Click(object sender, EventArgs e)
        {
            // Shows the panel that holds the ruler, triangle ruler and compasses tools.
            this.buttonChangePrepare();
            this.panelTool.Visible = true;
        }

        /// <summary>
        /// Each click creates a new overlay control at the top-left of the board, sharing the same
        /// canvas. It stays on pictureBox1 until a later tool switch, where removeToolsControl
        /// removes it because _imageType is still TriangleRuler at that point.
        /// </summary>
        private void triangRulerBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.TriangleRuler;
            this.triRulerUserCtrl = new TriangleRulerUserCtrl();
            this.triRulerUserCtrl.Location = new Point(0, 0);
            this.triRulerUserCtrl.canvas = this.canvas;
            this.pictureBox1.Controls.Add(this.triRulerUserCtrl);
            this.triRulerUserCtrl.Owner = this;
        }

        /// <summary>
        /// Works like the first triangle ruler, but with the second triangle ruler control and its
        /// own draw type.
        /// </summary>
        private void btnTriangleRulerSecond_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.TriangleRulerSecond;
            this.triangleRulerUserCtrlSecond = new TriangleRulerUserCtrlSecond();
            this.triangleRulerUserCtrlSecond.Location = new Point(0, 0);
            this.triangleRulerUserCtrlSecond.canvas = this.canvas;
            this.pictureBox1.Controls.Add(this.triangleRulerUserCtrlSecond);
            this.triangleRulerUserCtrlSecond.Owner = this;
        }

        /// <summary>
        /// Creates the straight ruler overlay; its DrawType is Ruler, the value removeToolsControl
        /// checks for.
        /// </summary>
        private void angelRulerBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Ruler;
            this.rulerUserCtrl = new RulerUserCtrl();
            this.rulerUserCtrl.Location = new Point(0, 0);
            this.rulerUserCtrl.canvas = this.canvas;
            this.pictureBox1.Controls.Add(this.rulerUserCtrl);
            this.rulerUserCtrl.Owner = this;
        }

        /// <summary>
        /// Creates the compasses overlay at the origin on the shared canvas; removeToolsControl
        /// takes it off again when _imageType is Compasses.
        /// </summary>
        private void compassesRulerBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Compasses;
            this.comCtrl = new CompassesUserCtrl();
            this.comCtrl.Location = new Point(0, 0);
            this.comCtrl.canvas = this.canvas;
            this.pictureBox1.Controls.Add(this.comCtrl);
        }

        /// <summary>
        /// Line mode sets right-click type 1 and opens the shape panel. It hides the fill button
        /// again after buttonChangePrepare made it visible and marks the pen colour as the active
        /// choice, since lines have no fill.
        /// </summary>
        private void lineBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Line;
            this._panelRightMouseClickType = 1;
            this.graphicsPanel.Visible = true;
            this.setShapeNmaeAndGraphicButtonImage("线段", Properties.Resources.形状按钮_线段);
            this.btnFillColor.Visible = false;
            this.penColorOrFillColor = true;
            this.btnPenColor.BackColor = Color.FromArgb(205, 205, 205);
        }

        /// <summary>
        /// Same setup as the line tool, but with the dashed line draw type, label and icon.
        /// </summary>
        private void dashBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.DashLine;
            this._panelRightMouseClickType = 1;
            this.graphicsPanel.Visible = true;
            this.setShapeNmaeAndGraphicButtonImage("虚线", Properties.Resources.形状按钮_虚线);
            this.btnFillColor.Visible = false;
            this.penColorOrFillColor = true;
            this.btnPenColor.BackColor = Color.FromArgb(205, 205, 205);
        }

        /// <summary>
        /// Flat shapes use right-click type 0; the two fixed points set the preset's extent before
        /// addCenterShape centres it, so the shape appears straight away without a drag.
        /// </summary>
        private void btnMathToolEquilateralTriangle_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.EquilateralTriangle;
            this._panelRightMouseClickType = 0;
            Point point = new Point(811, 317);
            Point endPoint = new Point(1111, 577);
            this.addCenterShape(this._imageType, point, endPoint, 1f);
        }

        /// <summary>
        /// Same fixed points as the rectangle preset, but with the right-angle triangle type; that
        /// type is saved with the corner ordering in SaveToSyncStudentScreen.
        /// </summary>
        private void rightAngleTriangleBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.RightAngleTriangle;
            this._panelRightMouseClickType = 0;
            Point point = new Point(878, 410);
            Point endPoint = new Point(1166, 545);
            this.addCenterShape(this._imageType, point, endPoint, 1f);
        }

        private void retangleBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Retangle;
            this._panelRightMouseClickType = 0;
            Point point = new Point(878, 410);
            Point endPoint = new Point(1166, 545);
            this.addCenterShape(this._imageType, point, endPoint, 1f);
        }

        /// <summary>
        /// The points span 300 by 300, so the circle preset gets a square bounding box.
        /// </summary>
        private void roundBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Circle;
            this._panelRightMouseClickType = 0;
            Point point = new Point(878, 410);
            Point endPoint = new Point(1178, 710);
            this.addCenterShape(this._imageType, point, endPoint, 1f);
        }

        /// <summary>
        /// Removes the overlay control that belongs to the current _imageType. At most one branch
        /// runs, and any other type leaves pictureBox1's controls as they are. Because it reads
        /// _imageType, it has to be called before that field is changed.
        /// </summary>
        public void removeToolsControl()
        {
            if (this._imageType == DrawType.Compasses)
            {
                this.pictureBox1.Controls.Remove(this.comCtrl);
                return;
            }
            if (this._imageType == DrawType.TriangleRuler)
            {
                this.pictureBox1.Controls.Remove(this.triRulerUserCtrl);
                return;
            }
            if (this._imageType == DrawType.TriangleRulerSecond)
            {
                this.pictureBox1.Controls.Remove(this.triangleRulerUserCtrlSecond);
                return;
            }
            if (this._imageType == DrawType.Ruler)
            {
                this.pictureBox1.Controls.Remove(this.rulerUserCtrl);
                return;
            }
            if (DrawType.Protractor == this._imageType)
            {
                this.pictureBox1.Controls.Remove(this.protractorUserCtrl);
            }
        }

        /// <summary>
        /// The solid shapes (cylinder, cuboid, cube) use right-click type 2 and full-size presets.
        /// </summary>
        private void cylinderBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Cylinder;
            this._panelRightMouseClickType = 2;
            Point point = new Point(941, 325);
            Point endPoint = new Point(1073, 599);
            this.addCenterShape(this._imageType, point, endPoint, 1f);
        }

        private void cuboidBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Cuboid;
            this._panelRightMouseClickType = 2;
            Point point = new Point(1050, 310);
            Point endPoint = new Point(1185, 645);
            this.addCenterShape(this._imageType, point, endPoint, 1f);
        }

        private void cubeBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Cube;
            this._panelRightMouseClickType = 2;
            Point point = new Point(850, 400);
            Point endPoint = new Point(985, 535);
            this.addCenterShape(this._imageType, point, endPoint, 1f);
        }

        /// <summary>
        /// The fruit presets also use type 2, but are added at zoomSize 0.6, so their bounding box
        /// is shrunk to 60 percent after centring.
        /// </summary>
        private void appleBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Apple;
            this._panelRightMouseClickType = 2;
            Point point = new Point(979, 479);
            Point endPoint = new Point(1146, 668);
            this.addCenterShape(this._imageType, point, endPoint, 0.6f);
        }

        private void pearBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Pear;
            this._panelRightMouseClickType = 2;
            Point point = new Point(979, 479);
            Point endPoint = new Point(1122, 664);
            this.addCenterShape(this._imageType, point, endPoint, 0.6f);
        }

        private void bananaBtn_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this._imageType = DrawType.Banana;
            this._panelRightMouseClickType = 2;
            Point point = new Point(979, 479);
            Point endPoint = new Point(1170, 618);
            this.addCenterShape(this._imageType, point, endPoint, 0.6f);
        }

        /// <summary>
        /// Shows the subject tool panel and the sub-panel whose subject text matches
        /// btnChangeSubject. GetSubjectItemJson runs only while ucListView2 has no data source or
        /// an empty list, so items are fetched once and reused on later clicks.
        /// </summary>
        private void btnSubjectTool_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this.panelSubjectTool.Visible = true;
            if (this.btnChangeSubject.Text == "语文学科")
            {
                this.panelChineseTool.Visible = true;
            }
            else if (this.btnChangeSubject.Text == "数学学科")
            {
                this.panelMathTool.Visible = true;
            }
            else if (this.btnChangeSubject.Text == "英语学科")
            {
                this.panelEnglishTool.Visible = true;
            }
            if (this.ucListView2.DataSource == null || ((IList)this.ucListView2.DataSource).Count <= 0)
            {
                this.GetSubjectItemJson();
            }
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this.panelInsert.Visible = true;
        }

        private void btnOption_Click(object sender, EventArgs e)
        {
            this.buttonChangePrepare();
            this.panelOption.Visible = true;
        }

        /// <summary>
        /// Toggles the subject dropdown; BringToFront keeps it above the panels it overlaps while
        /// open.
        /// </summary>
        private void btnChangeSubject_Click(object sender, EventArgs e)
        {
            if (this.panelSubjectOption.Visible)
            {
                this.panelSubjectOption.Visible = false;
                return;
            }
            this.panelSubjectOption.Visible = true;
            this.panelSubjectOption.BringToFront();
        }

        /// <summary>
        /// Hides all three subject panels and the dropdown, then shows only the Chinese panel and
        /// updates the button text and icon, so only one subject panel is ever visible. It takes no
        /// sender or event arguments, so it is not an EventHandler itself.
        /// </summary>
        private void btnSubjectChinese_Click()
        {
            this.panelChineseTool.Visible = false;
            this.panelMathTool.Visible = false;
            this.panelEnglishTool.Visible = false;
            this.panelSubjectOption.Visible = false;
            this.btnChangeSubject.Text = "语文学科";
            this.panelChineseTool.Visible = true;
            this.otherSubjectPanel.Visible = false;
            this.btnSubjectTool.BackgroundImage = Properties.Resources.互动题板_语文;
        }

        /// <summary>
        /// Mirrors the Chinese switch, but leaves the math panel visible and sets the math text and
        /// icon.
        /// </summary>
        private void btnSubjectMath_Click()
        {
            this.panelChineseTool.Visible = false;
            this.panelMathTool.Visible = false;
            this.panelEnglishTool.Visible = false;
            this.panelSubjectOption.Visible = false;
            this.btnChangeSubject.Text = "数学学科";
            this.panelMathTool.Visible = true;
            this.otherSubjectPanel.Visible = false;
            this.btnSubjectTool.BackgroundImage = Properties.Resources.互动题板_数学;
        }

        /// <summary>
        /// Fills ucListView1 with the 25 numbered math images in order, so list positions follow
        /// resource numbers 01 to 25. Each call subscribes the selection handler again, so it
        /// should run only once, or a selection would fire the handler more than once.
        /// </summary>
        private void InitMathTool()
        {
            List<object> list = new List<object>();
            list.Add(Properties.Resources.数学_01);
            list.Add(Properties.Resources.数学_02);
            list.Add(Properties.Resources.数学_03);
            list.Add(Properties.Resources.数学_04);
            list.Add(Properties.Resources.数学_05);
            list.Add(Properties.Resources.数学_06);
            list.Add(Properties.Resources.数学_07);
            list.Add(Properties.Resources.数学_08);
            list.Add(Properties.Resources.数学_09);
            list.Add(Properties.Resources.数学_10);
            list.Add(Properties.Resources.数学_11);
            list.Add(Properties.Resources.数学_12);
            list.Add(Properties.Resources.数学_13);
            list.Add(Properties.Resources.数学_14);
            list.Add(Properties.Resources.数学_15);
            list.Add(Properties.Resources.数学_16);
            list.Add(Properties.Resources.数学_17);
            list.Add(Properties.Resources.数学_18);
            list.Add(Properties.Resources.数学_19);
            list.Add(Properties.Resources.数学_20);
            list.Add(Properties.Resources.数学_21);
            list.Add(Properties.Resources.数学_22);
            list.Add(Properties.Resources.数学_23);
            list.Add(Properties.Resources.数学_24);
            list.Add(Properties.Resources.数学_25);
            this.ucListView1.DataSource = list;
            this.ucListView1.SelectedItemEvent += new EventHandler(this.UcListView1_SelectedItemEvent);
        }
    }
}
