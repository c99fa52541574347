using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using eBag.DataStruct;
using eBag.GeometricDrawing.Marks;
using eBag.GeometricDrawing.Shapes;
using eBag.GeometricDrawing.UserData;
using eBag.Helper;
using eBagShare;
using HZH_Controls.Controls;

namespace eBag.GeometricDrawing
{
    /// <summary>
    /// 几何画板, the interactive question board. Shapes are kept in canvas, freehand pen and eraser
    /// strokes in _PtsList; the rulers, protractor, compasses and the material page are overlays
    /// on pictureBox1. btnOk sends the board to the students as a question.
    /// </summary>
    public partial class GeometricBoard : Form
    {
        /// <summary>
        /// Raised when the board is sent as a question, before its pictures are written
        /// </summary>
        public event EventHandler OnSendBalcboard;

        /// <summary>
        /// Cursor of the pen, also shown by the rulers in line mode
        /// </summary>
        public Cursor penCursor;

        private Canvas canvas = new Canvas();
        private DrawType _imageType = DrawType.None;
        private int _panelRightMouseClickType;
        private Point _startPoint;
        private Point _targetPoint;
        private Point pointInShapeOnMouseDown;
        // No grab offset can take this value; after a picture is inserted the offset is set to it,
        // so a drag moves nothing until a press picks a shape.
        private readonly Point pointInShapeOnMouseDownWhenInsertImage = new Point(int.MinValue, int.MinValue);
        private List<Point> _pts = new List<Point>();
        private List<GeometricDrawData> _PtsList = new List<GeometricDrawData>();
        private bool isEraser;
        private bool isChecked;
        private bool enterCatchMode;
        private bool isMoseUp;
        private bool isClickBtnChangeSubject;
        private bool penColorOrFillColor = true;
        private bool selectShapePenColorOrFillColor;
        private float pathWidth = 5f;
        private float eraserWidth;
        private float _penWidth = 5f;
        private Color pathColor = Color.Black;
        private Color eraserColor = Color.Transparent;
        private Color _penColor = Color.Black;
        private Color _fillColor = Color.Transparent;
        private Cursor eraserCursor;
        private Shape shapeOnMouseDown;
        private Shape RightMouseClickShape;
        private Shape dragCloneOriginShape;
        private Mark markOnMouseDown;
        private Button btnPenColorSelected;
        private Button btnFillColorSelected;
        private Button[] btnColors;
        private CompassesUserCtrl comCtrl;
        private RulerUserCtrl rulerUserCtrl;
        private TriangleRulerUserCtrl triRulerUserCtrl;
        private TriangleRulerUserCtrlSecond triangleRulerUserCtrlSecond;
        private ProtractorUserCtrl protractorUserCtrl;
        private SubjectPage subjectPage;
        private string subject_type;
        private List<MenuItemEntity> lstMenu = new List<MenuItemEntity>();
        /// <summary>
        /// Picture cache: materials in a folder per catalogue node, inserted files in localFileDir
        /// </summary>
        private string mCacheDir = Configuration.MaterialPath;
        private string localFileDir = "local";

        public GeometricBoard()
        {
            InitializeComponent();
            btnColors = new Button[] { btnColor1, btnColor2, btnColor3, btnColor4, btnColor5, btnColor6, btnColor7, btnColor8, btnColor9, btnColor10, btnColor11, btnColor12 };
            eraserWidth = trackBarEraserSize.Value * 2;
            // The hot spot is the pen's tip, at the bottom left of the picture.
            Bitmap pen = Properties.Resources.互动题板_画笔;
            penCursor = UserCursor.CreateCursor(pen, 0, pen.Height - 1);
            subjectPage = new SubjectPage { Owner = this };
            subjectPage.SetCacheDir(mCacheDir);
            Directory.CreateDirectory(mCacheDir + "\\" + localFileDir);
            InitMathTool();
            enterDrawPathMode();
        }

        /// <summary>
        /// Pen mode: drags draw freehand strokes.
        /// </summary>
        public void enterDrawPathMode()
        {
            buttonChangePrepare();
            _imageType = DrawType.Path;
            isEraser = false;
            enterCatchMode = false;
            pictureBox1.Cursor = penCursor;
            btnPath.BackColor = Color.PaleTurquoise;
        }

        /// <summary>
        /// Closes the material page
        /// </summary>
        public void RemoveSubject()
        {
            pictureBox1.Controls.Remove(subjectPage);
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            canvas.Draw(g, 0);
            drawPath(g);
            // The undo button's icon follows whether there is a shape to undo.
            btnUndo.Invalidate();
            // The shape being dragged out, until mouse up adds it to the canvas
            if (!isChecked && _imageType != DrawType.Path && Control.MouseButtons == MouseButtons.Left)
            {
                Draw(g, _startPoint, _targetPoint);
            }
        }

        /// <summary>
        /// Paints the freehand strokes in order, then the one being drawn, on a layer of their own:
        /// an eraser stroke clears the strokes before it but not the shapes or the background.
        /// </summary>
        private void drawPath(Graphics g)
        {
            List<GeometricDrawData> strokes = new List<GeometricDrawData>(_PtsList);
            strokes.Add(new GeometricDrawData(_pts, isEraser, pathWidth, pathColor, eraserWidth));
            using (Bitmap layer = new Bitmap(pictureBox1.Width, pictureBox1.Height))
            {
                using (Graphics lg = Graphics.FromImage(layer))
                {
                    lg.SmoothingMode = SmoothingMode.AntiAlias;
                    foreach (GeometricDrawData stroke in strokes)
                    {
                        if (stroke._MousePoints.Count < 2)
                        {
                            continue;
                        }
                        lg.CompositingMode = stroke._isEraser ? CompositingMode.SourceCopy : CompositingMode.SourceOver;
                        using (Pen pen = stroke._isEraser ? new Pen(stroke._earserColor, stroke._eraserWidth) : new Pen(stroke._pathColor, stroke._pathWidth))
                        {
                            pen.StartCap = LineCap.Round;
                            pen.EndCap = LineCap.Round;
                            pen.LineJoin = LineJoin.Round;
                            lg.DrawLines(pen, stroke._MousePoints.ToArray());
                        }
                    }
                }
                g.DrawImage(layer, new Rectangle(0, 0, layer.Width, layer.Height));
            }
        }
    }
}
