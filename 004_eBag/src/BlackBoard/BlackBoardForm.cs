/*
 * Runs a multi-page blackboard where each page is kept in parallel lists indexed by _pageIndex:
 * _paintings holds saved draw lists, _templates holds template names, and _pathImages holds a
 * bitmap of freehand strokes. OnLoad seeds one entry in each list, and page buttons swap the
 * current page's entries in and out. Mouse handlers on picCanvan collect stroke points, or place,
 * move, resize and remove ruled-line boxes kept in `canvas` and tagged with a page index, then
 * invalidate the canvas. picCanvan_Paint layers shapes, the draw list and the stroke bitmap, and
 * draws a preview of a box being placed. The same layers are rendered to PNG files both when the
 * board is sent over the websocket and when it is saved as a template under
 * Configuration.TemplatesPath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.IO;
using System.Windows.Forms;


using eBag.DrawScreen;
using eBag;
using eBag.GeometricDrawing;
using eBag.GeometricDrawing.Shapes;
using eBag.GeometricDrawing.Marks;
using eBag.GeometricDrawing.UserData;
using System.Drawing.Imaging;
using eBagShare;
using eBag.Sockets;
using eBag.Helper;
using eBag.Dialog;

namespace eBag.BlackBoard
{
    public partial class BlackBoardForm : Form
    {
        /// <summary>
        /// 最多5页
        /// </summary>
        private const int MAX_PAGES = 5;
        /// <summary>
        /// 画线
        /// </summary>
        private Pen _pen = new Pen(new SolidBrush(Color.White), 2);
        /// <summary>
        /// 画字
        /// </summary>
        private Brush _brush = new SolidBrush(Color.White);
        /// <summary>
        /// 是否正在绘制
        /// </summary>
        private bool _isDrawing = false;

        /// <summary>
        /// Set by ClearCanvas and consumed by the next picCanvan_Paint, which then draws nothing
        /// once and drops the pending stroke points before resetting the flag.
        /// </summary>
        private volatile bool _needClear = false;

        /// <summary>
        /// 当前图像类型
        /// </summary>
        private DrawType _imageType = DrawType.Path;
        /// <summary>
        /// Paired with SourceCopy compositing in drawPath, this transparent pen overwrites stroke
        /// pixels with transparent ones, so the background or template shows through where the
        /// eraser passes.
        /// </summary>
        private readonly Color _eraserColor = Color.Transparent;
        /// <summary>
        /// Colour of freehand strokes in drawPath; the preview of ruled-line boxes uses _pen
        /// instead.
        /// </summary>
        private Color _penColor = Color.Red;

        /// <summary>
        /// 保存
        /// </summary>
        private readonly List<DShapeList> _paintings = new List<DShapeList>();
        /// <summary>
        /// 正在画的内容
        /// </summary>
        private readonly DShapeList _drawingList = new DShapeList();
        /// <summary>
        /// 当前保存位置
        /// </summary>
        private int _pageIndex;

        /// <summary>
        /// 是否在黑板内
        /// </summary>
        private bool _isInCanvan = true;

        /// <summary>
        /// Holds the ruled-line shapes of every page; its queries take a page index, so shapes stay
        /// with the page they were drawn on.
        /// </summary>
        private Canvas canvas = new Canvas();

        /// <summary>
        /// On mouse down
        /// </summary>
        private Mark markOnMouseDown;

        /// <summary>
        /// On mouse down
        /// </summary>
        private Shape shapeOnMouseDown;

        /// <summary>
        /// On mouse down
        /// </summary>
        private System.Drawing.Point pointInShapeOnMouseDown;

        /// <summary>
        /// Pen width of eraser strokes; ChangeToEraser sets it to 16 or 32.
        /// </summary>
        private float _eraserSize = 8;

        /// <summary>
        /// Pen width of freehand strokes; ChangePenWidth sets it to 5, 8 or 12, and 5 matches the
        /// smallest button.
        /// </summary>
        private float _penWidth = 5;

        /// <summary>
        /// current
        /// </summary>
        private List<System.Drawing.Point> _mousePath = new List<System.Drawing.Point>();

        /// <summary>
        /// Mouse-down point for a new box; getDefaultRectType derives the box rectangle from it,
        /// not from the drag end.
        /// </summary>
        private System.Drawing.Point _startPoint = System.Drawing.Point.Empty;
        /// <summary>
        /// Last mouse position during a box drag, stored as the new shape's _end on mouse up.
        /// </summary>
        private System.Drawing.Point _targetPoint = System.Drawing.Point.Empty;
        /// <summary>
        /// Reset to null on clear and on page changes.
        /// </summary>
        private GraphicsPath _point;
        /// <summary>
        /// Takes the initial sizes of pnlBlackboard's controls in the constructor and rescales them
        /// in controlAutoSize.
        /// </summary>
        AutoSizeFormClass asc = new AutoSizeFormClass();
        /// <summary>
        /// 1 on a screen exactly 1920 pixels wide, otherwise 2; sizes, margins and fonts are
        /// divided by it.
        /// </summary>
        private double scale = 1;

        /// <summary>
        /// True while a mouse press has grabbed an existing shape or one of its marks; it
        /// suppresses the box preview and stops MouseUp from adding a new box.
        /// </summary>
        private bool isChecked = false;

        /// <summary>
        /// Only when true may btnCut send the board.
        /// </summary>
        private bool _isLessonStart = false;

        /// <summary>
        /// Cleared whenever a tool is picked; while true, no box preview is painted.
        /// </summary>
        private bool enterCatch = false;

        /// <summary>
        /// True while a mark is being dragged; DrawCanvas then prints the width and height of
        /// shapeOnMouseDown's rectangle.
        /// </summary>
        private bool drawSize;

        /// <summary>
        /// Template name per page, in the same order as _paintings; an empty string means the page
        /// has no template.
        /// </summary>
        private List<String> _templates = new List<String>();

        /// <summary>
        /// A new window is created each time templates are browsed or saved.
        /// </summary>
        private MyTemplatesWindow myTemplatesWindow;

        /// <summary>
        /// Tells whether picCanvan.BackgroundImage holds the current page's template; exports draw
        /// onto that image instead of a filled blank bitmap.
        /// </summary>
        private bool isApplyedTemplate = false;

        /// <summary>
        /// One stroke bitmap per page, each the size of picCanvan.
        /// </summary>
        private List<Image> _pathImages = new List<Image>();

        /// <summary>
        /// The current page's stroke bitmap, which drawPath draws into; page switches store it back
        /// into _pathImages before taking the next page's bitmap.
        /// </summary>
        private Image _currentBmp;

        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the form and its children bottom to top with double
        /// buffering, which reduces flicker while the canvas redraws on every mouse move.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// 初始化类
        /// </summary>
        public BlackBoardForm()
        {

            // InitializeComponent sets AutoScaleMode again to Dpi, so Dpi is the value left in
            // effect.
            this.AutoScaleMode = AutoScaleMode.Font;
            InitializeComponent();

            // User painting with double buffering, so each paint is composed off screen before it
            // is shown.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.OptimizedDoubleBuffer, true);

            SetStyle(ControlStyles.DoubleBuffer |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

        }
        /// <summary>
        /// 初始化类
        /// </summary>
        public BlackBoardForm(bool isLessonStart)
            : this()
        {
            // Only this constructor records the lesson state that btnCut checks.
            _isLessonStart = isLessonStart;
            // Runs in the constructor, before OnLoad calls controlAutoSize, so asc records the
            // designer sizes before any scaling.
            asc.controllInitializeSize(pnlBlackboard);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Scaling happens before AddNewPathImages, which sizes the first stroke bitmap from
            // picCanvan.
            controlAutoSize();

            base.OnLoad(e);
            RegistEvent();
            // Seeds the three per-page lists with one entry each, so index 0 is valid before any
            // paint or click.
            AddNewSaveList();
            AddNewTemplatesList();
            AddNewPathImages();

            // canvas is told the drawing area's size.
            canvas.pictureBox1Width = picCanvan.Width;
            canvas.pictureBox1Height = picCanvan.Height;
        }

        public void controlAutoSize()
        {

            // The form's own Silver background becomes see-through, so only the blackboard panel
            // and its image show.
            TransparencyKey = this.BackColor;
            // Any screen width other than exactly 1920 halves the layout; for example, the 1632 x
            // 892 panel becomes 816 x 446 and, on a 1366 x 768 screen, is placed at ((1366-816)/2,
            // (768-446-40)/2) = (275, 141).
            if (Screen.PrimaryScreen.Bounds.Width == 1920)
            {
                scale = 1;
            }
            else
            {
                scale = 2;
                pnlBlackboard.Width = (int)(pnlBlackboard.Width / scale);
                pnlBlackboard.Height = (int)(pnlBlackboard.Height / scale);
                pnlBlackboard.Location = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width - pnlBlackboard.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - pnlBlackboard.Height - 40) / 2);
                this.asc.controlAutoSize(this.pnlBlackboard);
                // new Font(name, size) uses points while the designer fonts are in pixels, so the
                // label's 35 becomes 17.5 points.
                lblPage.Font = new System.Drawing.Font("Microsoft YaHei", (float)(lblPage.Font.Size / scale));
                btnMyTemplates.Font = new System.Drawing.Font("Microsoft YaHei", (float)(btnMyTemplates.Font.Size / scale));
                // The flow panel positions its children itself, so only their sizes and margins
                // are scaled here.
                foreach (Control t in flowLayoutPanel1.Controls)
                {
                    t.Size = new Size((int)(t.Width / scale), (int)(t.Height / scale));
                    t.Margin = new Padding((int)(t.Margin.Left / scale), (int)(t.Margin.Top / scale), (int)(t.Margin.Right / scale), (int)(t.Margin.Bottom / scale));
                }
                // Replaces the label's top margin with the value that centres it vertically in the
                // flow panel's height.
                lblPage.Margin = new Padding(lblPage.Margin.Left, (flowLayoutPanel1.Height - lblPage.Height) / 2, (int)(lblPage.Margin.Right / scale), (int)(lblPage.Margin.Bottom / scale));
                // The popup panels are not flow panels, so their buttons get scaled locations as
                // well as sizes.
                autoSizeChildControls(pnlEraser.Controls);
                autoSizeChildControls(pnlPenColor.Controls);
                autoSizeChildControls(pnlPenWidth.Controls);
                autoSizeChildControls(toolsPanel.Controls);
                // This button is multiplied by scale instead of divided, so 76 x 23 becomes 152 x
                // 46, then it is moved 30 px left and 10 px up.
                btnSaveAsTemplate.Size = new Size((int)(btnSaveAsTemplate.Width * scale), (int)(btnSaveAsTemplate.Height * scale));
                btnSaveAsTemplate.Location = new System.Drawing.Point(btnSaveAsTemplate.Location.X - 30, btnSaveAsTemplate.Location.Y - 10);
            }
        }

        /// <summary>
        /// Divides each child's size and location by scale; with scale 2 the pen width buttons at y
        /// = 50 and 100 move to 25 and 50 and shrink from 130 x 50 to 65 x 25.
        /// </summary>
        private void autoSizeChildControls(Control.ControlCollection controls)
        {
            foreach (Control t in controls)
            {
                t.Size = new Size((int)(t.Width / scale), (int)(t.Height / scale));
                t.Location = new System.Drawing.Point((int)(t.Location.X / scale), (int)(t.Location.Y / scale));
            }
        }

        /// <summary>
        /// 添加新内容
        /// </summary>
        private void AddNewSaveList()
        {
            // One empty saved draw list per page; the list's count is the page count used by the
            // page buttons and the five-page limit.
            _paintings.Add(new DShapeList());
        }

        private void AddNewTemplatesList()
        {
            // The empty string marks a page without a template; page switching and deleteTemplate
            // test for it.
            _templates.Add("");
        }

        private void AddNewPathImages()
        {
            // A new Bitmap of this size is 32-bit ARGB and starts fully transparent, so unpainted
            // areas show the canvas background.
            _currentBmp = new Bitmap(picCanvan.Width, picCanvan.Height);
            _pathImages.Add(_currentBmp);
        }

        /// <summary>
        /// 设置事件
        /// </summary>
        private void RegistEvent()
        {
            // 切换页面
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // Attached once from OnLoad; calling this again would attach each handler a second
            // time.
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            this.btnNewPage.Click += new System.EventHandler(this.btnNewPage_Click);
            // Swap the new-page button's image while it is pressed.
            this.btnNewPage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNewPage_MouseDown);
            this.btnNewPage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNewPage_MouseUp);

            this.btnPenWidth.Click += new System.EventHandler(this.btnPenWidth_Click);
            this.btnPenWidth1.Click += new System.EventHandler(this.btnPenWidth1_Click);
            this.btnPenWidth2.Click += new System.EventHandler(this.btnPenWidth2_Click);
            this.btnPenWidth3.Click += new System.EventHandler(this.btnPenWidth3_Click);

            this.btnPenColor.Click += new System.EventHandler(this.btnPenColor_Click);
            this.btnPenColorRed.Click += new System.EventHandler(this.btnPenColorRed_Click);
            this.btnPenColorBlack.Click += new System.EventHandler(this.btnPenColorBlack_Click);
            this.btnPenColorBlue.Click += new System.EventHandler(this.btnPenColorBlue_Click);
            this.btnPenColorGreen.Click += new System.EventHandler(this.btnPenColorGreen_Click);
            this.btnPenColorYellow.Click += new EventHandler(this.btnPenColorYellow_Click);

            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.btnEraser.Click += new System.EventHandler(this.btnEraser_Click);
            this.btnEraserSmall.Click += new System.EventHandler(this.btnEraserSmall_Click);
            this.btnEraserBig.Click += new System.EventHandler(this.btnEraserBig_Click);

            this.btnCut.Click += new System.EventHandler(this.btnCut_Click);

            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);

            // 绘图
            this.picCanvan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCanvan_MouseDown);
            // Drawing input comes only from the canvas control, so its coordinates match the
            // stroke bitmaps drawn at (0, 0).
            this.picCanvan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picCanvan_MouseUp);
            this.picCanvan.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCanvan_MouseMove);
            this.picCanvan.Paint += new System.Windows.Forms.PaintEventHandler(this.picCanvan_Paint);
            this.picCanvan.MouseLeave += new EventHandler(this.picCanvan_MouseLeave);
        }

        void picCanvan_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the canvas drops any shape selection; Refresh repaints at once instead of
            // waiting for the next paint cycle.
            canvas.ClearSelection();
            this.Cursor = Cursors.Default;
            this.picCanvan.Refresh();
        }

        /// <summary>
        /// 清除画布
        /// </summary>
        private void ClearCanvas()
        {
            // The flag matters because _mousePath still holds the last stroke: without the blank
            // paint, drawPath would redraw that stroke into the new bitmap.
            _needClear = true;
            _drawingList.Clear();

            // The old bitmap is disposed, then the list slot and _currentBmp are both pointed at
            // one fresh bitmap. Shapes in canvas and _paintings are left to the callers.
            _pathImages[_pageIndex].Dispose();
            _pathImages[_pageIndex] = new Bitmap(picCanvan.Width, picCanvan.Height);
            _currentBmp = _pathImages[_pageIndex];
            picCanvan.Invalidate();
            btnSaveAsTemplate.Visible = false;
        }

        /// <summary>
        /// 更新黑板信息
        /// </summary>
        private void UpdateInfo(string event1)
        {
            // Delegate BeginInvoke runs DoUpdate on a thread-pool thread, so the caller does not
            // wait for it.
            new System.Action(() => { DoUpdate(event1); }).BeginInvoke(null, null);
        }

        /// <summary>
        /// 更新黑板信息
        /// </summary>
        private void DoUpdate(string event1)
        {
            // Called off the UI thread, it re-enters itself on the UI thread through Invoke, which
            // blocks the worker until that call returns.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { DoUpdate(event1); }));
            }
        }

        /// <summary>
        /// Draw
        /// </summary>
        /// <param name="g"></param>
        public void DrawCanvas(Graphics g)
        {
            // Paint and both PNG exports call this, so they share the same shape layer for the
            // current page.
            canvas.Draw(g, _pageIndex);
            if (drawSize)
            {
                // The size label is centred about 52 px left of the rectangle's horizontal centre
                // and 10 px below its bottom; a 120 x 80 box prints "120 X 80".
                g.DrawString(shapeOnMouseDown.Rectangle.Width.ToString() + " X " + shapeOnMouseDown.Rectangle.Height.ToString(), new Font("Microsoft YaHei UI", 15), _brush, new Point(shapeOnMouseDown.Rectangle.X + shapeOnMouseDown.Rectangle.Width / 2 - 52, shapeOnMouseDown.Rectangle.Bottom + 10));
            }
        }

        /// <summary>
        /// 黑板绘制
        /// </summary>
        private void picCanvan_Paint(object sender, PaintEventArgs e)
        {
            Graphics cavan = e.Graphics;
            cavan.SmoothingMode = SmoothingMode.AntiAlias;
            cavan.CompositingQuality = CompositingQuality.HighQuality;

            // After ClearCanvas, this paint draws nothing, leaving only the control's background
            // or template, and empties _mousePath so the old stroke cannot reappear in the fresh
            // bitmap; the next paint draws normally.
            if (_needClear)
            {
                _needClear = false;
                _mousePath.Clear();
                _point = null;
                cavan.Flush();
                return;
            }

            // Layer order is shapes, then saved draw list, then stroke bitmap, then the box
            // preview, so strokes cover boxes.
            DrawCanvas(cavan);

            _drawingList.DrawList(cavan);

            // Besides drawing, this commits pending stroke points into the page bitmap, so
            // painting changes stored state.
            drawPath(cavan);

            // The preview appears only while placing a new box, not while moving or resizing one.
            if (_isDrawing && !isChecked && !enterCatch)
            {
                switch (_imageType)
                {
                    case DrawType.CrossLine:
                        // Cross grid: an outlined box with dashed horizontal and vertical
                        // midlines. Dash lengths scale with pen width, so {3, 1} at width 2 gives
                        // 6 px dashes with 2 px gaps.
                        Rectangle defaultRect = canvas.getDefaultRectType(_startPoint, _imageType);
                        if (defaultRect.Width != 0 && defaultRect.Height != 0)
                        {
                            cavan.DrawRectangle(_pen, defaultRect);
                            Pen dashPen = new Pen(Color.White, 2);
                            dashPen.DashStyle = DashStyle.Custom;
                            dashPen.DashPattern = new float[] { 3, 1 };
                            cavan.DrawLine(dashPen, new Point(defaultRect.X, defaultRect.Y + defaultRect.Height / 2), new Point(defaultRect.Right, defaultRect.Top + defaultRect.Height / 2));
                            cavan.DrawLine(dashPen, new Point(defaultRect.X + defaultRect.Width / 2, defaultRect.Y), new Point(defaultRect.X + defaultRect.Width / 2, defaultRect.Bottom));
                        }
                        break;

                    // Pinyin lines sit at the top, one third, two thirds (4 px thick) and bottom;
                    // a 90 px tall box gets lines at +0, +30, +60 and +90.
                    case DrawType.Pingyin:
                        Rectangle pingyinRect = canvas.getDefaultRectType(_startPoint, _imageType);
                        if (pingyinRect.Width != 0 && pingyinRect.Height != 0)
                        {
                            cavan.DrawLine(_pen, new Point(pingyinRect.X, pingyinRect.Y), new Point(pingyinRect.Right, pingyinRect.Top));
                            cavan.DrawLine(_pen, new Point(pingyinRect.X, pingyinRect.Y + pingyinRect.Height / 3), new Point(pingyinRect.Right, pingyinRect.Top + pingyinRect.Height / 3));
                            Pen boldPen = new Pen(Color.White, 4);
                            cavan.DrawLine(boldPen, new Point(pingyinRect.X, pingyinRect.Y + pingyinRect.Height * 2 / 3), new Point(pingyinRect.Right, pingyinRect.Top + pingyinRect.Height * 2 / 3));
                            cavan.DrawLine(_pen, new Point(pingyinRect.X, pingyinRect.Bottom), new Point(pingyinRect.Right, pingyinRect.Bottom));
                        }
                        break;

                    // English lines: solid top and bottom, with two 1 px dashed lines at one and
                    // two thirds; {4, 2} at width 1 gives 4 px dashes with 2 px gaps.
                    case DrawType.EnglishLine:
                        Rectangle englishRect = canvas.getDefaultRectType(_startPoint, _imageType);
                        if (englishRect.Width != 0 && englishRect.Height != 0)
                        {
                            cavan.DrawLine(_pen, new Point(englishRect.X, englishRect.Y), new Point(englishRect.Right, englishRect.Top));
                            Pen englishDashPen = new Pen(Color.White, 1);
                            englishDashPen.DashStyle = DashStyle.Custom;
                            englishDashPen.DashPattern = new float[] { 4, 2 };
                            cavan.DrawLine(englishDashPen, new Point(englishRect.X, englishRect.Y + englishRect.Height / 3), new Point(englishRect.Right, englishRect.Top + englishRect.Height / 3));
                            cavan.DrawLine(englishDashPen, new Point(englishRect.X, englishRect.Y + englishRect.Height * 2 / 3), new Point(englishRect.Right, englishRect.Top + englishRect.Height * 2 / 3));
                            cavan.DrawLine(_pen, new Point(englishRect.X, englishRect.Bottom), new Point(englishRect.Right, englishRect.Bottom));
                        }
                        break;
                }
            }
            // Needs shapes on the current page and TopMost; setBlackBoardFormBtnInvisible clears
            // TopMost, so the button stays hidden until setBlackBoardFormBtnVisible restores it.
            if (canvas.getPageShapesCount(_pageIndex) > 0 && this.TopMost == true)
            {
                btnSaveAsTemplate.Visible = true;
            }
            else
            {
                btnSaveAsTemplate.Visible = false;
            }
        }

        /// <summary>
        /// 获取鼠标拖拽过的区域
        /// </summary>
        private void drawPath(Graphics cavan)
        {
            // The stroke bitmap does not exist until OnLoad creates it.
            if (_currentBmp == null)
            {
                return;
            }

            // DrawCurve needs at least two points; MouseUp adds a second point to single clicks
            // for this reason.
            if (_mousePath != null && _mousePath.Count > 1)
            {
                // The whole point list is drawn again on each paint, so a stroke grows in the
                // bitmap as points are added and keeps being redrawn until the list is cleared.
                using (Graphics g = Graphics.FromImage(_currentBmp))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    using (var gp = new GraphicsPath())
                    {

                        if (_imageType == DrawType.Path)
                        {
                            using (var gp1 = new Pen(_penColor, _penWidth))
                            {
                                gp1.LineJoin = LineJoin.Round;
                                // SourceOver blends the pen colour over what is already in the
                                // bitmap.
                                g.CompositingMode = CompositingMode.SourceOver;
                                gp1.StartCap = LineCap.Round;
                                gp1.EndCap = LineCap.Round;
                                g.DrawCurve(gp1, _mousePath.ToArray());
                            }
                        }
                        else if (_imageType == DrawType.Eraser)
                        {
                            using (var gp1 = new Pen(_eraserColor, _eraserSize))
                            {
                                gp1.LineJoin = LineJoin.Round;
                                // SourceCopy writes the transparent pen's pixels as they are,
                                // clearing stroke pixels; under SourceOver a transparent pen would
                                // leave the bitmap unchanged.
                                g.CompositingMode = CompositingMode.SourceCopy;
                                gp1.StartCap = LineCap.Round;
                                gp1.EndCap = LineCap.Round;
                                g.DrawCurve(gp1, _mousePath.ToArray());
                            }
                        }
                    }
                }
            }
            if (_currentBmp != null)
            {
                // Drawn at (0, 0) unscaled, because each stroke bitmap is created at picCanvan's
                // size.
                cavan.DrawImage(_currentBmp, 0, 0);
            }
        }

        /// <summary>
        /// 鼠标进入黑板
        /// </summary>
        private void picCanvan_MouseEnter(object sender, EventArgs e)
        {
            // MouseMove records points only while this flag is true.
            _isInCanvan = true;
        }

        /// <summary>
        /// 移动
        /// </summary>
        private void picCanvan_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDrawing && _isInCanvan)
            {
                // Points outside the display rectangle are dropped without ending the stroke, so
                // the curve joins the last point inside to the next one back inside.
                if (!picCanvan.DisplayRectangle.Contains(e.Location))
                {
                    return;
                }
                switch (_imageType)
                {
                    case DrawType.Eraser:
                    case DrawType.Path:
                        if (_mousePath != null)
                        {
                            // Only records the point; the Invalidate after the switch makes paint
                            // draw it into the bitmap.
                            _mousePath.Add(e.Location);
                        }
                        break;
                    case DrawType.CrossLine:
                    case DrawType.EnglishLine:
                    case DrawType.Pingyin:
                        // Always tracked during a drag, so a new box can store its end point on
                        // mouse up.
                        _targetPoint = e.Location;
                        if (isChecked == true)
                        {
                            if (null != markOnMouseDown)
                            {

                                // Dragging a mark resizes; Refresh paints at once with the size
                                // label, and the early return skips the Invalidate below.
                                markOnMouseDown.MoveTo(e.Location);
                                drawSize = true;
                                this.picCanvan.Refresh();
                                picCanvan.Cursor = Cursors.SizeNWSE;
                                return;
                            }
                            else if (null != shapeOnMouseDown)
                            {
                                // Keeps the grab point under the cursor: a shape at (100, 100)
                                // grabbed at (130, 120) has offset (30, 20), so a move to (200,
                                // 200) places it at (170, 180).
                                shapeOnMouseDown.MoveTo(new Point(e.X - pointInShapeOnMouseDown.X, e.Y - pointInShapeOnMouseDown.Y));
                                this.picCanvan.Refresh();
                                picCanvan.Cursor = Cursors.SizeAll;
                                return;
                            }
                            else
                            {
                                // A press that grabbed nothing only updates the cursor from the
                                // mark under the pointer.
                                Mark markCheck = canvas.GetMark(e.X, e.Y, _pageIndex);
                                if (null != markCheck)
                                {
                                    picCanvan.Cursor = markCheck.Cursor;
                                }
                                else
                                {
                                    picCanvan.Cursor = Cursors.Default;
                                }
                            }
                        }
                        break;
                }
                picCanvan.Invalidate();
            }
            else
            {
                // Without a drag, line tools show a resize cursor over a mark, a move cursor over
                // a shape, and the default cursor elsewhere.
                switch (_imageType)
                {
                    case DrawType.CrossLine:
                    case DrawType.EnglishLine:
                    case DrawType.Pingyin:
                        if (canvas.GetMark(e.X, e.Y, _pageIndex) != null)
                        {
                            picCanvan.Cursor = Cursors.SizeNWSE;
                        }
                        else if (canvas.GetShape(e.X, e.Y, _pageIndex) != null)
                        {
                            picCanvan.Cursor = Cursors.SizeAll;
                        }
                        else
                        {
                            picCanvan.Cursor = Cursors.Default;
                        }
                        break;
                }
            }
        }

        private void picCanvan_MouseUp(object sender, MouseEventArgs e)
        {
            switch (_imageType)
            {
                case DrawType.Eraser:
                case DrawType.Path:
                    if (_mousePath != null)
                    {
                        // A single click gives one point, so a second point 1 px down and right is
                        // added; a click at (50, 50) yields (50, 50), (51, 51) and leaves a dot.
                        if (_mousePath.Count == 1)
                        {
                            _mousePath.Add(new System.Drawing.Point(e.Location.X + 1, e.Location.Y + 1));
                        }
                        else
                        {
                            // The points are kept until the next MouseDown, so later paints keep
                            // drawing this stroke into the bitmap; tool changes clear them before
                            // that would redraw it with new settings.
                            _mousePath.Add(e.Location);
                        }
                    }
                    break;
                case DrawType.CrossLine:
                case DrawType.EnglishLine: 
                case DrawType.Pingyin:
                    // Adds a box only when the press did not grab an existing shape; its rectangle
                    // comes from the start point alone, and indexPage ties it to the current page.
                    if (!isChecked)
                    {
                        canvas.Shapes.Add(new BoxWithoutOneAngle
                        {
                            Rectangle = canvas.getDefaultRectType(_startPoint, _imageType),
                            UserData = new Tools(),
                            imageType = this._imageType,
                            _start = this._startPoint,
                            _end = new Point(this._targetPoint.X, this._targetPoint.Y),
                            indexPage = _pageIndex
                        });
                    }
                    picCanvan.Cursor = Cursors.Default;
                    break;
            }

            // Ends any drag for every tool, including the size label.
            drawSize = false;
            _isDrawing = false;
            picCanvan.Invalidate();
        }


        /// <summary>
        /// 获取最小矩形
        /// </summary>
        private Rectangle GetBounding(System.Drawing.Point sPoint, System.Drawing.Point ePoint)
        {
            // Turns two corner points into a rectangle with non-negative size; s(100, 50) and
            // e(40, 80) give offsets (-60, 30) and the third branch returns (40, 50, 60, 30).
            double xOffset = ePoint.X - sPoint.X;
            double yOffset = ePoint.Y - sPoint.Y;
            if (xOffset >= 0 && yOffset >= 0)
            {
                return new Rectangle(sPoint.X, sPoint.Y, (int)(xOffset), (int)(yOffset));
            }
            else if (xOffset > 0 && yOffset < 0)
            {
                return new Rectangle(sPoint.X, ePoint.Y, (int)(xOffset), (int)Math.Abs(yOffset));
            }
            else if (xOffset < 0 && yOffset > 0)
            {
                return new Rectangle(ePoint.X, sPoint.Y, (int)Math.Abs(xOffset), (int)(yOffset));
            }
            else if (xOffset < 0 && yOffset < 0)
            {
                return new Rectangle(ePoint.X, ePoint.Y, (int)Math.Abs(xOffset), (int)Math.Abs(yOffset));
            }
            return new Rectangle(sPoint.X, sPoint.Y, (int)(xOffset), (int)(yOffset));
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void picCanvan_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press on the canvas closes the popup panels.
            setAllPanelDisable();
            _isDrawing = true;
            switch (_imageType)
            {
                case DrawType.Eraser:
                case DrawType.Path:
                    // A new stroke starts from the pressed point; the previous stroke's points are
                    // dropped, since they are already in the bitmap.
                    isChecked = false;
                    enterCatch = false;
                    _mousePath.Clear();
                    _mousePath.Add(e.Location);
                    picCanvan.Invalidate();
                    break;
                case DrawType.CrossLine:
                case DrawType.EnglishLine:
                case DrawType.Pingyin:
                    _startPoint = e.Location;
                    // Start and target match, so a press without movement still has a defined end
                    // point.
                    _targetPoint = _startPoint;
                    if (e.Button == MouseButtons.Left)
                    {
                        // The remove hit test runs before the mark and body tests; a hit deletes
                        // the shape and ends handling of this press.
                        Shape shapeCheck = canvas.CheckRemoveShape(e.X, e.Y, _pageIndex);
                        if (shapeCheck != null)
                        {
                            canvas.Shapes.Remove(shapeCheck);
                            picCanvan.Refresh();
                            return;
                        }
                        else
                        {
                            // Marks are tested before the shape body, so a press on a mark resizes
                            // instead of moving.
                            markOnMouseDown = canvas.GetMark(e.X, e.Y, _pageIndex);

                            if (null != markOnMouseDown)
                            {
                                this.picCanvan.Refresh();
                                isChecked = true;
                                return;
                            }
                            else
                            {
                                shapeOnMouseDown = canvas.GetShape(e.X, e.Y, _pageIndex);
                                if (null != shapeOnMouseDown)
                                {
                                    isChecked = true;

                                    // Offset of the press inside the shape's rectangle, which
                                    // MouseMove subtracts so the shape does not jump.
                                    pointInShapeOnMouseDown = new System.Drawing.Point(e.Location.X - shapeOnMouseDown.Rectangle.Location.X, e.Location.Y - shapeOnMouseDown.Rectangle.Location.Y);
                                    shapeOnMouseDown.Selected = true;
                                }
                                else
                                {
                                    // A press on empty canvas deselects everything and leaves
                                    // isChecked false, so the preview shows and MouseUp adds a new
                                    // box.
                                    shapeOnMouseDown = null;
                                    isChecked = false;
                                    canvas.ClearSelection();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any button other than left only clears the selection.
                        shapeOnMouseDown = null;
                        isChecked = false;
                        canvas.ClearSelection();
                    }
                    picCanvan.Invalidate();
                    break;
            }
        }

        private void btnCut_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void btnCut_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void btnCut_Click(object sender, EventArgs e)
        {
            // The PNG is written before sending, because the message sent refers to that file's
            // path.
            if (_isLessonStart)
            {
                CacheBitmap();
                SendBlacboardPicAndClose();
            }
            else
            {

                DialogHelper.Show("当前未上课，不能发送黑板");
            }
        }

        /// <summary>
        /// Raised just before the websocket messages are sent.
        /// </summary>
        public event EventHandler OnSendBalcboard;


        private void SendBlacboardPicAndClose()
        {
            if (null != OnSendBalcboard)
            {
                OnSendBalcboard(this, null);
            }

            // Sends the path of the file CacheBitmap wrote, then sets the question type to 1 and
            // sends the browser type, then closes the form.
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSendQuestionJson(Configuration.SaveTmpPath + "\\黑板.png", "", "1", ""));
            AppEn.CurrentQuestionType = 1;
            WebSocketInstance.GetInstance().Send(JsonHelper.GetBrowserType());
            Close();
        }


        private void CacheBitmap()
        {
            try
            {
                // The directory is created if needed and any old file removed, so Save writes a
                // new file.
                if (!Directory.Exists(Configuration.SaveTmpPath))
                {
                    Directory.CreateDirectory(Configuration.SaveTmpPath);
                }
                if (File.Exists(Configuration.SaveTmpPath + "\\黑板.png"))
                {
                    File.Delete(Configuration.SaveTmpPath + "\\黑板.png");
                }

                Rectangle r = new Rectangle(new Point(0, 0), this.picCanvan.Size);

                Image bm = null;
           
                // Without a template a new bitmap is filled with the canvas colour, so the PNG has
                // no transparent areas; with a template the layers are drawn on the canvas's
                // background image object itself.
                if (!isApplyedTemplate)
                {
                    bm = new Bitmap(r.Width, r.Height);
                }
                else
                {
                    bm = this.picCanvan.BackgroundImage;
                }
                Graphics g = Graphics.FromImage(bm);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.CompositingQuality = CompositingQuality.HighQuality;

                if (!isApplyedTemplate)
                {
                    g.FillRectangle(new SolidBrush(this.picCanvan.BackColor), r);
                }
                // Export order is draw list, shapes, then stroke bitmap; drawPath also commits any
                // pending points first.
                _drawingList.DrawList(g);
                DrawCanvas(g);
                
                drawPath(g);

                bm.Save(Configuration.SaveTmpPath + "\\黑板.png",ImageFormat.Png);
            }
            catch (Exception ex)
            {
                // Failures are only logged, and btnCut_Click still sends and closes.
                AppEn.Log("save blackboard pic failed " + ex);
            }
        }

        #region 更换颜色
        /// <summary>
        /// 画笔黄色
        /// </summary>
        private void btnPenColorYellow_Click(object sender, EventArgs e)
        {
            // Each colour button passes a fixed colour; green uses Lime and blue uses DeepSkyBlue.
            ChangePenColor(Color.Yellow);
        }
        /// <summary>
        /// 画笔绿色
        /// </summary>
        private void btnPenColorGreen_Click(object sender, EventArgs e)
        {
            ChangePenColor(Color.Lime);
        }
        /// <summary>
        /// 画笔蓝色
        /// </summary>
        private void btnPenColorBlue_Click(object sender, EventArgs e)
        {
            ChangePenColor(Color.DeepSkyBlue);
        }
        /// <summary>
        /// 黑色
        /// </summary>
        private void btnPenColorBlack_Click(object sender, EventArgs e)
        {
            ChangePenColor(Color.Black);
        }
        /// <summary>
        /// 红色
        /// </summary>
        private void btnPenColorRed_Click(object sender, EventArgs e)
        {
            ChangePenColor(Color.Red);
        }
        /// <summary>
        /// 画笔
        /// </summary>
        private void btnPenColor_Click(object sender, EventArgs e)
        {
            // Only one popup panel is shown at a time; each tool button hides the others.
            pnlEraser.Visible = false;
            pnlPenColor.Visible = true;
            pnlPenWidth.Visible = false;
            toolsPanel.Visible = false;
        }
        /// <summary>
        /// 更换颜色
        /// </summary>
        private void ChangePenColor(Color penColor)
        {
            // Clearing the points matters: paint redraws _mousePath, so the last stroke would
            // otherwise be redrawn in the new colour. Picking a colour also returns to the pen
            // from eraser or line tools.
            _mousePath.Clear();
            _imageType = DrawType.Path;
            picCanvan.Cursor = Cursors.Default;
            this._penColor = penColor;
            pnlPenColor.Visible = false;
        }
        /// <summary>
        /// 更换画笔大小
        /// </summary>
        /// <param name="width"></param>
        private void ChangePenWidth(float width)
        {
            // As with colour, clearing the points keeps the last stroke from being redrawn at the
            // new width, and the pen tool is selected.
            _mousePath.Clear();
            _imageType = DrawType.Path;
            picCanvan.Cursor = Cursors.Default;
            this._penWidth = width;
            pnlPenWidth.Visible = false;
        }
        /// <summary>
        /// Width buttons map to 12, 8 and 5 px for buttons 3, 2 and 1.
        /// </summary>
        private void btnPenWidth3_Click(object sender, EventArgs e)
        {
            ChangePenWidth(12);
        }
        private void btnPenWidth2_Click(object sender, EventArgs e)
        {
            ChangePenWidth(8);
        }
        private void btnPenWidth1_Click(object sender, EventArgs e)
        {
            ChangePenWidth(5);
        }
        private void btnPenWidth_Click(object sender, EventArgs e)
        {
            toolsPanel.Visible = false;
            pnlEraser.Visible = false;
            pnlPenColor.Visible = false;
            pnlPenWidth.Visible = true;
        }
        
        private void btnNewPage_Click(object sender, EventArgs e)
        {
            // At most MAX_PAGES pages; further clicks do nothing.
            if (_paintings.Count >= MAX_PAGES)
            {
                return;
            }

            int lastIndex = _pageIndex;
            // ClearCanvas disposes the current page's bitmap, so a clone is taken first and put
            // back into that page's slot below.
            Image image = (Image)_currentBmp.Clone();
            ClearCanvas();
            AddNewSaveList();
            // New pages are always appended, so the view jumps to the last page; from page 2 of 3
            // it shows "4/4" after the click.
            _pageIndex = _paintings.Count - 1;
            picCanvan.Invalidate();
            lblPage.Text = String.Format("{0}/{1}", _paintings.Count, _paintings.Count);
            this._imageType = DrawType.Path;
            picCanvan.Cursor = Cursors.Default;
            // Keeps _templates the same length as _paintings; the new page starts without a
            // template.
            _templates.Add("");
            picCanvan.BackgroundImage = null;
            isApplyedTemplate = false;

            _pathImages[lastIndex] = image;
            _mousePath.Clear();
            // The new page gets its own blank bitmap, which becomes the drawing target.
            _pathImages.Add(new Bitmap(picCanvan.Width, picCanvan.Height));
            _currentBmp = _pathImages[_pageIndex];
        }

        private void btnNewPage_MouseUp(object sender, MouseEventArgs e)
        {
          
            // Restores the normal image after the pressed image set on MouseDown.
            this.btnNewPage.BackgroundImage = Properties.Resources.新建;  
        }

        private void btnNewPage_MouseDown(object sender, MouseEventArgs e)
        {
        
            this.btnNewPage.BackgroundImage = Properties.Resources.新建选中;
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // Already on the first page: nothing to do.
            if (_pageIndex <= 0)
            {
                return;
            }

            // The tool is set to None while the page is swapped and set back to the pen at the
            // end, so a page change always leaves the pen selected.
            this._imageType = DrawType.None;
            _drawingList.Clear();
            _mousePath.Clear();
            _point = null;
            _pageIndex--;
            // The shown draw list is rebuilt from the page's saved list.
            foreach (var item in _paintings[_pageIndex].WholeList)
            {
                _drawingList.Add(item);
            }
            // The template background is reloaded from its PNG file, or removed if the page has
            // none.
            if (_templates[_pageIndex] == "")
            {
                isApplyedTemplate = false;
                picCanvan.BackgroundImage = null;
            }
            else
            {
                isApplyedTemplate = true;
                picCanvan.BackgroundImage = FileHelper.FromFileStream(Configuration.TemplatesPath + "/" +_templates[_pageIndex] + ".png");
            }
            // The bitmap being left is stored in its slot before the target page's bitmap is
            // taken; going back from index 2 stores into slot 2, loads slot 1, and the label reads
            // "2/3".
            _pathImages[_pageIndex + 1] = _currentBmp;
            _currentBmp = _pathImages[_pageIndex];
            picCanvan.Invalidate();
            lblPage.Text = String.Format("{0}/{1}", _pageIndex + 1, _paintings.Count);
            this._imageType = DrawType.Path;
            picCanvan.Cursor = Cursors.Default;
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Already on the last page: nothing to do.
            if (_pageIndex >= _paintings.Count - 1)
            {
                return;
            }
            this._imageType = DrawType.None;
            _drawingList.Clear();
            _mousePath.Clear();
            _point = null;
            _pageIndex++;
            // Drops a pending clear, so the first paint of the new page is not blanked.
            _needClear = false;
            foreach (var item in _paintings[_pageIndex].WholeList)
            {
                _drawingList.Add(item);
            }
            if (_templates[_pageIndex] == "")
            {
                isApplyedTemplate = false;
                picCanvan.BackgroundImage = null;
            }
            else
            {
                isApplyedTemplate = true;
                picCanvan.BackgroundImage = FileHelper.FromFileStream(Configuration.TemplatesPath + "/" + _templates[_pageIndex] + ".png");
            }
            // Stores the page being left into the previous slot, as in btnLastPage_Click.
            _pathImages[_pageIndex - 1] = _currentBmp;
            _currentBmp = _pathImages[_pageIndex];
            picCanvan.Invalidate();
            lblPage.Text = String.Format("{0}/{1}", _pageIndex + 1, _paintings.Count);
            this._imageType = DrawType.Path;
            picCanvan.Cursor = Cursors.Default;
        }
        #endregion

        #region 橡皮
        /// <summary>
        /// 大小
        /// </summary>
        private void btnEraserBig_Click(object sender, System.EventArgs e)
        {
            Bitmap eraserBitmap = Properties.Resources.eraser2;

            // Large eraser: cursor built from the larger eraser image, with a 32 px eraser stroke.
            picCanvan.Cursor = UserCursor.CreateCursor(eraserBitmap, 24, 16);
            ChangeToEraser(32);

        }
        /// <summary>
        /// 小橡皮
        /// </summary>
        private void btnEraserSmall_Click(object sender, EventArgs e)
        {
            Bitmap eraserBitmap = Properties.Resources.eraser1;
            // Small eraser: smaller image and a 16 px eraser stroke.
            picCanvan.Cursor = UserCursor.CreateCursor(eraserBitmap, 16, 10);
            ChangeToEraser(16);
        }
        private void btnEraser_Click(object sender, EventArgs e)
        {
            pnlEraser.Visible = true;
            pnlPenColor.Visible = false;
            pnlPenWidth.Visible = false;
            toolsPanel.Visible = false;
        }
        /// <summary>
        /// 切换到橡皮
        /// </summary>
        /// <param name="size">橡皮大小</param>
        private void ChangeToEraser(float size)
        {
            // Clearing the points keeps the last pen stroke from being redrawn as an eraser stroke
            // on the next paint.
            _mousePath.Clear();
            enterCatch = false;
            _imageType = DrawType.Eraser;
            _eraserSize = size;
            pnlEraser.Visible = false;
        }

        #endregion


        /// <summary>
        /// 退出
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Hides instead of closing, so pages, bitmaps and shapes are kept for the next time
            // the form is shown.
            Hide();
        }

        /// <summary>
        /// clear
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears only the current page: its saved list, its shapes and its stroke bitmap; its
            // template stays.
            _targetPoint = _startPoint;
            if (_paintings[_pageIndex] != null)
            {
                _paintings[_pageIndex].Clear();
            }

            if (canvas.Shapes.Count > 0)
            {
                canvas.clearPageShapes(_pageIndex);
            }
            ClearCanvas();
        }

        private void toolsBtn_Click(object sender, EventArgs e)
        {
            pnlEraser.Visible = false;
            pnlPenColor.Visible = false;
            pnlPenWidth.Visible = false;
            toolsPanel.Visible = true;
        }

        private void setAllPanelDisable()
        {
            // Called on every canvas press.
            this.pnlEraser.Visible = false;
            this.pnlPenColor.Visible = false;
            this.pnlPenWidth.Visible = false;
            this.toolsPanel.Visible = false;
        }

        private void cnLine_Click(object sender, EventArgs e)
        {
            this.toolsPanel.Visible = false;
            // Line tools switch the cursor to the move cursor; boxes are placed on the next canvas
            // press and release.
            this._imageType = DrawType.CrossLine;
            picCanvan.Cursor = Cursors.SizeAll;
            enterCatch = false;
        }

        private void pingyingLine_Click(object sender, EventArgs e)
        {
            this.toolsPanel.Visible = false;
            picCanvan.Cursor = Cursors.SizeAll;
            this._imageType = DrawType.Pingyin;
            enterCatch = false;
        }

        private void englishBtn_Click(object sender, EventArgs e)
        {
            this.toolsPanel.Visible = false;
            this._imageType = DrawType.EnglishLine;
            picCanvan.Cursor = Cursors.SizeAll;
            enterCatch = false;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Empties the draw lists before the base closing logic runs.
            if (_drawingList != null)
            {
                _drawingList.Clear();
            }

            if (_paintings != null)
            {
                _paintings.Clear();
            }
           
            base.OnClosing(e);
        }
        public void setBlackBoardFormBtnInvisible()
        {
            // Clearing TopMost also keeps the save button hidden, since paint shows it only while
            // TopMost is true.
            this.btnSaveAsTemplate.Visible = false;
            this.TopMost = false;
            this.Invalidate();
        }

        public void setBlackBoardFormBtnVisible()
        {
            // With TopMost back, the save button returns on the next paint if the page has shapes.
            this.TopMost = true;
            this.Invalidate();
        }

        private void btnSaveAsTemplate_Click(object sender, EventArgs e)
        {
            // Saving needs at least one shape on the current page.
            if (canvas.getPageShapesCount(_pageIndex) > 0)
            {
                saveAsTemplate();
            }
        }

        private void saveAsTemplate()
        {
            try
            {
                if (!Directory.Exists(Configuration.TemplatesPath))
                {
                    Directory.CreateDirectory(Configuration.TemplatesPath);
                }

                Rectangle r = new Rectangle(new Point(0, 0), this.picCanvan.Size);

                Image bm = null;

                if (!isApplyedTemplate)
                {
                    bm = new Bitmap(r.Width, r.Height);
                }
                else
                {
                    // The template image is cloned, so drawing the layers does not change the
                    // canvas background.
                    bm = (Image)this.picCanvan.BackgroundImage.Clone();
                }
                Graphics g = Graphics.FromImage(bm);

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.CompositingQuality = CompositingQuality.HighQuality;

                if (!isApplyedTemplate)
                {
                    g.FillRectangle(new SolidBrush(this.picCanvan.BackColor), r);
                }
                // Only the draw list and shapes are rendered here; the stroke bitmap is not part
                // of a saved template.
                _drawingList.DrawList(g);
                DrawCanvas(g);

                int picIndex = getNextPicIndex(Configuration.TemplatesPath);
                Console.WriteLine("picIndex = " + picIndex);
                // An index above 10 means all ten template slots are taken, so the window opens
                // with status 1 and beyondMaxTemplate; otherwise status 2 saves into the free
                // slot.
                if (picIndex > 10)
                {
                    myTemplatesWindow = new MyTemplatesWindow();
                    myTemplatesWindow.blackBoardForm = this;
                    myTemplatesWindow.setWindowStatus(1);
                    myTemplatesWindow.beyondMaxTemplate(bm);
                    myTemplatesWindow.ShowDialog();
                }
                else
                {
                    myTemplatesWindow = new MyTemplatesWindow();
                    myTemplatesWindow.blackBoardForm = this;
                    myTemplatesWindow.setWindowStatus(2);
                    myTemplatesWindow.saveTemplate(picIndex,bm);
                    myTemplatesWindow.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("save template failed " + ex);
            }
        }

        private int getNextPicIndex(string filePath)
        {
            // Checks the numbered template files under Configuration.TemplatesPath in order and
            // returns the first missing number from 1 to 10; if 模板1 and 模板2 exist but 模板3 does
            // not, it returns 3, and 11 if all ten exist.
            for (int i = 0; i < 10; i++)
            {
                if (!File.Exists(Configuration.TemplatesPath + "/" + "模板" + (i + 1) + ".png"))
                {
                    return i + 1;
                }
            }
            return 11;
        }

        public void applyTemplate(string TemplateName)
        {
            this.btnSaveAsTemplate.Visible = false;
            Console.WriteLine("_pageIndex = " + _pageIndex);
            // The name is stored so page switches can reload this template from TemplatesPath.
            this._templates[_pageIndex] = TemplateName;
            // Re-applying the current width and colour selects the pen, clears pending points and
            // hides the popups without changing pen settings.
            ChangePenWidth(_penWidth);
            ChangePenColor(_penColor);
            _targetPoint = _startPoint;
            // The page is wiped like btnClear_Click before the template is shown.
            if (_paintings[_pageIndex] != null)
            {
                _paintings[_pageIndex].Clear();
            }

            if (canvas.Shapes.Count > 0)
            {
                canvas.clearPageShapes(_pageIndex);
            }
            ClearCanvas();
            picCanvan.BackgroundImage = null;      
            isApplyedTemplate = false;
            _pathImages[_pageIndex].Dispose();
            _pathImages[_pageIndex] = new Bitmap(picCanvan.Width, picCanvan.Height);
            _currentBmp = _pathImages[_pageIndex];

             // The template file is loaded as the canvas background, under the same TemplatesPath
             // name pattern that page switching uses.
             picCanvan.BackgroundImage = FileHelper.FromFileStream(Configuration.TemplatesPath + "/" + TemplateName + ".png");

            isApplyedTemplate = true;
        }

        public void deleteTemplate(string TemplateName)
        {
            // Every page using the deleted template loses its name; other pages drop the
            // background when next shown, because page switching tests for the empty name.
            for (int i = 0; i < _templates.Count; i++)
            {
                if (_templates[i] == TemplateName)
                {
                    _templates[i] = "";
                }
            }
            // Only the current page's background is removed at once.
            if (_templates[_pageIndex] == "")
            {
                isApplyedTemplate = false;
                picCanvan.BackgroundImage = null;
            }

        }

        #region 模板相关
        /// <summary>
        /// 我的模板
        /// </summary>
        private void btnMyTemplates_Click(object sender, EventArgs e)
        {
            this.toolsPanel.Visible = false;

            // Status 0 opens the window for browsing; ShowDialog blocks until it is closed.
            myTemplatesWindow = new MyTemplatesWindow();
            myTemplatesWindow.blackBoardForm = this;
            myTemplatesWindow.setWindowStatus(0);
            myTemplatesWindow.ShowDialog();
        }
        #endregion
    }
}
