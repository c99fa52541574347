namespace eBag.GeometricDrawing
{
    partial class GeometricBoard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelRightMouseClick = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRightMouseClickLineColor = new System.Windows.Forms.Button();
            this.btnRightMouseClickLineWidth = new System.Windows.Forms.Button();
            this.btnRightMouseClickFillColor = new System.Windows.Forms.Button();
            this.btnRightMouseClickLineStyle = new System.Windows.Forms.Button();
            this.btnRightMouseClickDragClone = new System.Windows.Forms.Button();
            this.btnRightMouseClickDelete = new System.Windows.Forms.Button();
            this.panelRightMouseClickColor = new System.Windows.Forms.Panel();
            this.btnRightMouseClickColor1 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor2 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor3 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor4 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor5 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor6 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor7 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor8 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor9 = new System.Windows.Forms.Button();
            this.btnRightMouseClickColor10 = new System.Windows.Forms.Button();
            this.panelRightMouseClickPenWidth = new System.Windows.Forms.Panel();
            this.btnSelectShapePenWidth1 = new System.Windows.Forms.Button();
            this.btnSelectShapePenWidth2 = new System.Windows.Forms.Button();
            this.btnSelectShapePenWidth3 = new System.Windows.Forms.Button();
            this.btnSelectShapePenWidth4 = new System.Windows.Forms.Button();
            this.btnSelectShapePenWidth5 = new System.Windows.Forms.Button();
            this.panelRightMouseClickPenStyle = new System.Windows.Forms.Panel();
            this.btnSelectShapePenLine = new System.Windows.Forms.Button();
            this.btnSelectShapePenDotDash = new System.Windows.Forms.Button();
            this.btnSelectShapePenDash = new System.Windows.Forms.Button();
            this.btnSelectShapePenLongDotDash = new System.Windows.Forms.Button();
            this.graphicsPanel = new System.Windows.Forms.Panel();
            this.btnGraphicCircle = new System.Windows.Forms.Button();
            this.btnGraphicEllipse = new System.Windows.Forms.Button();
            this.btnGraphicRectangle = new System.Windows.Forms.Button();
            this.btnGraphicSquare = new System.Windows.Forms.Button();
            this.btnGraphicTriangle = new System.Windows.Forms.Button();
            this.btnGraphicEquilateralTriangle = new System.Windows.Forms.Button();
            this.btnGraphicRightTriangle = new System.Windows.Forms.Button();
            this.btnGraphicSingleArrow = new System.Windows.Forms.Button();
            this.btnGraphicDoubleArrow = new System.Windows.Forms.Button();
            this.btnGraphicCurve = new System.Windows.Forms.Button();
            this.lineBtn = new System.Windows.Forms.Button();
            this.dashBtn = new System.Windows.Forms.Button();
            this.btnCloseGraphicPanel = new System.Windows.Forms.Button();
            this.btnPenColor = new System.Windows.Forms.Button();
            this.btnFillColor = new System.Windows.Forms.Button();
            this.btnColor1 = new System.Windows.Forms.Button();
            this.btnColor2 = new System.Windows.Forms.Button();
            this.btnColor3 = new System.Windows.Forms.Button();
            this.btnColor4 = new System.Windows.Forms.Button();
            this.btnColor5 = new System.Windows.Forms.Button();
            this.btnColor6 = new System.Windows.Forms.Button();
            this.btnColor7 = new System.Windows.Forms.Button();
            this.btnColor8 = new System.Windows.Forms.Button();
            this.btnColor9 = new System.Windows.Forms.Button();
            this.btnColor10 = new System.Windows.Forms.Button();
            this.btnColor11 = new System.Windows.Forms.Button();
            this.btnColor12 = new System.Windows.Forms.Button();
            this.picboxPenWidth = new System.Windows.Forms.PictureBox();
            this.trackBarPenWidth = new System.Windows.Forms.TrackBar();
            this.lablePenWidth = new System.Windows.Forms.Label();
            this.panelTool = new System.Windows.Forms.Panel();
            this.angelRulerBtn = new System.Windows.Forms.Button();
            this.triangRulerBtn = new System.Windows.Forms.Button();
            this.btnTriangleRulerSecond = new System.Windows.Forms.Button();
            this.btnProtractor = new System.Windows.Forms.Button();
            this.compassesRulerBtn = new System.Windows.Forms.Button();
            this.btnClosePanelTool = new System.Windows.Forms.Button();
            this.panelInsert = new System.Windows.Forms.Panel();
            this.btnInsertImage = new System.Windows.Forms.Button();
            this.btnInsertTextBox = new System.Windows.Forms.Button();
            this.panelOption = new System.Windows.Forms.Panel();
            this.btnPrintScreen = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor = new System.Windows.Forms.Button();
            this.panelDelete = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.labelEraserTitle = new System.Windows.Forms.Label();
            this.trackBarEraserSize = new System.Windows.Forms.TrackBar();
            this.labelEraserSize = new System.Windows.Forms.Label();
            this.panelDrawingBoardColor = new System.Windows.Forms.Panel();
            this.labelDrawingBoardColor = new System.Windows.Forms.Label();
            this.btnDrawingBoardColorClose = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor1 = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor2 = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor3 = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor4 = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor5 = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor6 = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor7 = new System.Windows.Forms.Button();
            this.btnDrawingBoardColor8 = new System.Windows.Forms.Button();
            this.panelSubjectTool = new System.Windows.Forms.Panel();
            this.btnChangeSubject = new System.Windows.Forms.Button();
            this.btnClosePanelSubjectTool = new System.Windows.Forms.Button();
            this.panelSubjectOption = new System.Windows.Forms.Panel();
            this.ucListView2 = new HZH_Controls.Controls.UCListView();
            this.btnsubjectPhysical = new System.Windows.Forms.Button();
            this.btnsubjectHistory = new System.Windows.Forms.Button();
            this.btnsubjectGeography = new System.Windows.Forms.Button();
            this.btnsubjectBiological = new System.Windows.Forms.Button();
            this.panelChineseTool = new System.Windows.Forms.Panel();
            this.btnChineseToolNone = new System.Windows.Forms.Button();
            this.btnChineseToolMatts = new System.Windows.Forms.Button();
            this.btnChineseToolGrid = new System.Windows.Forms.Button();
            this.btnChineseToolComposition = new System.Windows.Forms.Button();
            this.btnChineseToolPinyin = new System.Windows.Forms.Button();
            this.btnChineseToolNotebook = new System.Windows.Forms.Button();
            this.btnChineseToolNewWordBook = new System.Windows.Forms.Button();
            this.btnChineseToolMinusculeManuscripts = new System.Windows.Forms.Button();
            this.chineseMatrial = new System.Windows.Forms.Button();
            this.panelMathTool = new System.Windows.Forms.Panel();
            this.ucListView1 = new HZH_Controls.Controls.UCListView();
            this.btnMathToolLineSegment = new System.Windows.Forms.Button();
            this.btnMathToolGeometryLineSegment = new System.Windows.Forms.Button();
            this.btnMathToolSingleArrow = new System.Windows.Forms.Button();
            this.btnMathToolDoubleArrow = new System.Windows.Forms.Button();
            this.btnMathToolAngle = new System.Windows.Forms.Button();
            this.btnMathToolArc = new System.Windows.Forms.Button();
            this.btnMathToolEllipse = new System.Windows.Forms.Button();
            this.btnMathToolEquilateralTriangle = new System.Windows.Forms.Button();
            this.btnMathToolGeometryTriangle = new System.Windows.Forms.Button();
            this.btnMathToolSquare = new System.Windows.Forms.Button();
            this.btnMathToolQuadrilateral = new System.Windows.Forms.Button();
            this.btnMathToolParallelogram = new System.Windows.Forms.Button();
            this.btnMathToolDiamond = new System.Windows.Forms.Button();
            this.btnMathToolIsoscelesTrapezoid = new System.Windows.Forms.Button();
            this.btnMathToolPentagon = new System.Windows.Forms.Button();
            this.btnMathToolRegularPentagon = new System.Windows.Forms.Button();
            this.btnMathToolRegularHexagonal = new System.Windows.Forms.Button();
            this.btnMathToolRegularHeptagon = new System.Windows.Forms.Button();
            this.btnMathToolRegularOctagon = new System.Windows.Forms.Button();
            this.roundBtn = new System.Windows.Forms.Button();
            this.retangleBtn = new System.Windows.Forms.Button();
            this.rightAngleTriangleBtn = new System.Windows.Forms.Button();
            this.cylinderBtn = new System.Windows.Forms.Button();
            this.cuboidBtn = new System.Windows.Forms.Button();
            this.cubeBtn = new System.Windows.Forms.Button();
            this.appleBtn = new System.Windows.Forms.Button();
            this.pearBtn = new System.Windows.Forms.Button();
            this.bananaBtn = new System.Windows.Forms.Button();
            this.mathMaterial = new System.Windows.Forms.Button();
            this.panelEnglishTool = new System.Windows.Forms.Panel();
            this.btnEnglishToolNone = new System.Windows.Forms.Button();
            this.btnEnglishToolEnglishBook = new System.Windows.Forms.Button();
            this.englishMatrial = new System.Windows.Forms.Button();
            this.otherSubjectPanel = new System.Windows.Forms.Panel();
            this.btnToolTree = new System.Windows.Forms.Button();
            this.btnToolBall = new System.Windows.Forms.Button();
            this.btnToolEgg = new System.Windows.Forms.Button();
            this.btnToolCar = new System.Windows.Forms.Button();
            this.btnAnyStick = new System.Windows.Forms.Button();
            this.btnOneStick = new System.Windows.Forms.Button();
            this.btnOtherMaterial = new System.Windows.Forms.Button();
            this.panelMainTool = new System.Windows.Forms.Panel();
            this.btnCatch = new System.Windows.Forms.Button();
            this.btnPath = new System.Windows.Forms.Button();
            this.btnEraser = new System.Windows.Forms.Button();
            this.btnUndo = new System.Windows.Forms.Button();
            this.graphicsBtn = new System.Windows.Forms.Button();
            this.labelShapeName = new System.Windows.Forms.Label();
            this.rulerBtn = new System.Windows.Forms.Button();
            this.btnSubjectTool = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnOption = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelRightMouseClick.SuspendLayout();
            this.panelRightMouseClickColor.SuspendLayout();
            this.panelRightMouseClickPenWidth.SuspendLayout();
            this.panelRightMouseClickPenStyle.SuspendLayout();
            this.graphicsPanel.SuspendLayout();
            this.panelTool.SuspendLayout();
            this.panelInsert.SuspendLayout();
            this.panelOption.SuspendLayout();
            this.panelDelete.SuspendLayout();
            this.panelDrawingBoardColor.SuspendLayout();
            this.panelSubjectTool.SuspendLayout();
            this.panelSubjectOption.SuspendLayout();
            this.panelChineseTool.SuspendLayout();
            this.panelMathTool.SuspendLayout();
            this.panelEnglishTool.SuspendLayout();
            this.otherSubjectPanel.SuspendLayout();
            this.panelMainTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPenWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPenWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEraserSize)).BeginInit();
            this.SuspendLayout();
            // 
            // panelRightMouseClick
            // 
            this.panelRightMouseClick.AutoSize = true;
            this.panelRightMouseClick.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelRightMouseClick.BackColor = System.Drawing.Color.White;
            this.panelRightMouseClick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRightMouseClick.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelRightMouseClick.Location = new System.Drawing.Point(0, 0);
            this.panelRightMouseClick.Size = new System.Drawing.Size(82, 362);
            this.panelRightMouseClick.Visible = false;
            this.panelRightMouseClick.Controls.Add(this.btnRightMouseClickLineColor);
            this.panelRightMouseClick.Controls.Add(this.btnRightMouseClickLineWidth);
            this.panelRightMouseClick.Controls.Add(this.btnRightMouseClickFillColor);
            this.panelRightMouseClick.Controls.Add(this.btnRightMouseClickLineStyle);
            this.panelRightMouseClick.Controls.Add(this.btnRightMouseClickDragClone);
            this.panelRightMouseClick.Controls.Add(this.btnRightMouseClickDelete);
            this.panelRightMouseClick.Name = "panelRightMouseClick";
            this.panelRightMouseClick.LocationChanged += new System.EventHandler(this.panelRightMouseClick_LocationChanged);
            // 
            // btnRightMouseClickLineColor
            // 
            this.btnRightMouseClickLineColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickLineColor.FlatAppearance.BorderSize = 0;
            this.btnRightMouseClickLineColor.BackColor = System.Drawing.Color.White;
            this.btnRightMouseClickLineColor.Location = new System.Drawing.Point(0, 0);
            this.btnRightMouseClickLineColor.Size = new System.Drawing.Size(80, 60);
            this.btnRightMouseClickLineColor.Text = "线条颜色";
            this.btnRightMouseClickLineColor.UseVisualStyleBackColor = false;
            this.btnRightMouseClickLineColor.Margin = new System.Windows.Forms.Padding(0);
            this.btnRightMouseClickLineColor.Name = "btnRightMouseClickLineColor";
            this.btnRightMouseClickLineColor.MouseEnter += new System.EventHandler(this.btnRightMouseClickLineColor_MouseEnter);
            this.btnRightMouseClickLineColor.MouseLeave += new System.EventHandler(this.btnRightMouseClickLineColor_MouseLeave);
            // 
            // btnRightMouseClickLineWidth
            // 
            this.btnRightMouseClickLineWidth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickLineWidth.FlatAppearance.BorderSize = 0;
            this.btnRightMouseClickLineWidth.BackColor = System.Drawing.Color.White;
            this.btnRightMouseClickLineWidth.Location = new System.Drawing.Point(0, 0);
            this.btnRightMouseClickLineWidth.Size = new System.Drawing.Size(80, 60);
            this.btnRightMouseClickLineWidth.Text = "线条粗细";
            this.btnRightMouseClickLineWidth.UseVisualStyleBackColor = false;
            this.btnRightMouseClickLineWidth.Margin = new System.Windows.Forms.Padding(0);
            this.btnRightMouseClickLineWidth.Name = "btnRightMouseClickLineWidth";
            this.btnRightMouseClickLineWidth.MouseEnter += new System.EventHandler(this.btnRightMouseClickLineWidth_MouseEnter);
            // 
            // btnRightMouseClickFillColor
            // 
            this.btnRightMouseClickFillColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickFillColor.FlatAppearance.BorderSize = 0;
            this.btnRightMouseClickFillColor.BackColor = System.Drawing.Color.White;
            this.btnRightMouseClickFillColor.Location = new System.Drawing.Point(0, 0);
            this.btnRightMouseClickFillColor.Size = new System.Drawing.Size(80, 60);
            this.btnRightMouseClickFillColor.Text = "填充颜色";
            this.btnRightMouseClickFillColor.UseVisualStyleBackColor = false;
            this.btnRightMouseClickFillColor.Margin = new System.Windows.Forms.Padding(0);
            this.btnRightMouseClickFillColor.Name = "btnRightMouseClickFillColor";
            this.btnRightMouseClickFillColor.MouseEnter += new System.EventHandler(this.btnRightMouseClickFillColor_MouseEnter);
            // 
            // btnRightMouseClickLineStyle
            // 
            this.btnRightMouseClickLineStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickLineStyle.FlatAppearance.BorderSize = 0;
            this.btnRightMouseClickLineStyle.BackColor = System.Drawing.Color.White;
            this.btnRightMouseClickLineStyle.Location = new System.Drawing.Point(0, 0);
            this.btnRightMouseClickLineStyle.Size = new System.Drawing.Size(80, 60);
            this.btnRightMouseClickLineStyle.Text = "线条样式";
            this.btnRightMouseClickLineStyle.UseVisualStyleBackColor = false;
            this.btnRightMouseClickLineStyle.Margin = new System.Windows.Forms.Padding(0);
            this.btnRightMouseClickLineStyle.Name = "btnRightMouseClickLineStyle";
            this.btnRightMouseClickLineStyle.MouseEnter += new System.EventHandler(this.btnRightMouseClickLineStyle_MouseEnter);
            // 
            // btnRightMouseClickDragClone
            // 
            this.btnRightMouseClickDragClone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickDragClone.FlatAppearance.BorderSize = 0;
            this.btnRightMouseClickDragClone.BackColor = System.Drawing.Color.White;
            this.btnRightMouseClickDragClone.BackgroundImage = global::eBag.Properties.Resources.右键_05;
            this.btnRightMouseClickDragClone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRightMouseClickDragClone.Location = new System.Drawing.Point(0, 0);
            this.btnRightMouseClickDragClone.Size = new System.Drawing.Size(80, 60);
            this.btnRightMouseClickDragClone.UseVisualStyleBackColor = false;
            this.btnRightMouseClickDragClone.Margin = new System.Windows.Forms.Padding(0);
            this.btnRightMouseClickDragClone.Name = "btnRightMouseClickDragClone";
            this.btnRightMouseClickDragClone.MouseEnter += new System.EventHandler(this.btnRightMouseClickDragClone_MouseEnter);
            this.btnRightMouseClickDragClone.Click += new System.EventHandler(this.btnRightMouseClickDragClone_Click);
            // 
            // btnRightMouseClickDelete
            // 
            this.btnRightMouseClickDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickDelete.FlatAppearance.BorderSize = 0;
            this.btnRightMouseClickDelete.BackColor = System.Drawing.Color.White;
            this.btnRightMouseClickDelete.Location = new System.Drawing.Point(0, 0);
            this.btnRightMouseClickDelete.Size = new System.Drawing.Size(80, 60);
            this.btnRightMouseClickDelete.Text = "删除";
            this.btnRightMouseClickDelete.UseVisualStyleBackColor = false;
            this.btnRightMouseClickDelete.Margin = new System.Windows.Forms.Padding(0);
            this.btnRightMouseClickDelete.Name = "btnRightMouseClickDelete";
            this.btnRightMouseClickDelete.MouseEnter += new System.EventHandler(this.btnRightMouseClickDelete_MouseEnter);
            this.btnRightMouseClickDelete.Click += new System.EventHandler(this.btnRightMouseClickDelete_Click);
            // 
            // panelRightMouseClickColor
            // 
            this.panelRightMouseClickColor.BackColor = System.Drawing.Color.White;
            this.panelRightMouseClickColor.Location = new System.Drawing.Point(0, 0);
            this.panelRightMouseClickColor.Size = new System.Drawing.Size(212, 92);
            this.panelRightMouseClickColor.Visible = false;
            this.panelRightMouseClickColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor1);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor2);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor3);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor4);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor5);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor6);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor7);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor8);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor9);
            this.panelRightMouseClickColor.Controls.Add(this.btnRightMouseClickColor10);
            this.panelRightMouseClickColor.Name = "panelRightMouseClickColor";
            this.panelRightMouseClickColor.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            this.panelRightMouseClickColor.MouseLeave += new System.EventHandler(this.panelRightMouseClickColor_MouseLeave);
            // 
            // btnRightMouseClickColor1
            // 
            this.btnRightMouseClickColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor1.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnRightMouseClickColor1.Location = new System.Drawing.Point(6, 6);
            this.btnRightMouseClickColor1.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor1.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor1.Name = "btnRightMouseClickColor1";
            this.btnRightMouseClickColor1.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor1.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor2
            // 
            this.btnRightMouseClickColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor2.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRightMouseClickColor2.Location = new System.Drawing.Point(47, 6);
            this.btnRightMouseClickColor2.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor2.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor2.Name = "btnRightMouseClickColor2";
            this.btnRightMouseClickColor2.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor2.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor3
            // 
            this.btnRightMouseClickColor3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor3.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor3.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.btnRightMouseClickColor3.Location = new System.Drawing.Point(88, 6);
            this.btnRightMouseClickColor3.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor3.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor3.Name = "btnRightMouseClickColor3";
            this.btnRightMouseClickColor3.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor3.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor4
            // 
            this.btnRightMouseClickColor4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor4.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor4.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnRightMouseClickColor4.Location = new System.Drawing.Point(129, 6);
            this.btnRightMouseClickColor4.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor4.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor4.Name = "btnRightMouseClickColor4";
            this.btnRightMouseClickColor4.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor4.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor5
            // 
            this.btnRightMouseClickColor5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor5.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor5.BackColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.btnRightMouseClickColor5.Location = new System.Drawing.Point(170, 6);
            this.btnRightMouseClickColor5.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor5.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor5.Name = "btnRightMouseClickColor5";
            this.btnRightMouseClickColor5.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor5.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor6
            // 
            this.btnRightMouseClickColor6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor6.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor6.BackColor = System.Drawing.Color.FromArgb(0, 176, 80);
            this.btnRightMouseClickColor6.Location = new System.Drawing.Point(6, 47);
            this.btnRightMouseClickColor6.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor6.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor6.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor6.Name = "btnRightMouseClickColor6";
            this.btnRightMouseClickColor6.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor6.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor7
            // 
            this.btnRightMouseClickColor7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor7.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor7.BackColor = System.Drawing.Color.FromArgb(0, 176, 240);
            this.btnRightMouseClickColor7.Location = new System.Drawing.Point(47, 47);
            this.btnRightMouseClickColor7.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor7.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor7.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor7.Name = "btnRightMouseClickColor7";
            this.btnRightMouseClickColor7.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor7.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor8
            // 
            this.btnRightMouseClickColor8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor8.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor8.BackColor = System.Drawing.Color.FromArgb(0, 32, 192);
            this.btnRightMouseClickColor8.Location = new System.Drawing.Point(88, 47);
            this.btnRightMouseClickColor8.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor8.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor8.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor8.Name = "btnRightMouseClickColor8";
            this.btnRightMouseClickColor8.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor8.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor9
            // 
            this.btnRightMouseClickColor9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor9.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor9.BackColor = System.Drawing.Color.FromArgb(112, 48, 160);
            this.btnRightMouseClickColor9.Location = new System.Drawing.Point(129, 47);
            this.btnRightMouseClickColor9.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor9.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor9.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor9.Name = "btnRightMouseClickColor9";
            this.btnRightMouseClickColor9.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor9.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // btnRightMouseClickColor10
            // 
            this.btnRightMouseClickColor10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightMouseClickColor10.FlatAppearance.BorderSize = 1;
            this.btnRightMouseClickColor10.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnRightMouseClickColor10.Location = new System.Drawing.Point(170, 47);
            this.btnRightMouseClickColor10.Size = new System.Drawing.Size(36, 36);
            this.btnRightMouseClickColor10.UseVisualStyleBackColor = false;
            this.btnRightMouseClickColor10.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRightMouseClickColor10.Name = "btnRightMouseClickColor10";
            this.btnRightMouseClickColor10.Click += new System.EventHandler(this.btnRightMouseClickColor_Click);
            this.btnRightMouseClickColor10.MouseEnter += new System.EventHandler(this.panelRightMouseClickColor_MouseEnter);
            // 
            // panelRightMouseClickPenWidth
            // 
            this.panelRightMouseClickPenWidth.BackColor = System.Drawing.Color.White;
            this.panelRightMouseClickPenWidth.Location = new System.Drawing.Point(0, 0);
            this.panelRightMouseClickPenWidth.Size = new System.Drawing.Size(82, 192);
            this.panelRightMouseClickPenWidth.Visible = false;
            this.panelRightMouseClickPenWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRightMouseClickPenWidth.Controls.Add(this.btnSelectShapePenWidth1);
            this.panelRightMouseClickPenWidth.Controls.Add(this.btnSelectShapePenWidth2);
            this.panelRightMouseClickPenWidth.Controls.Add(this.btnSelectShapePenWidth3);
            this.panelRightMouseClickPenWidth.Controls.Add(this.btnSelectShapePenWidth4);
            this.panelRightMouseClickPenWidth.Controls.Add(this.btnSelectShapePenWidth5);
            this.panelRightMouseClickPenWidth.Name = "panelRightMouseClickPenWidth";
            this.panelRightMouseClickPenWidth.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenWidth_MouseEnter);
            this.panelRightMouseClickPenWidth.MouseLeave += new System.EventHandler(this.panelRightMouseClickPenWidth_MouseLeave);
            // 
            // btnSelectShapePenWidth1
            // 
            this.btnSelectShapePenWidth1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenWidth1.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenWidth1.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenWidth1.Location = new System.Drawing.Point(0, 0);
            this.btnSelectShapePenWidth1.Size = new System.Drawing.Size(80, 36);
            this.btnSelectShapePenWidth1.Text = "2 px";
            this.btnSelectShapePenWidth1.UseVisualStyleBackColor = false;
            this.btnSelectShapePenWidth1.Name = "btnSelectShapePenWidth1";
            this.btnSelectShapePenWidth1.Click += new System.EventHandler(this.btnSelectShapePenWidth1_Click);
            this.btnSelectShapePenWidth1.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenWidth_MouseEnter);
            // 
            // btnSelectShapePenWidth2
            // 
            this.btnSelectShapePenWidth2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenWidth2.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenWidth2.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenWidth2.Location = new System.Drawing.Point(0, 38);
            this.btnSelectShapePenWidth2.Size = new System.Drawing.Size(80, 36);
            this.btnSelectShapePenWidth2.Text = "3 px";
            this.btnSelectShapePenWidth2.UseVisualStyleBackColor = false;
            this.btnSelectShapePenWidth2.Name = "btnSelectShapePenWidth2";
            this.btnSelectShapePenWidth2.Click += new System.EventHandler(this.btnSelectShapePenWidth2_Click);
            this.btnSelectShapePenWidth2.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenWidth_MouseEnter);
            // 
            // btnSelectShapePenWidth3
            // 
            this.btnSelectShapePenWidth3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenWidth3.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenWidth3.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenWidth3.Location = new System.Drawing.Point(0, 76);
            this.btnSelectShapePenWidth3.Size = new System.Drawing.Size(80, 36);
            this.btnSelectShapePenWidth3.Text = "4 px";
            this.btnSelectShapePenWidth3.UseVisualStyleBackColor = false;
            this.btnSelectShapePenWidth3.Name = "btnSelectShapePenWidth3";
            this.btnSelectShapePenWidth3.Click += new System.EventHandler(this.btnSelectShapePenWidth3_Click);
            this.btnSelectShapePenWidth3.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenWidth_MouseEnter);
            // 
            // btnSelectShapePenWidth4
            // 
            this.btnSelectShapePenWidth4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenWidth4.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenWidth4.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenWidth4.Location = new System.Drawing.Point(0, 114);
            this.btnSelectShapePenWidth4.Size = new System.Drawing.Size(80, 36);
            this.btnSelectShapePenWidth4.Text = "5 px";
            this.btnSelectShapePenWidth4.UseVisualStyleBackColor = false;
            this.btnSelectShapePenWidth4.Name = "btnSelectShapePenWidth4";
            this.btnSelectShapePenWidth4.Click += new System.EventHandler(this.btnSelectShapePenWidth4_Click);
            this.btnSelectShapePenWidth4.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenWidth_MouseEnter);
            // 
            // btnSelectShapePenWidth5
            // 
            this.btnSelectShapePenWidth5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenWidth5.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenWidth5.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenWidth5.Location = new System.Drawing.Point(0, 152);
            this.btnSelectShapePenWidth5.Size = new System.Drawing.Size(80, 36);
            this.btnSelectShapePenWidth5.Text = "6 px";
            this.btnSelectShapePenWidth5.UseVisualStyleBackColor = false;
            this.btnSelectShapePenWidth5.Name = "btnSelectShapePenWidth5";
            this.btnSelectShapePenWidth5.Click += new System.EventHandler(this.btnSelectShapePenWidth5_Click);
            this.btnSelectShapePenWidth5.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenWidth_MouseEnter);
            // 
            // panelRightMouseClickPenStyle
            // 
            this.panelRightMouseClickPenStyle.BackColor = System.Drawing.Color.White;
            this.panelRightMouseClickPenStyle.Location = new System.Drawing.Point(0, 0);
            this.panelRightMouseClickPenStyle.Size = new System.Drawing.Size(102, 154);
            this.panelRightMouseClickPenStyle.Visible = false;
            this.panelRightMouseClickPenStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRightMouseClickPenStyle.Controls.Add(this.btnSelectShapePenLine);
            this.panelRightMouseClickPenStyle.Controls.Add(this.btnSelectShapePenDotDash);
            this.panelRightMouseClickPenStyle.Controls.Add(this.btnSelectShapePenDash);
            this.panelRightMouseClickPenStyle.Controls.Add(this.btnSelectShapePenLongDotDash);
            this.panelRightMouseClickPenStyle.Name = "panelRightMouseClickPenStyle";
            this.panelRightMouseClickPenStyle.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenStyle_MouseEnter);
            this.panelRightMouseClickPenStyle.MouseLeave += new System.EventHandler(this.panelRightMouseClickPenStyle_MouseLeave);
            // 
            // btnSelectShapePenLine
            // 
            this.btnSelectShapePenLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenLine.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenLine.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenLine.Location = new System.Drawing.Point(0, 0);
            this.btnSelectShapePenLine.Size = new System.Drawing.Size(100, 36);
            this.btnSelectShapePenLine.Text = "实线";
            this.btnSelectShapePenLine.UseVisualStyleBackColor = false;
            this.btnSelectShapePenLine.Name = "btnSelectShapePenLine";
            this.btnSelectShapePenLine.Click += new System.EventHandler(this.btnSelectShapePenLine_Click);
            this.btnSelectShapePenLine.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenStyle_MouseEnter);
            // 
            // btnSelectShapePenDotDash
            // 
            this.btnSelectShapePenDotDash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenDotDash.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenDotDash.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenDotDash.Location = new System.Drawing.Point(0, 38);
            this.btnSelectShapePenDotDash.Size = new System.Drawing.Size(100, 36);
            this.btnSelectShapePenDotDash.Text = "双点划线";
            this.btnSelectShapePenDotDash.UseVisualStyleBackColor = false;
            this.btnSelectShapePenDotDash.Name = "btnSelectShapePenDotDash";
            this.btnSelectShapePenDotDash.Click += new System.EventHandler(this.btnSelectShapePenDotDash_Click);
            this.btnSelectShapePenDotDash.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenStyle_MouseEnter);
            // 
            // btnSelectShapePenDash
            // 
            this.btnSelectShapePenDash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenDash.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenDash.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenDash.Location = new System.Drawing.Point(0, 76);
            this.btnSelectShapePenDash.Size = new System.Drawing.Size(100, 36);
            this.btnSelectShapePenDash.Text = "虚线";
            this.btnSelectShapePenDash.UseVisualStyleBackColor = false;
            this.btnSelectShapePenDash.Name = "btnSelectShapePenDash";
            this.btnSelectShapePenDash.Click += new System.EventHandler(this.btnSelectShapePenDash_Click);
            this.btnSelectShapePenDash.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenStyle_MouseEnter);
            // 
            // btnSelectShapePenLongDotDash
            // 
            this.btnSelectShapePenLongDotDash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectShapePenLongDotDash.FlatAppearance.BorderSize = 0;
            this.btnSelectShapePenLongDotDash.BackColor = System.Drawing.Color.White;
            this.btnSelectShapePenLongDotDash.Location = new System.Drawing.Point(0, 114);
            this.btnSelectShapePenLongDotDash.Size = new System.Drawing.Size(100, 36);
            this.btnSelectShapePenLongDotDash.Text = "点划线";
            this.btnSelectShapePenLongDotDash.UseVisualStyleBackColor = false;
            this.btnSelectShapePenLongDotDash.Name = "btnSelectShapePenLongDotDash";
            this.btnSelectShapePenLongDotDash.Click += new System.EventHandler(this.btnSelectShapePenLongDotDash_Click);
            this.btnSelectShapePenLongDotDash.MouseEnter += new System.EventHandler(this.panelRightMouseClickPenStyle_MouseEnter);
            // 
            // graphicsPanel
            // 
            this.graphicsPanel.BackColor = System.Drawing.Color.White;
            this.graphicsPanel.Location = new System.Drawing.Point(560, 640);
            this.graphicsPanel.Size = new System.Drawing.Size(560, 330);
            this.graphicsPanel.Visible = false;
            this.graphicsPanel.Controls.Add(this.btnGraphicCircle);
            this.graphicsPanel.Controls.Add(this.btnGraphicEllipse);
            this.graphicsPanel.Controls.Add(this.btnGraphicRectangle);
            this.graphicsPanel.Controls.Add(this.btnGraphicSquare);
            this.graphicsPanel.Controls.Add(this.btnGraphicTriangle);
            this.graphicsPanel.Controls.Add(this.btnGraphicEquilateralTriangle);
            this.graphicsPanel.Controls.Add(this.btnGraphicRightTriangle);
            this.graphicsPanel.Controls.Add(this.btnGraphicSingleArrow);
            this.graphicsPanel.Controls.Add(this.btnGraphicDoubleArrow);
            this.graphicsPanel.Controls.Add(this.btnGraphicCurve);
            this.graphicsPanel.Controls.Add(this.lineBtn);
            this.graphicsPanel.Controls.Add(this.dashBtn);
            this.graphicsPanel.Controls.Add(this.btnCloseGraphicPanel);
            this.graphicsPanel.Controls.Add(this.btnPenColor);
            this.graphicsPanel.Controls.Add(this.btnFillColor);
            this.graphicsPanel.Controls.Add(this.btnColor1);
            this.graphicsPanel.Controls.Add(this.btnColor2);
            this.graphicsPanel.Controls.Add(this.btnColor3);
            this.graphicsPanel.Controls.Add(this.btnColor4);
            this.graphicsPanel.Controls.Add(this.btnColor5);
            this.graphicsPanel.Controls.Add(this.btnColor6);
            this.graphicsPanel.Controls.Add(this.btnColor7);
            this.graphicsPanel.Controls.Add(this.btnColor8);
            this.graphicsPanel.Controls.Add(this.btnColor9);
            this.graphicsPanel.Controls.Add(this.btnColor10);
            this.graphicsPanel.Controls.Add(this.btnColor11);
            this.graphicsPanel.Controls.Add(this.btnColor12);
            this.graphicsPanel.Controls.Add(this.picboxPenWidth);
            this.graphicsPanel.Controls.Add(this.trackBarPenWidth);
            this.graphicsPanel.Controls.Add(this.lablePenWidth);
            this.graphicsPanel.Name = "graphicsPanel";
            this.graphicsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.graphicsPanel_Paint);
            // 
            // btnGraphicCircle
            // 
            this.btnGraphicCircle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicCircle.FlatAppearance.BorderSize = 0;
            this.btnGraphicCircle.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicCircle.BackgroundImage = global::eBag.Properties.Resources.形状按钮_圆;
            this.btnGraphicCircle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicCircle.Location = new System.Drawing.Point(10, 10);
            this.btnGraphicCircle.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicCircle.UseVisualStyleBackColor = false;
            this.btnGraphicCircle.Name = "btnGraphicCircle";
            this.btnGraphicCircle.Click += new System.EventHandler(this.btnGraphicCircle_Click);
            // 
            // btnGraphicEllipse
            // 
            this.btnGraphicEllipse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicEllipse.FlatAppearance.BorderSize = 0;
            this.btnGraphicEllipse.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicEllipse.BackgroundImage = global::eBag.Properties.Resources.形状按钮_椭圆;
            this.btnGraphicEllipse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicEllipse.Location = new System.Drawing.Point(80, 10);
            this.btnGraphicEllipse.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicEllipse.UseVisualStyleBackColor = false;
            this.btnGraphicEllipse.Name = "btnGraphicEllipse";
            this.btnGraphicEllipse.Click += new System.EventHandler(this.btnGraphicEllipse_Click);
            // 
            // btnGraphicRectangle
            // 
            this.btnGraphicRectangle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicRectangle.FlatAppearance.BorderSize = 0;
            this.btnGraphicRectangle.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicRectangle.BackgroundImage = global::eBag.Properties.Resources.形状按钮_矩形;
            this.btnGraphicRectangle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicRectangle.Location = new System.Drawing.Point(150, 10);
            this.btnGraphicRectangle.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicRectangle.UseVisualStyleBackColor = false;
            this.btnGraphicRectangle.Name = "btnGraphicRectangle";
            this.btnGraphicRectangle.Click += new System.EventHandler(this.btnGraphicRectangle_Click);
            // 
            // btnGraphicSquare
            // 
            this.btnGraphicSquare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicSquare.FlatAppearance.BorderSize = 0;
            this.btnGraphicSquare.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicSquare.BackgroundImage = global::eBag.Properties.Resources.形状按钮_正方形;
            this.btnGraphicSquare.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicSquare.Location = new System.Drawing.Point(220, 10);
            this.btnGraphicSquare.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicSquare.UseVisualStyleBackColor = false;
            this.btnGraphicSquare.Name = "btnGraphicSquare";
            this.btnGraphicSquare.Click += new System.EventHandler(this.btnGraphicSquare_Click);
            // 
            // btnGraphicTriangle
            // 
            this.btnGraphicTriangle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicTriangle.FlatAppearance.BorderSize = 0;
            this.btnGraphicTriangle.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicTriangle.BackgroundImage = global::eBag.Properties.Resources.形状按钮_三角形;
            this.btnGraphicTriangle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicTriangle.Location = new System.Drawing.Point(290, 10);
            this.btnGraphicTriangle.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicTriangle.UseVisualStyleBackColor = false;
            this.btnGraphicTriangle.Name = "btnGraphicTriangle";
            this.btnGraphicTriangle.Click += new System.EventHandler(this.btnGraphicTriangle_Click);
            // 
            // btnGraphicEquilateralTriangle
            // 
            this.btnGraphicEquilateralTriangle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicEquilateralTriangle.FlatAppearance.BorderSize = 0;
            this.btnGraphicEquilateralTriangle.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicEquilateralTriangle.BackgroundImage = global::eBag.Properties.Resources.形状按钮_正三角形;
            this.btnGraphicEquilateralTriangle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicEquilateralTriangle.Location = new System.Drawing.Point(360, 10);
            this.btnGraphicEquilateralTriangle.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicEquilateralTriangle.UseVisualStyleBackColor = false;
            this.btnGraphicEquilateralTriangle.Name = "btnGraphicEquilateralTriangle";
            this.btnGraphicEquilateralTriangle.Click += new System.EventHandler(this.btnGraphicEquilateralTriangle_Click);
            // 
            // btnGraphicRightTriangle
            // 
            this.btnGraphicRightTriangle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicRightTriangle.FlatAppearance.BorderSize = 0;
            this.btnGraphicRightTriangle.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicRightTriangle.BackgroundImage = global::eBag.Properties.Resources.形状按钮_直角三角;
            this.btnGraphicRightTriangle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicRightTriangle.Location = new System.Drawing.Point(10, 80);
            this.btnGraphicRightTriangle.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicRightTriangle.UseVisualStyleBackColor = false;
            this.btnGraphicRightTriangle.Name = "btnGraphicRightTriangle";
            this.btnGraphicRightTriangle.Click += new System.EventHandler(this.btnGraphicRightTriangle_Click);
            // 
            // btnGraphicSingleArrow
            // 
            this.btnGraphicSingleArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicSingleArrow.FlatAppearance.BorderSize = 0;
            this.btnGraphicSingleArrow.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicSingleArrow.BackgroundImage = global::eBag.Properties.Resources.形状按钮_单箭头;
            this.btnGraphicSingleArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicSingleArrow.Location = new System.Drawing.Point(80, 80);
            this.btnGraphicSingleArrow.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicSingleArrow.UseVisualStyleBackColor = false;
            this.btnGraphicSingleArrow.Name = "btnGraphicSingleArrow";
            this.btnGraphicSingleArrow.Click += new System.EventHandler(this.btnGraphicSingleArrow_Click);
            // 
            // btnGraphicDoubleArrow
            // 
            this.btnGraphicDoubleArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicDoubleArrow.FlatAppearance.BorderSize = 0;
            this.btnGraphicDoubleArrow.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicDoubleArrow.BackgroundImage = global::eBag.Properties.Resources.形状按钮_双箭头;
            this.btnGraphicDoubleArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicDoubleArrow.Location = new System.Drawing.Point(150, 80);
            this.btnGraphicDoubleArrow.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicDoubleArrow.UseVisualStyleBackColor = false;
            this.btnGraphicDoubleArrow.Name = "btnGraphicDoubleArrow";
            this.btnGraphicDoubleArrow.Click += new System.EventHandler(this.btnGraphicDoubleArrow_Click);
            // 
            // btnGraphicCurve
            // 
            this.btnGraphicCurve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphicCurve.FlatAppearance.BorderSize = 0;
            this.btnGraphicCurve.BackColor = System.Drawing.Color.Transparent;
            this.btnGraphicCurve.BackgroundImage = global::eBag.Properties.Resources.形状按钮_曲线;
            this.btnGraphicCurve.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGraphicCurve.Location = new System.Drawing.Point(220, 80);
            this.btnGraphicCurve.Size = new System.Drawing.Size(60, 60);
            this.btnGraphicCurve.UseVisualStyleBackColor = false;
            this.btnGraphicCurve.Name = "btnGraphicCurve";
            this.btnGraphicCurve.Click += new System.EventHandler(this.btnGraphicCurve_Click);
            // 
            // lineBtn
            // 
            this.lineBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lineBtn.FlatAppearance.BorderSize = 0;
            this.lineBtn.BackColor = System.Drawing.Color.Transparent;
            this.lineBtn.BackgroundImage = global::eBag.Properties.Resources.形状按钮_线段;
            this.lineBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lineBtn.Location = new System.Drawing.Point(290, 80);
            this.lineBtn.Size = new System.Drawing.Size(60, 60);
            this.lineBtn.UseVisualStyleBackColor = false;
            this.lineBtn.Name = "lineBtn";
            this.lineBtn.Click += new System.EventHandler(this.lineBtn_Click);
            // 
            // dashBtn
            // 
            this.dashBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dashBtn.FlatAppearance.BorderSize = 0;
            this.dashBtn.BackColor = System.Drawing.Color.Transparent;
            this.dashBtn.BackgroundImage = global::eBag.Properties.Resources.形状按钮_虚线;
            this.dashBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dashBtn.Location = new System.Drawing.Point(360, 80);
            this.dashBtn.Size = new System.Drawing.Size(60, 60);
            this.dashBtn.UseVisualStyleBackColor = false;
            this.dashBtn.Name = "dashBtn";
            this.dashBtn.Click += new System.EventHandler(this.dashBtn_Click);
            // 
            // btnCloseGraphicPanel
            // 
            this.btnCloseGraphicPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseGraphicPanel.FlatAppearance.BorderSize = 0;
            this.btnCloseGraphicPanel.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseGraphicPanel.BackgroundImage = global::eBag.Properties.Resources.工具_关闭;
            this.btnCloseGraphicPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCloseGraphicPanel.Location = new System.Drawing.Point(520, 6);
            this.btnCloseGraphicPanel.Size = new System.Drawing.Size(32, 32);
            this.btnCloseGraphicPanel.UseVisualStyleBackColor = false;
            this.btnCloseGraphicPanel.Name = "btnCloseGraphicPanel";
            this.btnCloseGraphicPanel.Click += new System.EventHandler(this.btnCloseGraphicPanel_Click);
            // 
            // btnPenColor
            // 
            this.btnPenColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenColor.FlatAppearance.BorderSize = 0;
            this.btnPenColor.BackColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.btnPenColor.Location = new System.Drawing.Point(10, 160);
            this.btnPenColor.Size = new System.Drawing.Size(120, 36);
            this.btnPenColor.Text = "线条颜色";
            this.btnPenColor.UseVisualStyleBackColor = false;
            this.btnPenColor.Name = "btnPenColor";
            this.btnPenColor.Click += new System.EventHandler(this.btnPenColor_Click);
            // 
            // btnFillColor
            // 
            this.btnFillColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFillColor.FlatAppearance.BorderSize = 0;
            this.btnFillColor.BackColor = System.Drawing.Color.White;
            this.btnFillColor.Location = new System.Drawing.Point(140, 160);
            this.btnFillColor.Size = new System.Drawing.Size(120, 36);
            this.btnFillColor.Text = "填充颜色";
            this.btnFillColor.UseVisualStyleBackColor = false;
            this.btnFillColor.Name = "btnFillColor";
            this.btnFillColor.Click += new System.EventHandler(this.btnFillColor_Click);
            // 
            // btnColor1
            // 
            this.btnColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor1.FlatAppearance.BorderSize = 1;
            this.btnColor1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnColor1.Location = new System.Drawing.Point(10, 210);
            this.btnColor1.Size = new System.Drawing.Size(36, 36);
            this.btnColor1.UseVisualStyleBackColor = false;
            this.btnColor1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor1.Name = "btnColor1";
            this.btnColor1.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor2
            // 
            this.btnColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor2.FlatAppearance.BorderSize = 1;
            this.btnColor2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnColor2.Location = new System.Drawing.Point(54, 210);
            this.btnColor2.Size = new System.Drawing.Size(36, 36);
            this.btnColor2.UseVisualStyleBackColor = false;
            this.btnColor2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor2.Name = "btnColor2";
            this.btnColor2.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor3
            // 
            this.btnColor3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor3.FlatAppearance.BorderSize = 1;
            this.btnColor3.BackColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.btnColor3.Location = new System.Drawing.Point(98, 210);
            this.btnColor3.Size = new System.Drawing.Size(36, 36);
            this.btnColor3.UseVisualStyleBackColor = false;
            this.btnColor3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor3.Name = "btnColor3";
            this.btnColor3.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor4
            // 
            this.btnColor4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor4.FlatAppearance.BorderSize = 1;
            this.btnColor4.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.btnColor4.Location = new System.Drawing.Point(142, 210);
            this.btnColor4.Size = new System.Drawing.Size(36, 36);
            this.btnColor4.UseVisualStyleBackColor = false;
            this.btnColor4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor4.Name = "btnColor4";
            this.btnColor4.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor5
            // 
            this.btnColor5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor5.FlatAppearance.BorderSize = 1;
            this.btnColor5.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnColor5.Location = new System.Drawing.Point(186, 210);
            this.btnColor5.Size = new System.Drawing.Size(36, 36);
            this.btnColor5.UseVisualStyleBackColor = false;
            this.btnColor5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor5.Name = "btnColor5";
            this.btnColor5.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor6
            // 
            this.btnColor6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor6.FlatAppearance.BorderSize = 1;
            this.btnColor6.BackColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.btnColor6.Location = new System.Drawing.Point(230, 210);
            this.btnColor6.Size = new System.Drawing.Size(36, 36);
            this.btnColor6.UseVisualStyleBackColor = false;
            this.btnColor6.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor6.Name = "btnColor6";
            this.btnColor6.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor7
            // 
            this.btnColor7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor7.FlatAppearance.BorderSize = 1;
            this.btnColor7.BackColor = System.Drawing.Color.FromArgb(146, 208, 80);
            this.btnColor7.Location = new System.Drawing.Point(274, 210);
            this.btnColor7.Size = new System.Drawing.Size(36, 36);
            this.btnColor7.UseVisualStyleBackColor = false;
            this.btnColor7.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor7.Name = "btnColor7";
            this.btnColor7.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor8
            // 
            this.btnColor8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor8.FlatAppearance.BorderSize = 1;
            this.btnColor8.BackColor = System.Drawing.Color.FromArgb(0, 176, 80);
            this.btnColor8.Location = new System.Drawing.Point(318, 210);
            this.btnColor8.Size = new System.Drawing.Size(36, 36);
            this.btnColor8.UseVisualStyleBackColor = false;
            this.btnColor8.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor8.Name = "btnColor8";
            this.btnColor8.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor9
            // 
            this.btnColor9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor9.FlatAppearance.BorderSize = 1;
            this.btnColor9.BackColor = System.Drawing.Color.FromArgb(0, 176, 240);
            this.btnColor9.Location = new System.Drawing.Point(362, 210);
            this.btnColor9.Size = new System.Drawing.Size(36, 36);
            this.btnColor9.UseVisualStyleBackColor = false;
            this.btnColor9.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor9.Name = "btnColor9";
            this.btnColor9.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor10
            // 
            this.btnColor10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor10.FlatAppearance.BorderSize = 1;
            this.btnColor10.BackColor = System.Drawing.Color.FromArgb(0, 32, 192);
            this.btnColor10.Location = new System.Drawing.Point(406, 210);
            this.btnColor10.Size = new System.Drawing.Size(36, 36);
            this.btnColor10.UseVisualStyleBackColor = false;
            this.btnColor10.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor10.Name = "btnColor10";
            this.btnColor10.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor11
            // 
            this.btnColor11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor11.FlatAppearance.BorderSize = 1;
            this.btnColor11.BackColor = System.Drawing.Color.FromArgb(112, 48, 160);
            this.btnColor11.Location = new System.Drawing.Point(450, 210);
            this.btnColor11.Size = new System.Drawing.Size(36, 36);
            this.btnColor11.UseVisualStyleBackColor = false;
            this.btnColor11.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor11.Name = "btnColor11";
            this.btnColor11.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor12
            // 
            this.btnColor12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor12.FlatAppearance.BorderSize = 1;
            this.btnColor12.BackColor = System.Drawing.Color.FromArgb(255, 105, 180);
            this.btnColor12.Location = new System.Drawing.Point(494, 210);
            this.btnColor12.Size = new System.Drawing.Size(36, 36);
            this.btnColor12.UseVisualStyleBackColor = false;
            this.btnColor12.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnColor12.Name = "btnColor12";
            this.btnColor12.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // picboxPenWidth
            // 
            this.picboxPenWidth.Location = new System.Drawing.Point(10, 268);
            this.picboxPenWidth.Size = new System.Drawing.Size(33, 33);
            this.picboxPenWidth.Name = "picboxPenWidth";
            this.picboxPenWidth.Paint += new System.Windows.Forms.PaintEventHandler(this.picboxPenWidth_Paint);
            // 
            // trackBarPenWidth
            // 
            this.trackBarPenWidth.Location = new System.Drawing.Point(50, 265);
            this.trackBarPenWidth.Maximum = 20;
            this.trackBarPenWidth.Minimum = 1;
            this.trackBarPenWidth.Size = new System.Drawing.Size(400, 45);
            this.trackBarPenWidth.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarPenWidth.Value = 5;
            this.trackBarPenWidth.Name = "trackBarPenWidth";
            this.trackBarPenWidth.Scroll += new System.EventHandler(this.trackBarPenWidth_Scroll);
            // 
            // lablePenWidth
            // 
            this.lablePenWidth.Location = new System.Drawing.Point(460, 270);
            this.lablePenWidth.Size = new System.Drawing.Size(40, 24);
            this.lablePenWidth.Text = "5";
            this.lablePenWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lablePenWidth.Name = "lablePenWidth";
            // 
            // panelTool
            // 
            this.panelTool.BackColor = System.Drawing.Color.White;
            this.panelTool.Location = new System.Drawing.Point(620, 880);
            this.panelTool.Size = new System.Drawing.Size(520, 90);
            this.panelTool.Visible = false;
            this.panelTool.Controls.Add(this.angelRulerBtn);
            this.panelTool.Controls.Add(this.triangRulerBtn);
            this.panelTool.Controls.Add(this.btnTriangleRulerSecond);
            this.panelTool.Controls.Add(this.btnProtractor);
            this.panelTool.Controls.Add(this.compassesRulerBtn);
            this.panelTool.Controls.Add(this.btnClosePanelTool);
            this.panelTool.Name = "panelTool";
            // 
            // angelRulerBtn
            // 
            this.angelRulerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.angelRulerBtn.FlatAppearance.BorderSize = 0;
            this.angelRulerBtn.BackColor = System.Drawing.Color.Transparent;
            this.angelRulerBtn.Location = new System.Drawing.Point(10, 10);
            this.angelRulerBtn.Size = new System.Drawing.Size(80, 70);
            this.angelRulerBtn.Text = "直尺";
            this.angelRulerBtn.UseVisualStyleBackColor = false;
            this.angelRulerBtn.Name = "angelRulerBtn";
            this.angelRulerBtn.Click += new System.EventHandler(this.angelRulerBtn_Click);
            // 
            // triangRulerBtn
            // 
            this.triangRulerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.triangRulerBtn.FlatAppearance.BorderSize = 0;
            this.triangRulerBtn.BackColor = System.Drawing.Color.Transparent;
            this.triangRulerBtn.Location = new System.Drawing.Point(100, 10);
            this.triangRulerBtn.Size = new System.Drawing.Size(80, 70);
            this.triangRulerBtn.Text = "三角尺";
            this.triangRulerBtn.UseVisualStyleBackColor = false;
            this.triangRulerBtn.Name = "triangRulerBtn";
            this.triangRulerBtn.Click += new System.EventHandler(this.triangRulerBtn_Click);
            // 
            // btnTriangleRulerSecond
            // 
            this.btnTriangleRulerSecond.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTriangleRulerSecond.FlatAppearance.BorderSize = 0;
            this.btnTriangleRulerSecond.BackColor = System.Drawing.Color.Transparent;
            this.btnTriangleRulerSecond.Location = new System.Drawing.Point(190, 10);
            this.btnTriangleRulerSecond.Size = new System.Drawing.Size(80, 70);
            this.btnTriangleRulerSecond.Text = "等腰三角尺";
            this.btnTriangleRulerSecond.UseVisualStyleBackColor = false;
            this.btnTriangleRulerSecond.Name = "btnTriangleRulerSecond";
            this.btnTriangleRulerSecond.Click += new System.EventHandler(this.btnTriangleRulerSecond_Click);
            // 
            // btnProtractor
            // 
            this.btnProtractor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProtractor.FlatAppearance.BorderSize = 0;
            this.btnProtractor.BackColor = System.Drawing.Color.Transparent;
            this.btnProtractor.Location = new System.Drawing.Point(280, 10);
            this.btnProtractor.Size = new System.Drawing.Size(80, 70);
            this.btnProtractor.Text = "量角器";
            this.btnProtractor.UseVisualStyleBackColor = false;
            this.btnProtractor.Name = "btnProtractor";
            this.btnProtractor.Click += new System.EventHandler(this.btnProtractor_Click);
            // 
            // compassesRulerBtn
            // 
            this.compassesRulerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.compassesRulerBtn.FlatAppearance.BorderSize = 0;
            this.compassesRulerBtn.BackColor = System.Drawing.Color.Transparent;
            this.compassesRulerBtn.Location = new System.Drawing.Point(370, 10);
            this.compassesRulerBtn.Size = new System.Drawing.Size(80, 70);
            this.compassesRulerBtn.Text = "圆规";
            this.compassesRulerBtn.UseVisualStyleBackColor = false;
            this.compassesRulerBtn.Name = "compassesRulerBtn";
            this.compassesRulerBtn.Click += new System.EventHandler(this.compassesRulerBtn_Click);
            // 
            // btnClosePanelTool
            // 
            this.btnClosePanelTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClosePanelTool.FlatAppearance.BorderSize = 0;
            this.btnClosePanelTool.BackColor = System.Drawing.Color.Transparent;
            this.btnClosePanelTool.BackgroundImage = global::eBag.Properties.Resources.工具_关闭;
            this.btnClosePanelTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClosePanelTool.Location = new System.Drawing.Point(480, 6);
            this.btnClosePanelTool.Size = new System.Drawing.Size(32, 32);
            this.btnClosePanelTool.UseVisualStyleBackColor = false;
            this.btnClosePanelTool.Name = "btnClosePanelTool";
            this.btnClosePanelTool.Click += new System.EventHandler(this.btnClosePanelTool_Click);
            // 
            // panelInsert
            // 
            this.panelInsert.BackColor = System.Drawing.Color.White;
            this.panelInsert.Location = new System.Drawing.Point(900, 880);
            this.panelInsert.Size = new System.Drawing.Size(190, 90);
            this.panelInsert.Visible = false;
            this.panelInsert.Controls.Add(this.btnInsertImage);
            this.panelInsert.Controls.Add(this.btnInsertTextBox);
            this.panelInsert.Name = "panelInsert";
            // 
            // btnInsertImage
            // 
            this.btnInsertImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertImage.FlatAppearance.BorderSize = 0;
            this.btnInsertImage.BackColor = System.Drawing.Color.Transparent;
            this.btnInsertImage.Location = new System.Drawing.Point(10, 10);
            this.btnInsertImage.Size = new System.Drawing.Size(80, 70);
            this.btnInsertImage.Text = "图片";
            this.btnInsertImage.UseVisualStyleBackColor = false;
            this.btnInsertImage.Name = "btnInsertImage";
            this.btnInsertImage.Click += new System.EventHandler(this.btnInsertImage_Click);
            // 
            // btnInsertTextBox
            // 
            this.btnInsertTextBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertTextBox.FlatAppearance.BorderSize = 0;
            this.btnInsertTextBox.BackColor = System.Drawing.Color.Transparent;
            this.btnInsertTextBox.Location = new System.Drawing.Point(100, 10);
            this.btnInsertTextBox.Size = new System.Drawing.Size(80, 70);
            this.btnInsertTextBox.Text = "文本框";
            this.btnInsertTextBox.UseVisualStyleBackColor = false;
            this.btnInsertTextBox.Name = "btnInsertTextBox";
            this.btnInsertTextBox.Click += new System.EventHandler(this.btnInsertTextBox_Click);
            // 
            // panelOption
            // 
            this.panelOption.BackColor = System.Drawing.Color.White;
            this.panelOption.Location = new System.Drawing.Point(980, 880);
            this.panelOption.Size = new System.Drawing.Size(190, 90);
            this.panelOption.Visible = false;
            this.panelOption.Controls.Add(this.btnPrintScreen);
            this.panelOption.Controls.Add(this.btnDrawingBoardColor);
            this.panelOption.Name = "panelOption";
            // 
            // btnPrintScreen
            // 
            this.btnPrintScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintScreen.FlatAppearance.BorderSize = 0;
            this.btnPrintScreen.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintScreen.Location = new System.Drawing.Point(10, 10);
            this.btnPrintScreen.Size = new System.Drawing.Size(80, 70);
            this.btnPrintScreen.Text = "截图保存";
            this.btnPrintScreen.UseVisualStyleBackColor = false;
            this.btnPrintScreen.Name = "btnPrintScreen";
            this.btnPrintScreen.Click += new System.EventHandler(this.btnPrintScreen_Click);
            // 
            // btnDrawingBoardColor
            // 
            this.btnDrawingBoardColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor.FlatAppearance.BorderSize = 0;
            this.btnDrawingBoardColor.BackColor = System.Drawing.Color.Transparent;
            this.btnDrawingBoardColor.Location = new System.Drawing.Point(100, 10);
            this.btnDrawingBoardColor.Size = new System.Drawing.Size(80, 70);
            this.btnDrawingBoardColor.Text = "画板颜色";
            this.btnDrawingBoardColor.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor.Name = "btnDrawingBoardColor";
            this.btnDrawingBoardColor.Click += new System.EventHandler(this.btnDrawingBoardColor_Click);
            // 
            // panelDelete
            // 
            this.panelDelete.BackColor = System.Drawing.Color.White;
            this.panelDelete.Location = new System.Drawing.Point(1060, 870);
            this.panelDelete.Size = new System.Drawing.Size(300, 100);
            this.panelDelete.Visible = false;
            this.panelDelete.Controls.Add(this.btnClear);
            this.panelDelete.Controls.Add(this.labelEraserTitle);
            this.panelDelete.Controls.Add(this.trackBarEraserSize);
            this.panelDelete.Controls.Add(this.labelEraserSize);
            this.panelDelete.Name = "panelDelete";
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.BackgroundImage = global::eBag.Properties.Resources.清屏;
            this.btnClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClear.Location = new System.Drawing.Point(10, 10);
            this.btnClear.Size = new System.Drawing.Size(80, 80);
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // labelEraserTitle
            // 
            this.labelEraserTitle.Location = new System.Drawing.Point(100, 10);
            this.labelEraserTitle.Size = new System.Drawing.Size(150, 20);
            this.labelEraserTitle.Text = "橡皮擦大小";
            this.labelEraserTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEraserTitle.Name = "labelEraserTitle";
            // 
            // trackBarEraserSize
            // 
            this.trackBarEraserSize.Location = new System.Drawing.Point(100, 35);
            this.trackBarEraserSize.Maximum = 50;
            this.trackBarEraserSize.Minimum = 5;
            this.trackBarEraserSize.Size = new System.Drawing.Size(150, 45);
            this.trackBarEraserSize.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarEraserSize.Value = 10;
            this.trackBarEraserSize.Name = "trackBarEraserSize";
            this.trackBarEraserSize.Scroll += new System.EventHandler(this.trackBarEraserSize_Scroll);
            // 
            // labelEraserSize
            // 
            this.labelEraserSize.Location = new System.Drawing.Point(255, 45);
            this.labelEraserSize.Size = new System.Drawing.Size(40, 24);
            this.labelEraserSize.Text = "10";
            this.labelEraserSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEraserSize.Name = "labelEraserSize";
            // 
            // panelDrawingBoardColor
            // 
            this.panelDrawingBoardColor.BackColor = System.Drawing.Color.White;
            this.panelDrawingBoardColor.Location = new System.Drawing.Point(760, 465);
            this.panelDrawingBoardColor.Size = new System.Drawing.Size(400, 150);
            this.panelDrawingBoardColor.Visible = false;
            this.panelDrawingBoardColor.Controls.Add(this.labelDrawingBoardColor);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColorClose);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColor1);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColor2);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColor3);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColor4);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColor5);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColor6);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColor7);
            this.panelDrawingBoardColor.Controls.Add(this.btnDrawingBoardColor8);
            this.panelDrawingBoardColor.Name = "panelDrawingBoardColor";
            // 
            // labelDrawingBoardColor
            // 
            this.labelDrawingBoardColor.Location = new System.Drawing.Point(10, 10);
            this.labelDrawingBoardColor.Size = new System.Drawing.Size(120, 24);
            this.labelDrawingBoardColor.Text = "画板颜色";
            this.labelDrawingBoardColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDrawingBoardColor.Name = "labelDrawingBoardColor";
            // 
            // btnDrawingBoardColorClose
            // 
            this.btnDrawingBoardColorClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColorClose.FlatAppearance.BorderSize = 0;
            this.btnDrawingBoardColorClose.BackColor = System.Drawing.Color.Transparent;
            this.btnDrawingBoardColorClose.BackgroundImage = global::eBag.Properties.Resources.工具_关闭;
            this.btnDrawingBoardColorClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnDrawingBoardColorClose.Location = new System.Drawing.Point(360, 6);
            this.btnDrawingBoardColorClose.Size = new System.Drawing.Size(32, 32);
            this.btnDrawingBoardColorClose.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColorClose.Name = "btnDrawingBoardColorClose";
            this.btnDrawingBoardColorClose.Click += new System.EventHandler(this.btnDrawingBoardColorClose_Click);
            // 
            // btnDrawingBoardColor1
            // 
            this.btnDrawingBoardColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor1.FlatAppearance.BorderSize = 1;
            this.btnDrawingBoardColor1.BackColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.btnDrawingBoardColor1.Location = new System.Drawing.Point(10, 60);
            this.btnDrawingBoardColor1.Size = new System.Drawing.Size(40, 40);
            this.btnDrawingBoardColor1.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDrawingBoardColor1.Name = "btnDrawingBoardColor1";
            this.btnDrawingBoardColor1.Click += new System.EventHandler(this.btnDrawingBoardColorAll_Click);
            // 
            // btnDrawingBoardColor2
            // 
            this.btnDrawingBoardColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor2.FlatAppearance.BorderSize = 1;
            this.btnDrawingBoardColor2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDrawingBoardColor2.Location = new System.Drawing.Point(58, 60);
            this.btnDrawingBoardColor2.Size = new System.Drawing.Size(40, 40);
            this.btnDrawingBoardColor2.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDrawingBoardColor2.Name = "btnDrawingBoardColor2";
            this.btnDrawingBoardColor2.Click += new System.EventHandler(this.btnDrawingBoardColorAll_Click);
            // 
            // btnDrawingBoardColor3
            // 
            this.btnDrawingBoardColor3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor3.FlatAppearance.BorderSize = 1;
            this.btnDrawingBoardColor3.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnDrawingBoardColor3.Location = new System.Drawing.Point(106, 60);
            this.btnDrawingBoardColor3.Size = new System.Drawing.Size(40, 40);
            this.btnDrawingBoardColor3.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDrawingBoardColor3.Name = "btnDrawingBoardColor3";
            this.btnDrawingBoardColor3.Click += new System.EventHandler(this.btnDrawingBoardColorAll_Click);
            // 
            // btnDrawingBoardColor4
            // 
            this.btnDrawingBoardColor4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor4.FlatAppearance.BorderSize = 1;
            this.btnDrawingBoardColor4.BackColor = System.Drawing.Color.FromArgb(26, 77, 46);
            this.btnDrawingBoardColor4.Location = new System.Drawing.Point(154, 60);
            this.btnDrawingBoardColor4.Size = new System.Drawing.Size(40, 40);
            this.btnDrawingBoardColor4.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDrawingBoardColor4.Name = "btnDrawingBoardColor4";
            this.btnDrawingBoardColor4.Click += new System.EventHandler(this.btnDrawingBoardColorAll_Click);
            // 
            // btnDrawingBoardColor5
            // 
            this.btnDrawingBoardColor5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor5.FlatAppearance.BorderSize = 1;
            this.btnDrawingBoardColor5.BackColor = System.Drawing.Color.FromArgb(255, 250, 205);
            this.btnDrawingBoardColor5.Location = new System.Drawing.Point(202, 60);
            this.btnDrawingBoardColor5.Size = new System.Drawing.Size(40, 40);
            this.btnDrawingBoardColor5.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDrawingBoardColor5.Name = "btnDrawingBoardColor5";
            this.btnDrawingBoardColor5.Click += new System.EventHandler(this.btnDrawingBoardColorAll_Click);
            // 
            // btnDrawingBoardColor6
            // 
            this.btnDrawingBoardColor6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor6.FlatAppearance.BorderSize = 1;
            this.btnDrawingBoardColor6.BackColor = System.Drawing.Color.FromArgb(220, 235, 250);
            this.btnDrawingBoardColor6.Location = new System.Drawing.Point(250, 60);
            this.btnDrawingBoardColor6.Size = new System.Drawing.Size(40, 40);
            this.btnDrawingBoardColor6.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor6.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDrawingBoardColor6.Name = "btnDrawingBoardColor6";
            this.btnDrawingBoardColor6.Click += new System.EventHandler(this.btnDrawingBoardColorAll_Click);
            // 
            // btnDrawingBoardColor7
            // 
            this.btnDrawingBoardColor7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor7.FlatAppearance.BorderSize = 1;
            this.btnDrawingBoardColor7.BackColor = System.Drawing.Color.FromArgb(250, 225, 225);
            this.btnDrawingBoardColor7.Location = new System.Drawing.Point(298, 60);
            this.btnDrawingBoardColor7.Size = new System.Drawing.Size(40, 40);
            this.btnDrawingBoardColor7.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor7.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDrawingBoardColor7.Name = "btnDrawingBoardColor7";
            this.btnDrawingBoardColor7.Click += new System.EventHandler(this.btnDrawingBoardColorAll_Click);
            // 
            // btnDrawingBoardColor8
            // 
            this.btnDrawingBoardColor8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDrawingBoardColor8.FlatAppearance.BorderSize = 1;
            this.btnDrawingBoardColor8.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnDrawingBoardColor8.Location = new System.Drawing.Point(346, 60);
            this.btnDrawingBoardColor8.Size = new System.Drawing.Size(40, 40);
            this.btnDrawingBoardColor8.UseVisualStyleBackColor = false;
            this.btnDrawingBoardColor8.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDrawingBoardColor8.Name = "btnDrawingBoardColor8";
            this.btnDrawingBoardColor8.Click += new System.EventHandler(this.btnDrawingBoardColorAll_Click);
            // 
            // panelSubjectTool
            // 
            this.panelSubjectTool.BackColor = System.Drawing.Color.White;
            this.panelSubjectTool.Location = new System.Drawing.Point(460, 390);
            this.panelSubjectTool.Size = new System.Drawing.Size(1000, 580);
            this.panelSubjectTool.Visible = false;
            this.panelSubjectTool.Controls.Add(this.btnChangeSubject);
            this.panelSubjectTool.Controls.Add(this.btnClosePanelSubjectTool);
            this.panelSubjectTool.Controls.Add(this.panelSubjectOption);
            this.panelSubjectTool.Controls.Add(this.panelChineseTool);
            this.panelSubjectTool.Controls.Add(this.panelMathTool);
            this.panelSubjectTool.Controls.Add(this.panelEnglishTool);
            this.panelSubjectTool.Controls.Add(this.otherSubjectPanel);
            this.panelSubjectTool.Name = "panelSubjectTool";
            // 
            // btnChangeSubject
            // 
            this.btnChangeSubject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChangeSubject.FlatAppearance.BorderSize = 0;
            this.btnChangeSubject.BackColor = System.Drawing.Color.White;
            this.btnChangeSubject.Location = new System.Drawing.Point(10, 10);
            this.btnChangeSubject.Size = new System.Drawing.Size(160, 40);
            this.btnChangeSubject.Text = "数学学科";
            this.btnChangeSubject.UseVisualStyleBackColor = false;
            this.btnChangeSubject.Name = "btnChangeSubject";
            this.btnChangeSubject.Click += new System.EventHandler(this.btnChangeSubject_Click);
            // 
            // btnClosePanelSubjectTool
            // 
            this.btnClosePanelSubjectTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClosePanelSubjectTool.FlatAppearance.BorderSize = 0;
            this.btnClosePanelSubjectTool.BackColor = System.Drawing.Color.Transparent;
            this.btnClosePanelSubjectTool.BackgroundImage = global::eBag.Properties.Resources.学科_关闭;
            this.btnClosePanelSubjectTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClosePanelSubjectTool.Location = new System.Drawing.Point(958, 6);
            this.btnClosePanelSubjectTool.Size = new System.Drawing.Size(36, 36);
            this.btnClosePanelSubjectTool.UseVisualStyleBackColor = false;
            this.btnClosePanelSubjectTool.Name = "btnClosePanelSubjectTool";
            this.btnClosePanelSubjectTool.Click += new System.EventHandler(this.btnClosePanelSubjectTool_Click);
            // 
            // panelSubjectOption
            // 
            this.panelSubjectOption.BackColor = System.Drawing.Color.White;
            this.panelSubjectOption.Location = new System.Drawing.Point(10, 55);
            this.panelSubjectOption.Size = new System.Drawing.Size(500, 300);
            this.panelSubjectOption.Visible = false;
            this.panelSubjectOption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSubjectOption.Controls.Add(this.ucListView2);
            this.panelSubjectOption.Controls.Add(this.btnsubjectPhysical);
            this.panelSubjectOption.Controls.Add(this.btnsubjectHistory);
            this.panelSubjectOption.Controls.Add(this.btnsubjectGeography);
            this.panelSubjectOption.Controls.Add(this.btnsubjectBiological);
            this.panelSubjectOption.Name = "panelSubjectOption";
            this.panelSubjectOption.VisibleChanged += new System.EventHandler(this.panelSubjectOption_VisibleChanged);
            // 
            // ucListView2
            // 
            this.ucListView2.BackColor = System.Drawing.Color.White;
            this.ucListView2.ItemType = typeof(HZH_Controls.Controls.UCListSubjectItem);
            this.ucListView2.Location = new System.Drawing.Point(0, 0);
            this.ucListView2.Size = new System.Drawing.Size(498, 240);
            this.ucListView2.Name = "ucListView2";
            // 
            // btnsubjectPhysical
            // 
            this.btnsubjectPhysical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsubjectPhysical.FlatAppearance.BorderSize = 0;
            this.btnsubjectPhysical.BackColor = System.Drawing.Color.White;
            this.btnsubjectPhysical.Location = new System.Drawing.Point(10, 250);
            this.btnsubjectPhysical.Size = new System.Drawing.Size(110, 40);
            this.btnsubjectPhysical.Text = "物理";
            this.btnsubjectPhysical.UseVisualStyleBackColor = false;
            this.btnsubjectPhysical.Name = "btnsubjectPhysical";
            this.btnsubjectPhysical.Click += new System.EventHandler(this.btnsubjectPhysical_Click);
            // 
            // btnsubjectHistory
            // 
            this.btnsubjectHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsubjectHistory.FlatAppearance.BorderSize = 0;
            this.btnsubjectHistory.BackColor = System.Drawing.Color.White;
            this.btnsubjectHistory.Location = new System.Drawing.Point(130, 250);
            this.btnsubjectHistory.Size = new System.Drawing.Size(110, 40);
            this.btnsubjectHistory.Text = "历史";
            this.btnsubjectHistory.UseVisualStyleBackColor = false;
            this.btnsubjectHistory.Name = "btnsubjectHistory";
            this.btnsubjectHistory.Click += new System.EventHandler(this.btnsubjectHistory_Click);
            // 
            // btnsubjectGeography
            // 
            this.btnsubjectGeography.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsubjectGeography.FlatAppearance.BorderSize = 0;
            this.btnsubjectGeography.BackColor = System.Drawing.Color.White;
            this.btnsubjectGeography.Location = new System.Drawing.Point(250, 250);
            this.btnsubjectGeography.Size = new System.Drawing.Size(110, 40);
            this.btnsubjectGeography.Text = "地理";
            this.btnsubjectGeography.UseVisualStyleBackColor = false;
            this.btnsubjectGeography.Name = "btnsubjectGeography";
            this.btnsubjectGeography.Click += new System.EventHandler(this.btnsubjectGeography_Click);
            // 
            // btnsubjectBiological
            // 
            this.btnsubjectBiological.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsubjectBiological.FlatAppearance.BorderSize = 0;
            this.btnsubjectBiological.BackColor = System.Drawing.Color.White;
            this.btnsubjectBiological.Location = new System.Drawing.Point(370, 250);
            this.btnsubjectBiological.Size = new System.Drawing.Size(110, 40);
            this.btnsubjectBiological.Text = "生物";
            this.btnsubjectBiological.UseVisualStyleBackColor = false;
            this.btnsubjectBiological.Name = "btnsubjectBiological";
            this.btnsubjectBiological.Click += new System.EventHandler(this.btnsubjectBiological_Click);
            // 
            // panelChineseTool
            // 
            this.panelChineseTool.BackColor = System.Drawing.Color.White;
            this.panelChineseTool.Location = new System.Drawing.Point(10, 60);
            this.panelChineseTool.Size = new System.Drawing.Size(980, 510);
            this.panelChineseTool.Visible = false;
            this.panelChineseTool.Controls.Add(this.btnChineseToolNone);
            this.panelChineseTool.Controls.Add(this.btnChineseToolMatts);
            this.panelChineseTool.Controls.Add(this.btnChineseToolGrid);
            this.panelChineseTool.Controls.Add(this.btnChineseToolComposition);
            this.panelChineseTool.Controls.Add(this.btnChineseToolPinyin);
            this.panelChineseTool.Controls.Add(this.btnChineseToolNotebook);
            this.panelChineseTool.Controls.Add(this.btnChineseToolNewWordBook);
            this.panelChineseTool.Controls.Add(this.btnChineseToolMinusculeManuscripts);
            this.panelChineseTool.Controls.Add(this.chineseMatrial);
            this.panelChineseTool.Name = "panelChineseTool";
            // 
            // btnChineseToolNone
            // 
            this.btnChineseToolNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChineseToolNone.FlatAppearance.BorderSize = 0;
            this.btnChineseToolNone.BackColor = System.Drawing.Color.Transparent;
            this.btnChineseToolNone.Location = new System.Drawing.Point(10, 10);
            this.btnChineseToolNone.Size = new System.Drawing.Size(110, 110);
            this.btnChineseToolNone.Text = "无";
            this.btnChineseToolNone.UseVisualStyleBackColor = false;
            this.btnChineseToolNone.Name = "btnChineseToolNone";
            this.btnChineseToolNone.Click += new System.EventHandler(this.btnChineseToolNone_Click);
            // 
            // btnChineseToolMatts
            // 
            this.btnChineseToolMatts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChineseToolMatts.FlatAppearance.BorderSize = 0;
            this.btnChineseToolMatts.BackColor = System.Drawing.Color.Transparent;
            this.btnChineseToolMatts.BackgroundImage = global::eBag.Properties.Resources.田字格本;
            this.btnChineseToolMatts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnChineseToolMatts.Location = new System.Drawing.Point(130, 10);
            this.btnChineseToolMatts.Size = new System.Drawing.Size(110, 110);
            this.btnChineseToolMatts.UseVisualStyleBackColor = false;
            this.btnChineseToolMatts.Name = "btnChineseToolMatts";
            this.btnChineseToolMatts.Click += new System.EventHandler(this.btnChineseToolMatts_Click);
            // 
            // btnChineseToolGrid
            // 
            this.btnChineseToolGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChineseToolGrid.FlatAppearance.BorderSize = 0;
            this.btnChineseToolGrid.BackColor = System.Drawing.Color.Transparent;
            this.btnChineseToolGrid.BackgroundImage = global::eBag.Properties.Resources.米字格;
            this.btnChineseToolGrid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnChineseToolGrid.Location = new System.Drawing.Point(250, 10);
            this.btnChineseToolGrid.Size = new System.Drawing.Size(110, 110);
            this.btnChineseToolGrid.UseVisualStyleBackColor = false;
            this.btnChineseToolGrid.Name = "btnChineseToolGrid";
            this.btnChineseToolGrid.Click += new System.EventHandler(this.btnChineseToolGrid_Click);
            // 
            // btnChineseToolComposition
            // 
            this.btnChineseToolComposition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChineseToolComposition.FlatAppearance.BorderSize = 0;
            this.btnChineseToolComposition.BackColor = System.Drawing.Color.Transparent;
            this.btnChineseToolComposition.BackgroundImage = global::eBag.Properties.Resources.作文本;
            this.btnChineseToolComposition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnChineseToolComposition.Location = new System.Drawing.Point(370, 10);
            this.btnChineseToolComposition.Size = new System.Drawing.Size(110, 110);
            this.btnChineseToolComposition.UseVisualStyleBackColor = false;
            this.btnChineseToolComposition.Name = "btnChineseToolComposition";
            this.btnChineseToolComposition.Click += new System.EventHandler(this.btnChineseToolComposition_Click);
            // 
            // btnChineseToolPinyin
            // 
            this.btnChineseToolPinyin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChineseToolPinyin.FlatAppearance.BorderSize = 0;
            this.btnChineseToolPinyin.BackColor = System.Drawing.Color.Transparent;
            this.btnChineseToolPinyin.BackgroundImage = global::eBag.Properties.Resources.拼音本;
            this.btnChineseToolPinyin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnChineseToolPinyin.Location = new System.Drawing.Point(490, 10);
            this.btnChineseToolPinyin.Size = new System.Drawing.Size(110, 110);
            this.btnChineseToolPinyin.UseVisualStyleBackColor = false;
            this.btnChineseToolPinyin.Name = "btnChineseToolPinyin";
            this.btnChineseToolPinyin.Click += new System.EventHandler(this.btnChineseToolPinyin_Click);
            // 
            // btnChineseToolNotebook
            // 
            this.btnChineseToolNotebook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChineseToolNotebook.FlatAppearance.BorderSize = 0;
            this.btnChineseToolNotebook.BackColor = System.Drawing.Color.Transparent;
            this.btnChineseToolNotebook.BackgroundImage = global::eBag.Properties.Resources.笔记本;
            this.btnChineseToolNotebook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnChineseToolNotebook.Location = new System.Drawing.Point(610, 10);
            this.btnChineseToolNotebook.Size = new System.Drawing.Size(110, 110);
            this.btnChineseToolNotebook.UseVisualStyleBackColor = false;
            this.btnChineseToolNotebook.Name = "btnChineseToolNotebook";
            this.btnChineseToolNotebook.Click += new System.EventHandler(this.btnChineseToolNotebook_Click);
            // 
            // btnChineseToolNewWordBook
            // 
            this.btnChineseToolNewWordBook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChineseToolNewWordBook.FlatAppearance.BorderSize = 0;
            this.btnChineseToolNewWordBook.BackColor = System.Drawing.Color.Transparent;
            this.btnChineseToolNewWordBook.BackgroundImage = global::eBag.Properties.Resources.生字本;
            this.btnChineseToolNewWordBook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnChineseToolNewWordBook.Location = new System.Drawing.Point(730, 10);
            this.btnChineseToolNewWordBook.Size = new System.Drawing.Size(110, 110);
            this.btnChineseToolNewWordBook.UseVisualStyleBackColor = false;
            this.btnChineseToolNewWordBook.Name = "btnChineseToolNewWordBook";
            this.btnChineseToolNewWordBook.Click += new System.EventHandler(this.btnChineseToolNewWordBook_Click);
            // 
            // btnChineseToolMinusculeManuscripts
            // 
            this.btnChineseToolMinusculeManuscripts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChineseToolMinusculeManuscripts.FlatAppearance.BorderSize = 0;
            this.btnChineseToolMinusculeManuscripts.BackColor = System.Drawing.Color.Transparent;
            this.btnChineseToolMinusculeManuscripts.BackgroundImage = global::eBag.Properties.Resources.小楷本;
            this.btnChineseToolMinusculeManuscripts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnChineseToolMinusculeManuscripts.Location = new System.Drawing.Point(850, 10);
            this.btnChineseToolMinusculeManuscripts.Size = new System.Drawing.Size(110, 110);
            this.btnChineseToolMinusculeManuscripts.UseVisualStyleBackColor = false;
            this.btnChineseToolMinusculeManuscripts.Name = "btnChineseToolMinusculeManuscripts";
            this.btnChineseToolMinusculeManuscripts.Click += new System.EventHandler(this.btnChineseToolMinusculeManuscripts_Click);
            // 
            // chineseMatrial
            // 
            this.chineseMatrial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chineseMatrial.FlatAppearance.BorderSize = 0;
            this.chineseMatrial.BackColor = System.Drawing.Color.White;
            this.chineseMatrial.Location = new System.Drawing.Point(10, 140);
            this.chineseMatrial.Size = new System.Drawing.Size(160, 50);
            this.chineseMatrial.Text = "语文素材";
            this.chineseMatrial.UseVisualStyleBackColor = false;
            this.chineseMatrial.Name = "chineseMatrial";
            this.chineseMatrial.Click += new System.EventHandler(this.chineseMatrial_Click);
            // 
            // panelMathTool
            // 
            this.panelMathTool.BackColor = System.Drawing.Color.White;
            this.panelMathTool.Location = new System.Drawing.Point(10, 60);
            this.panelMathTool.Size = new System.Drawing.Size(980, 510);
            this.panelMathTool.Controls.Add(this.ucListView1);
            this.panelMathTool.Controls.Add(this.btnMathToolLineSegment);
            this.panelMathTool.Controls.Add(this.btnMathToolGeometryLineSegment);
            this.panelMathTool.Controls.Add(this.btnMathToolSingleArrow);
            this.panelMathTool.Controls.Add(this.btnMathToolDoubleArrow);
            this.panelMathTool.Controls.Add(this.btnMathToolAngle);
            this.panelMathTool.Controls.Add(this.btnMathToolArc);
            this.panelMathTool.Controls.Add(this.btnMathToolEllipse);
            this.panelMathTool.Controls.Add(this.btnMathToolEquilateralTriangle);
            this.panelMathTool.Controls.Add(this.btnMathToolGeometryTriangle);
            this.panelMathTool.Controls.Add(this.btnMathToolSquare);
            this.panelMathTool.Controls.Add(this.btnMathToolQuadrilateral);
            this.panelMathTool.Controls.Add(this.btnMathToolParallelogram);
            this.panelMathTool.Controls.Add(this.btnMathToolDiamond);
            this.panelMathTool.Controls.Add(this.btnMathToolIsoscelesTrapezoid);
            this.panelMathTool.Controls.Add(this.btnMathToolPentagon);
            this.panelMathTool.Controls.Add(this.btnMathToolRegularPentagon);
            this.panelMathTool.Controls.Add(this.btnMathToolRegularHexagonal);
            this.panelMathTool.Controls.Add(this.btnMathToolRegularHeptagon);
            this.panelMathTool.Controls.Add(this.btnMathToolRegularOctagon);
            this.panelMathTool.Controls.Add(this.roundBtn);
            this.panelMathTool.Controls.Add(this.retangleBtn);
            this.panelMathTool.Controls.Add(this.rightAngleTriangleBtn);
            this.panelMathTool.Controls.Add(this.cylinderBtn);
            this.panelMathTool.Controls.Add(this.cuboidBtn);
            this.panelMathTool.Controls.Add(this.cubeBtn);
            this.panelMathTool.Controls.Add(this.appleBtn);
            this.panelMathTool.Controls.Add(this.pearBtn);
            this.panelMathTool.Controls.Add(this.bananaBtn);
            this.panelMathTool.Controls.Add(this.mathMaterial);
            this.panelMathTool.Name = "panelMathTool";
            // 
            // ucListView1
            // 
            this.ucListView1.BackColor = System.Drawing.Color.White;
            this.ucListView1.ItemType = typeof(HZH_Controls.Controls.UCListViewItem);
            this.ucListView1.Location = new System.Drawing.Point(0, 0);
            this.ucListView1.Size = new System.Drawing.Size(980, 230);
            this.ucListView1.Name = "ucListView1";
            // 
            // btnMathToolLineSegment
            // 
            this.btnMathToolLineSegment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolLineSegment.FlatAppearance.BorderSize = 0;
            this.btnMathToolLineSegment.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolLineSegment.Location = new System.Drawing.Point(10, 240);
            this.btnMathToolLineSegment.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolLineSegment.Text = "线段";
            this.btnMathToolLineSegment.UseVisualStyleBackColor = false;
            this.btnMathToolLineSegment.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolLineSegment.Name = "btnMathToolLineSegment";
            this.btnMathToolLineSegment.Click += new System.EventHandler(this.btnMathToolLineSegment_Click);
            // 
            // btnMathToolGeometryLineSegment
            // 
            this.btnMathToolGeometryLineSegment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolGeometryLineSegment.FlatAppearance.BorderSize = 0;
            this.btnMathToolGeometryLineSegment.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolGeometryLineSegment.Location = new System.Drawing.Point(78, 240);
            this.btnMathToolGeometryLineSegment.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolGeometryLineSegment.Text = "几何线段";
            this.btnMathToolGeometryLineSegment.UseVisualStyleBackColor = false;
            this.btnMathToolGeometryLineSegment.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolGeometryLineSegment.Name = "btnMathToolGeometryLineSegment";
            this.btnMathToolGeometryLineSegment.Click += new System.EventHandler(this.btnMathToolGeometryLineSegment_Click);
            // 
            // btnMathToolSingleArrow
            // 
            this.btnMathToolSingleArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolSingleArrow.FlatAppearance.BorderSize = 0;
            this.btnMathToolSingleArrow.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolSingleArrow.Location = new System.Drawing.Point(146, 240);
            this.btnMathToolSingleArrow.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolSingleArrow.Text = "单箭头";
            this.btnMathToolSingleArrow.UseVisualStyleBackColor = false;
            this.btnMathToolSingleArrow.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolSingleArrow.Name = "btnMathToolSingleArrow";
            this.btnMathToolSingleArrow.Click += new System.EventHandler(this.btnMathToolSingleArrow_Click);
            // 
            // btnMathToolDoubleArrow
            // 
            this.btnMathToolDoubleArrow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolDoubleArrow.FlatAppearance.BorderSize = 0;
            this.btnMathToolDoubleArrow.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolDoubleArrow.Location = new System.Drawing.Point(214, 240);
            this.btnMathToolDoubleArrow.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolDoubleArrow.Text = "双箭头";
            this.btnMathToolDoubleArrow.UseVisualStyleBackColor = false;
            this.btnMathToolDoubleArrow.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolDoubleArrow.Name = "btnMathToolDoubleArrow";
            this.btnMathToolDoubleArrow.Click += new System.EventHandler(this.btnMathToolDoubleArrow_Click);
            // 
            // btnMathToolAngle
            // 
            this.btnMathToolAngle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolAngle.FlatAppearance.BorderSize = 0;
            this.btnMathToolAngle.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolAngle.Location = new System.Drawing.Point(282, 240);
            this.btnMathToolAngle.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolAngle.Text = "角";
            this.btnMathToolAngle.UseVisualStyleBackColor = false;
            this.btnMathToolAngle.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolAngle.Name = "btnMathToolAngle";
            this.btnMathToolAngle.Click += new System.EventHandler(this.btnMathToolAngle_Click);
            // 
            // btnMathToolArc
            // 
            this.btnMathToolArc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolArc.FlatAppearance.BorderSize = 0;
            this.btnMathToolArc.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolArc.Location = new System.Drawing.Point(350, 240);
            this.btnMathToolArc.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolArc.Text = "弧";
            this.btnMathToolArc.UseVisualStyleBackColor = false;
            this.btnMathToolArc.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolArc.Name = "btnMathToolArc";
            this.btnMathToolArc.Click += new System.EventHandler(this.btnMathToolArc_Click);
            // 
            // btnMathToolEllipse
            // 
            this.btnMathToolEllipse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolEllipse.FlatAppearance.BorderSize = 0;
            this.btnMathToolEllipse.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolEllipse.Location = new System.Drawing.Point(418, 240);
            this.btnMathToolEllipse.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolEllipse.Text = "椭圆";
            this.btnMathToolEllipse.UseVisualStyleBackColor = false;
            this.btnMathToolEllipse.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolEllipse.Name = "btnMathToolEllipse";
            this.btnMathToolEllipse.Click += new System.EventHandler(this.btnMathToolEllipse_Click);
            // 
            // btnMathToolEquilateralTriangle
            // 
            this.btnMathToolEquilateralTriangle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolEquilateralTriangle.FlatAppearance.BorderSize = 0;
            this.btnMathToolEquilateralTriangle.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolEquilateralTriangle.Location = new System.Drawing.Point(486, 240);
            this.btnMathToolEquilateralTriangle.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolEquilateralTriangle.Text = "正三角形";
            this.btnMathToolEquilateralTriangle.UseVisualStyleBackColor = false;
            this.btnMathToolEquilateralTriangle.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolEquilateralTriangle.Name = "btnMathToolEquilateralTriangle";
            this.btnMathToolEquilateralTriangle.Click += new System.EventHandler(this.btnMathToolEquilateralTriangle_Click);
            // 
            // btnMathToolGeometryTriangle
            // 
            this.btnMathToolGeometryTriangle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolGeometryTriangle.FlatAppearance.BorderSize = 0;
            this.btnMathToolGeometryTriangle.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolGeometryTriangle.Location = new System.Drawing.Point(554, 240);
            this.btnMathToolGeometryTriangle.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolGeometryTriangle.Text = "三角形";
            this.btnMathToolGeometryTriangle.UseVisualStyleBackColor = false;
            this.btnMathToolGeometryTriangle.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolGeometryTriangle.Name = "btnMathToolGeometryTriangle";
            this.btnMathToolGeometryTriangle.Click += new System.EventHandler(this.btnMathToolGeometryTriangle_Click);
            // 
            // btnMathToolSquare
            // 
            this.btnMathToolSquare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolSquare.FlatAppearance.BorderSize = 0;
            this.btnMathToolSquare.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolSquare.Location = new System.Drawing.Point(622, 240);
            this.btnMathToolSquare.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolSquare.Text = "正方形";
            this.btnMathToolSquare.UseVisualStyleBackColor = false;
            this.btnMathToolSquare.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolSquare.Name = "btnMathToolSquare";
            this.btnMathToolSquare.Click += new System.EventHandler(this.btnMathToolSquare_Click);
            // 
            // btnMathToolQuadrilateral
            // 
            this.btnMathToolQuadrilateral.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolQuadrilateral.FlatAppearance.BorderSize = 0;
            this.btnMathToolQuadrilateral.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolQuadrilateral.Location = new System.Drawing.Point(690, 240);
            this.btnMathToolQuadrilateral.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolQuadrilateral.Text = "四边形";
            this.btnMathToolQuadrilateral.UseVisualStyleBackColor = false;
            this.btnMathToolQuadrilateral.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolQuadrilateral.Name = "btnMathToolQuadrilateral";
            this.btnMathToolQuadrilateral.Click += new System.EventHandler(this.btnMathToolQuadrilateral_Click);
            // 
            // btnMathToolParallelogram
            // 
            this.btnMathToolParallelogram.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolParallelogram.FlatAppearance.BorderSize = 0;
            this.btnMathToolParallelogram.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolParallelogram.Location = new System.Drawing.Point(758, 240);
            this.btnMathToolParallelogram.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolParallelogram.Text = "平行四边形";
            this.btnMathToolParallelogram.UseVisualStyleBackColor = false;
            this.btnMathToolParallelogram.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolParallelogram.Name = "btnMathToolParallelogram";
            this.btnMathToolParallelogram.Click += new System.EventHandler(this.btnMathToolParallelogram_Click);
            // 
            // btnMathToolDiamond
            // 
            this.btnMathToolDiamond.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolDiamond.FlatAppearance.BorderSize = 0;
            this.btnMathToolDiamond.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolDiamond.Location = new System.Drawing.Point(826, 240);
            this.btnMathToolDiamond.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolDiamond.Text = "菱形";
            this.btnMathToolDiamond.UseVisualStyleBackColor = false;
            this.btnMathToolDiamond.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolDiamond.Name = "btnMathToolDiamond";
            this.btnMathToolDiamond.Click += new System.EventHandler(this.btnMathToolDiamond_Click);
            // 
            // btnMathToolIsoscelesTrapezoid
            // 
            this.btnMathToolIsoscelesTrapezoid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolIsoscelesTrapezoid.FlatAppearance.BorderSize = 0;
            this.btnMathToolIsoscelesTrapezoid.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolIsoscelesTrapezoid.Location = new System.Drawing.Point(894, 240);
            this.btnMathToolIsoscelesTrapezoid.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolIsoscelesTrapezoid.Text = "梯形";
            this.btnMathToolIsoscelesTrapezoid.UseVisualStyleBackColor = false;
            this.btnMathToolIsoscelesTrapezoid.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolIsoscelesTrapezoid.Name = "btnMathToolIsoscelesTrapezoid";
            this.btnMathToolIsoscelesTrapezoid.Click += new System.EventHandler(this.btnMathToolIsoscelesTrapezoid_Click);
            // 
            // btnMathToolPentagon
            // 
            this.btnMathToolPentagon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolPentagon.FlatAppearance.BorderSize = 0;
            this.btnMathToolPentagon.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolPentagon.Location = new System.Drawing.Point(10, 308);
            this.btnMathToolPentagon.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolPentagon.Text = "五边形";
            this.btnMathToolPentagon.UseVisualStyleBackColor = false;
            this.btnMathToolPentagon.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolPentagon.Name = "btnMathToolPentagon";
            this.btnMathToolPentagon.Click += new System.EventHandler(this.btnMathToolPentagon_Click);
            // 
            // btnMathToolRegularPentagon
            // 
            this.btnMathToolRegularPentagon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolRegularPentagon.FlatAppearance.BorderSize = 0;
            this.btnMathToolRegularPentagon.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolRegularPentagon.Location = new System.Drawing.Point(78, 308);
            this.btnMathToolRegularPentagon.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolRegularPentagon.Text = "正五边形";
            this.btnMathToolRegularPentagon.UseVisualStyleBackColor = false;
            this.btnMathToolRegularPentagon.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolRegularPentagon.Name = "btnMathToolRegularPentagon";
            this.btnMathToolRegularPentagon.Click += new System.EventHandler(this.btnMathToolRegularPentagon_Click);
            // 
            // btnMathToolRegularHexagonal
            // 
            this.btnMathToolRegularHexagonal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolRegularHexagonal.FlatAppearance.BorderSize = 0;
            this.btnMathToolRegularHexagonal.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolRegularHexagonal.Location = new System.Drawing.Point(146, 308);
            this.btnMathToolRegularHexagonal.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolRegularHexagonal.Text = "正六边形";
            this.btnMathToolRegularHexagonal.UseVisualStyleBackColor = false;
            this.btnMathToolRegularHexagonal.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolRegularHexagonal.Name = "btnMathToolRegularHexagonal";
            this.btnMathToolRegularHexagonal.Click += new System.EventHandler(this.btnMathToolRegularHexagonal_Click);
            // 
            // btnMathToolRegularHeptagon
            // 
            this.btnMathToolRegularHeptagon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolRegularHeptagon.FlatAppearance.BorderSize = 0;
            this.btnMathToolRegularHeptagon.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolRegularHeptagon.Location = new System.Drawing.Point(214, 308);
            this.btnMathToolRegularHeptagon.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolRegularHeptagon.Text = "正七边形";
            this.btnMathToolRegularHeptagon.UseVisualStyleBackColor = false;
            this.btnMathToolRegularHeptagon.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolRegularHeptagon.Name = "btnMathToolRegularHeptagon";
            this.btnMathToolRegularHeptagon.Click += new System.EventHandler(this.btnMathToolRegularHeptagon_Click);
            // 
            // btnMathToolRegularOctagon
            // 
            this.btnMathToolRegularOctagon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMathToolRegularOctagon.FlatAppearance.BorderSize = 0;
            this.btnMathToolRegularOctagon.BackColor = System.Drawing.Color.Transparent;
            this.btnMathToolRegularOctagon.Location = new System.Drawing.Point(282, 308);
            this.btnMathToolRegularOctagon.Size = new System.Drawing.Size(64, 64);
            this.btnMathToolRegularOctagon.Text = "正八边形";
            this.btnMathToolRegularOctagon.UseVisualStyleBackColor = false;
            this.btnMathToolRegularOctagon.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.btnMathToolRegularOctagon.Name = "btnMathToolRegularOctagon";
            this.btnMathToolRegularOctagon.Click += new System.EventHandler(this.btnMathToolRegularOctagon_Click);
            // 
            // roundBtn
            // 
            this.roundBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundBtn.FlatAppearance.BorderSize = 0;
            this.roundBtn.BackColor = System.Drawing.Color.Transparent;
            this.roundBtn.Location = new System.Drawing.Point(350, 308);
            this.roundBtn.Size = new System.Drawing.Size(64, 64);
            this.roundBtn.Text = "圆";
            this.roundBtn.UseVisualStyleBackColor = false;
            this.roundBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.roundBtn.Name = "roundBtn";
            this.roundBtn.Click += new System.EventHandler(this.roundBtn_Click);
            // 
            // retangleBtn
            // 
            this.retangleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.retangleBtn.FlatAppearance.BorderSize = 0;
            this.retangleBtn.BackColor = System.Drawing.Color.Transparent;
            this.retangleBtn.Location = new System.Drawing.Point(418, 308);
            this.retangleBtn.Size = new System.Drawing.Size(64, 64);
            this.retangleBtn.Text = "长方形";
            this.retangleBtn.UseVisualStyleBackColor = false;
            this.retangleBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.retangleBtn.Name = "retangleBtn";
            this.retangleBtn.Click += new System.EventHandler(this.retangleBtn_Click);
            // 
            // rightAngleTriangleBtn
            // 
            this.rightAngleTriangleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rightAngleTriangleBtn.FlatAppearance.BorderSize = 0;
            this.rightAngleTriangleBtn.BackColor = System.Drawing.Color.Transparent;
            this.rightAngleTriangleBtn.Location = new System.Drawing.Point(486, 308);
            this.rightAngleTriangleBtn.Size = new System.Drawing.Size(64, 64);
            this.rightAngleTriangleBtn.Text = "直角三角形";
            this.rightAngleTriangleBtn.UseVisualStyleBackColor = false;
            this.rightAngleTriangleBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.rightAngleTriangleBtn.Name = "rightAngleTriangleBtn";
            this.rightAngleTriangleBtn.Click += new System.EventHandler(this.rightAngleTriangleBtn_Click);
            // 
            // cylinderBtn
            // 
            this.cylinderBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cylinderBtn.FlatAppearance.BorderSize = 0;
            this.cylinderBtn.BackColor = System.Drawing.Color.Transparent;
            this.cylinderBtn.BackgroundImage = global::eBag.Properties.Resources.圆柱体;
            this.cylinderBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cylinderBtn.Location = new System.Drawing.Point(554, 308);
            this.cylinderBtn.Size = new System.Drawing.Size(64, 64);
            this.cylinderBtn.UseVisualStyleBackColor = false;
            this.cylinderBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.cylinderBtn.Name = "cylinderBtn";
            this.cylinderBtn.Click += new System.EventHandler(this.cylinderBtn_Click);
            // 
            // cuboidBtn
            // 
            this.cuboidBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cuboidBtn.FlatAppearance.BorderSize = 0;
            this.cuboidBtn.BackColor = System.Drawing.Color.Transparent;
            this.cuboidBtn.BackgroundImage = global::eBag.Properties.Resources.长方体;
            this.cuboidBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cuboidBtn.Location = new System.Drawing.Point(622, 308);
            this.cuboidBtn.Size = new System.Drawing.Size(64, 64);
            this.cuboidBtn.UseVisualStyleBackColor = false;
            this.cuboidBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.cuboidBtn.Name = "cuboidBtn";
            this.cuboidBtn.Click += new System.EventHandler(this.cuboidBtn_Click);
            // 
            // cubeBtn
            // 
            this.cubeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cubeBtn.FlatAppearance.BorderSize = 0;
            this.cubeBtn.BackColor = System.Drawing.Color.Transparent;
            this.cubeBtn.BackgroundImage = global::eBag.Properties.Resources.正方体;
            this.cubeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cubeBtn.Location = new System.Drawing.Point(690, 308);
            this.cubeBtn.Size = new System.Drawing.Size(64, 64);
            this.cubeBtn.UseVisualStyleBackColor = false;
            this.cubeBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.cubeBtn.Name = "cubeBtn";
            this.cubeBtn.Click += new System.EventHandler(this.cubeBtn_Click);
            // 
            // appleBtn
            // 
            this.appleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.appleBtn.FlatAppearance.BorderSize = 0;
            this.appleBtn.BackColor = System.Drawing.Color.Transparent;
            this.appleBtn.BackgroundImage = global::eBag.Properties.Resources.apple;
            this.appleBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.appleBtn.Location = new System.Drawing.Point(758, 308);
            this.appleBtn.Size = new System.Drawing.Size(64, 64);
            this.appleBtn.UseVisualStyleBackColor = false;
            this.appleBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.appleBtn.Name = "appleBtn";
            this.appleBtn.Click += new System.EventHandler(this.appleBtn_Click);
            // 
            // pearBtn
            // 
            this.pearBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pearBtn.FlatAppearance.BorderSize = 0;
            this.pearBtn.BackColor = System.Drawing.Color.Transparent;
            this.pearBtn.BackgroundImage = global::eBag.Properties.Resources.pear;
            this.pearBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pearBtn.Location = new System.Drawing.Point(826, 308);
            this.pearBtn.Size = new System.Drawing.Size(64, 64);
            this.pearBtn.UseVisualStyleBackColor = false;
            this.pearBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.pearBtn.Name = "pearBtn";
            this.pearBtn.Click += new System.EventHandler(this.pearBtn_Click);
            // 
            // bananaBtn
            // 
            this.bananaBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bananaBtn.FlatAppearance.BorderSize = 0;
            this.bananaBtn.BackColor = System.Drawing.Color.Transparent;
            this.bananaBtn.BackgroundImage = global::eBag.Properties.Resources.banana;
            this.bananaBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bananaBtn.Location = new System.Drawing.Point(894, 308);
            this.bananaBtn.Size = new System.Drawing.Size(64, 64);
            this.bananaBtn.UseVisualStyleBackColor = false;
            this.bananaBtn.Font = new System.Drawing.Font("Microsoft YaHei UI", 8F);
            this.bananaBtn.Name = "bananaBtn";
            this.bananaBtn.Click += new System.EventHandler(this.bananaBtn_Click);
            // 
            // mathMaterial
            // 
            this.mathMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mathMaterial.FlatAppearance.BorderSize = 0;
            this.mathMaterial.BackColor = System.Drawing.Color.White;
            this.mathMaterial.Location = new System.Drawing.Point(10, 384);
            this.mathMaterial.Size = new System.Drawing.Size(160, 50);
            this.mathMaterial.Text = "数学素材";
            this.mathMaterial.UseVisualStyleBackColor = false;
            this.mathMaterial.Name = "mathMaterial";
            this.mathMaterial.Click += new System.EventHandler(this.mathMaterial_Click);
            // 
            // panelEnglishTool
            // 
            this.panelEnglishTool.BackColor = System.Drawing.Color.White;
            this.panelEnglishTool.Location = new System.Drawing.Point(10, 60);
            this.panelEnglishTool.Size = new System.Drawing.Size(980, 510);
            this.panelEnglishTool.Visible = false;
            this.panelEnglishTool.Controls.Add(this.btnEnglishToolNone);
            this.panelEnglishTool.Controls.Add(this.btnEnglishToolEnglishBook);
            this.panelEnglishTool.Controls.Add(this.englishMatrial);
            this.panelEnglishTool.Name = "panelEnglishTool";
            // 
            // btnEnglishToolNone
            // 
            this.btnEnglishToolNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnglishToolNone.FlatAppearance.BorderSize = 0;
            this.btnEnglishToolNone.BackColor = System.Drawing.Color.Transparent;
            this.btnEnglishToolNone.Location = new System.Drawing.Point(10, 10);
            this.btnEnglishToolNone.Size = new System.Drawing.Size(110, 110);
            this.btnEnglishToolNone.Text = "无";
            this.btnEnglishToolNone.UseVisualStyleBackColor = false;
            this.btnEnglishToolNone.Name = "btnEnglishToolNone";
            this.btnEnglishToolNone.Click += new System.EventHandler(this.btnEnglishToolNone_Click);
            // 
            // btnEnglishToolEnglishBook
            // 
            this.btnEnglishToolEnglishBook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnglishToolEnglishBook.FlatAppearance.BorderSize = 0;
            this.btnEnglishToolEnglishBook.BackColor = System.Drawing.Color.Transparent;
            this.btnEnglishToolEnglishBook.BackgroundImage = global::eBag.Properties.Resources.英语本;
            this.btnEnglishToolEnglishBook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnEnglishToolEnglishBook.Location = new System.Drawing.Point(130, 10);
            this.btnEnglishToolEnglishBook.Size = new System.Drawing.Size(110, 110);
            this.btnEnglishToolEnglishBook.UseVisualStyleBackColor = false;
            this.btnEnglishToolEnglishBook.Name = "btnEnglishToolEnglishBook";
            this.btnEnglishToolEnglishBook.Click += new System.EventHandler(this.btnEnglishToolEnglishBook_Click);
            // 
            // englishMatrial
            // 
            this.englishMatrial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.englishMatrial.FlatAppearance.BorderSize = 0;
            this.englishMatrial.BackColor = System.Drawing.Color.White;
            this.englishMatrial.Location = new System.Drawing.Point(10, 140);
            this.englishMatrial.Size = new System.Drawing.Size(160, 50);
            this.englishMatrial.Text = "英语素材";
            this.englishMatrial.UseVisualStyleBackColor = false;
            this.englishMatrial.Name = "englishMatrial";
            this.englishMatrial.Click += new System.EventHandler(this.englishMatrial_Click);
            // 
            // otherSubjectPanel
            // 
            this.otherSubjectPanel.BackColor = System.Drawing.Color.White;
            this.otherSubjectPanel.Location = new System.Drawing.Point(10, 60);
            this.otherSubjectPanel.Size = new System.Drawing.Size(980, 510);
            this.otherSubjectPanel.Visible = false;
            this.otherSubjectPanel.Controls.Add(this.btnToolTree);
            this.otherSubjectPanel.Controls.Add(this.btnToolBall);
            this.otherSubjectPanel.Controls.Add(this.btnToolEgg);
            this.otherSubjectPanel.Controls.Add(this.btnToolCar);
            this.otherSubjectPanel.Controls.Add(this.btnAnyStick);
            this.otherSubjectPanel.Controls.Add(this.btnOneStick);
            this.otherSubjectPanel.Controls.Add(this.btnOtherMaterial);
            this.otherSubjectPanel.Name = "otherSubjectPanel";
            // 
            // btnToolTree
            // 
            this.btnToolTree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToolTree.FlatAppearance.BorderSize = 0;
            this.btnToolTree.BackColor = System.Drawing.Color.Transparent;
            this.btnToolTree.BackgroundImage = global::eBag.Properties.Resources.tree;
            this.btnToolTree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnToolTree.Location = new System.Drawing.Point(10, 10);
            this.btnToolTree.Size = new System.Drawing.Size(110, 110);
            this.btnToolTree.UseVisualStyleBackColor = false;
            this.btnToolTree.Name = "btnToolTree";
            this.btnToolTree.Click += new System.EventHandler(this.btnToolTree_Click);
            // 
            // btnToolBall
            // 
            this.btnToolBall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToolBall.FlatAppearance.BorderSize = 0;
            this.btnToolBall.BackColor = System.Drawing.Color.Transparent;
            this.btnToolBall.BackgroundImage = global::eBag.Properties.Resources.ball;
            this.btnToolBall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnToolBall.Location = new System.Drawing.Point(130, 10);
            this.btnToolBall.Size = new System.Drawing.Size(110, 110);
            this.btnToolBall.UseVisualStyleBackColor = false;
            this.btnToolBall.Name = "btnToolBall";
            this.btnToolBall.Click += new System.EventHandler(this.btnToolBall_Click);
            // 
            // btnToolEgg
            // 
            this.btnToolEgg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToolEgg.FlatAppearance.BorderSize = 0;
            this.btnToolEgg.BackColor = System.Drawing.Color.Transparent;
            this.btnToolEgg.BackgroundImage = global::eBag.Properties.Resources.egg;
            this.btnToolEgg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnToolEgg.Location = new System.Drawing.Point(250, 10);
            this.btnToolEgg.Size = new System.Drawing.Size(110, 110);
            this.btnToolEgg.UseVisualStyleBackColor = false;
            this.btnToolEgg.Name = "btnToolEgg";
            this.btnToolEgg.Click += new System.EventHandler(this.btnToolEgg_Click);
            // 
            // btnToolCar
            // 
            this.btnToolCar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToolCar.FlatAppearance.BorderSize = 0;
            this.btnToolCar.BackColor = System.Drawing.Color.Transparent;
            this.btnToolCar.BackgroundImage = global::eBag.Properties.Resources.car;
            this.btnToolCar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnToolCar.Location = new System.Drawing.Point(370, 10);
            this.btnToolCar.Size = new System.Drawing.Size(110, 110);
            this.btnToolCar.UseVisualStyleBackColor = false;
            this.btnToolCar.Name = "btnToolCar";
            this.btnToolCar.Click += new System.EventHandler(this.btnToolCar_Click);
            // 
            // btnAnyStick
            // 
            this.btnAnyStick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnyStick.FlatAppearance.BorderSize = 0;
            this.btnAnyStick.BackColor = System.Drawing.Color.Transparent;
            this.btnAnyStick.BackgroundImage = global::eBag.Properties.Resources.anlyStick;
            this.btnAnyStick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAnyStick.Location = new System.Drawing.Point(490, 10);
            this.btnAnyStick.Size = new System.Drawing.Size(110, 110);
            this.btnAnyStick.UseVisualStyleBackColor = false;
            this.btnAnyStick.Name = "btnAnyStick";
            this.btnAnyStick.Click += new System.EventHandler(this.btnAnyStickClick);
            // 
            // btnOneStick
            // 
            this.btnOneStick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOneStick.FlatAppearance.BorderSize = 0;
            this.btnOneStick.BackColor = System.Drawing.Color.Transparent;
            this.btnOneStick.BackgroundImage = global::eBag.Properties.Resources.oneStick;
            this.btnOneStick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnOneStick.Location = new System.Drawing.Point(610, 10);
            this.btnOneStick.Size = new System.Drawing.Size(110, 110);
            this.btnOneStick.UseVisualStyleBackColor = false;
            this.btnOneStick.Name = "btnOneStick";
            this.btnOneStick.Click += new System.EventHandler(this.btnOneStickClick);
            // 
            // btnOtherMaterial
            // 
            this.btnOtherMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOtherMaterial.FlatAppearance.BorderSize = 0;
            this.btnOtherMaterial.BackColor = System.Drawing.Color.White;
            this.btnOtherMaterial.Location = new System.Drawing.Point(10, 140);
            this.btnOtherMaterial.Size = new System.Drawing.Size(160, 50);
            this.btnOtherMaterial.Text = "素材";
            this.btnOtherMaterial.UseVisualStyleBackColor = false;
            this.btnOtherMaterial.Name = "btnOtherMaterial";
            this.btnOtherMaterial.Click += new System.EventHandler(this.otherMaterialClick);
            // 
            // panelMainTool
            // 
            this.panelMainTool.BackColor = System.Drawing.Color.White;
            this.panelMainTool.Location = new System.Drawing.Point(380, 990);
            this.panelMainTool.Size = new System.Drawing.Size(1160, 80);
            this.panelMainTool.Controls.Add(this.btnCatch);
            this.panelMainTool.Controls.Add(this.btnPath);
            this.panelMainTool.Controls.Add(this.btnEraser);
            this.panelMainTool.Controls.Add(this.btnUndo);
            this.panelMainTool.Controls.Add(this.graphicsBtn);
            this.panelMainTool.Controls.Add(this.labelShapeName);
            this.panelMainTool.Controls.Add(this.rulerBtn);
            this.panelMainTool.Controls.Add(this.btnSubjectTool);
            this.panelMainTool.Controls.Add(this.btnInsert);
            this.panelMainTool.Controls.Add(this.btnOption);
            this.panelMainTool.Controls.Add(this.btnDelete);
            this.panelMainTool.Controls.Add(this.btnOk);
            this.panelMainTool.Controls.Add(this.btnExit);
            this.panelMainTool.Name = "panelMainTool";
            // 
            // btnCatch
            // 
            this.btnCatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCatch.FlatAppearance.BorderSize = 0;
            this.btnCatch.BackColor = System.Drawing.Color.Transparent;
            this.btnCatch.BackgroundImage = global::eBag.Properties.Resources.互动题板_选择;
            this.btnCatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCatch.Location = new System.Drawing.Point(10, 10);
            this.btnCatch.Size = new System.Drawing.Size(60, 60);
            this.btnCatch.UseVisualStyleBackColor = false;
            this.btnCatch.Name = "btnCatch";
            this.btnCatch.Click += new System.EventHandler(this.btnCatch_Click);
            // 
            // btnPath
            // 
            this.btnPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPath.FlatAppearance.BorderSize = 0;
            this.btnPath.BackColor = System.Drawing.Color.Transparent;
            this.btnPath.BackgroundImage = global::eBag.Properties.Resources.互动题板_画笔;
            this.btnPath.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPath.Location = new System.Drawing.Point(90, 10);
            this.btnPath.Size = new System.Drawing.Size(60, 60);
            this.btnPath.UseVisualStyleBackColor = false;
            this.btnPath.Name = "btnPath";
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // btnEraser
            // 
            this.btnEraser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEraser.FlatAppearance.BorderSize = 0;
            this.btnEraser.BackColor = System.Drawing.Color.Transparent;
            this.btnEraser.BackgroundImage = global::eBag.Properties.Resources.互动题板_橡皮擦;
            this.btnEraser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnEraser.Location = new System.Drawing.Point(170, 10);
            this.btnEraser.Size = new System.Drawing.Size(60, 60);
            this.btnEraser.UseVisualStyleBackColor = false;
            this.btnEraser.Name = "btnEraser";
            this.btnEraser.Click += new System.EventHandler(this.btnEraser_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUndo.FlatAppearance.BorderSize = 0;
            this.btnUndo.BackColor = System.Drawing.Color.Transparent;
            this.btnUndo.BackgroundImage = global::eBag.Properties.Resources.互动题板_撤销;
            this.btnUndo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnUndo.Location = new System.Drawing.Point(250, 10);
            this.btnUndo.Size = new System.Drawing.Size(60, 60);
            this.btnUndo.UseVisualStyleBackColor = false;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            this.btnUndo.Paint += new System.Windows.Forms.PaintEventHandler(this.btnUndo_Paint);
            // 
            // graphicsBtn
            // 
            this.graphicsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.graphicsBtn.FlatAppearance.BorderSize = 0;
            this.graphicsBtn.BackColor = System.Drawing.Color.Transparent;
            this.graphicsBtn.BackgroundImage = global::eBag.Properties.Resources.互动题板_形状;
            this.graphicsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.graphicsBtn.Location = new System.Drawing.Point(330, 10);
            this.graphicsBtn.Size = new System.Drawing.Size(60, 60);
            this.graphicsBtn.UseVisualStyleBackColor = false;
            this.graphicsBtn.Name = "graphicsBtn";
            this.graphicsBtn.Click += new System.EventHandler(this.graphicsBtn_Click);
            // 
            // labelShapeName
            // 
            this.labelShapeName.Location = new System.Drawing.Point(392, 28);
            this.labelShapeName.Size = new System.Drawing.Size(70, 24);
            this.labelShapeName.Text = "形状";
            this.labelShapeName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelShapeName.Name = "labelShapeName";
            // 
            // rulerBtn
            // 
            this.rulerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rulerBtn.FlatAppearance.BorderSize = 0;
            this.rulerBtn.BackColor = System.Drawing.Color.Transparent;
            this.rulerBtn.Location = new System.Drawing.Point(470, 10);
            this.rulerBtn.Size = new System.Drawing.Size(60, 60);
            this.rulerBtn.Text = "工具";
            this.rulerBtn.UseVisualStyleBackColor = false;
            this.rulerBtn.Name = "rulerBtn";
            this.rulerBtn.Click += new System.EventHandler(this.rulerBtn_Click);
            // 
            // btnSubjectTool
            // 
            this.btnSubjectTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubjectTool.FlatAppearance.BorderSize = 0;
            this.btnSubjectTool.BackColor = System.Drawing.Color.Transparent;
            this.btnSubjectTool.BackgroundImage = global::eBag.Properties.Resources.互动题板_数学;
            this.btnSubjectTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSubjectTool.Location = new System.Drawing.Point(550, 10);
            this.btnSubjectTool.Size = new System.Drawing.Size(60, 60);
            this.btnSubjectTool.UseVisualStyleBackColor = false;
            this.btnSubjectTool.Name = "btnSubjectTool";
            this.btnSubjectTool.Click += new System.EventHandler(this.btnSubjectTool_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsert.FlatAppearance.BorderSize = 0;
            this.btnInsert.BackColor = System.Drawing.Color.Transparent;
            this.btnInsert.Location = new System.Drawing.Point(630, 10);
            this.btnInsert.Size = new System.Drawing.Size(60, 60);
            this.btnInsert.Text = "插入";
            this.btnInsert.UseVisualStyleBackColor = false;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnOption
            // 
            this.btnOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOption.FlatAppearance.BorderSize = 0;
            this.btnOption.BackColor = System.Drawing.Color.Transparent;
            this.btnOption.Location = new System.Drawing.Point(710, 10);
            this.btnOption.Size = new System.Drawing.Size(60, 60);
            this.btnOption.Text = "选项";
            this.btnOption.UseVisualStyleBackColor = false;
            this.btnOption.Name = "btnOption";
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.Location = new System.Drawing.Point(790, 10);
            this.btnDelete.Size = new System.Drawing.Size(60, 60);
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(870, 10);
            this.btnOk.Size = new System.Drawing.Size(60, 60);
            this.btnOk.Text = "发送";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(950, 10);
            this.btnExit.Size = new System.Drawing.Size(60, 60);
            this.btnExit.Text = "关闭";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(217, 217, 217);
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Size = new System.Drawing.Size(1920, 1080);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            this.openFileDialog.Title = "插入图片";
            // 
            // GeometricBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.panelRightMouseClick);
            this.Controls.Add(this.panelRightMouseClickColor);
            this.Controls.Add(this.panelRightMouseClickPenWidth);
            this.Controls.Add(this.panelRightMouseClickPenStyle);
            this.Controls.Add(this.graphicsPanel);
            this.Controls.Add(this.panelTool);
            this.Controls.Add(this.panelInsert);
            this.Controls.Add(this.panelOption);
            this.Controls.Add(this.panelDelete);
            this.Controls.Add(this.panelDrawingBoardColor);
            this.Controls.Add(this.panelSubjectTool);
            this.Controls.Add(this.panelMainTool);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "GeometricBoard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "几何画板";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxPenWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPenWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEraserSize)).EndInit();
            this.panelRightMouseClick.ResumeLayout(false);
            this.panelRightMouseClick.PerformLayout();
            this.panelRightMouseClickColor.ResumeLayout(false);
            this.panelRightMouseClickPenWidth.ResumeLayout(false);
            this.panelRightMouseClickPenStyle.ResumeLayout(false);
            this.graphicsPanel.ResumeLayout(false);
            this.panelTool.ResumeLayout(false);
            this.panelInsert.ResumeLayout(false);
            this.panelOption.ResumeLayout(false);
            this.panelDelete.ResumeLayout(false);
            this.panelDrawingBoardColor.ResumeLayout(false);
            this.panelSubjectTool.ResumeLayout(false);
            this.panelSubjectOption.ResumeLayout(false);
            this.panelChineseTool.ResumeLayout(false);
            this.panelMathTool.ResumeLayout(false);
            this.panelEnglishTool.ResumeLayout(false);
            this.otherSubjectPanel.ResumeLayout(false);
            this.panelMainTool.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel panelRightMouseClick;
        private System.Windows.Forms.Button btnRightMouseClickLineColor;
        private System.Windows.Forms.Button btnRightMouseClickLineWidth;
        private System.Windows.Forms.Button btnRightMouseClickFillColor;
        private System.Windows.Forms.Button btnRightMouseClickLineStyle;
        private System.Windows.Forms.Button btnRightMouseClickDragClone;
        private System.Windows.Forms.Button btnRightMouseClickDelete;
        private System.Windows.Forms.Panel panelRightMouseClickColor;
        private System.Windows.Forms.Button btnRightMouseClickColor1;
        private System.Windows.Forms.Button btnRightMouseClickColor2;
        private System.Windows.Forms.Button btnRightMouseClickColor3;
        private System.Windows.Forms.Button btnRightMouseClickColor4;
        private System.Windows.Forms.Button btnRightMouseClickColor5;
        private System.Windows.Forms.Button btnRightMouseClickColor6;
        private System.Windows.Forms.Button btnRightMouseClickColor7;
        private System.Windows.Forms.Button btnRightMouseClickColor8;
        private System.Windows.Forms.Button btnRightMouseClickColor9;
        private System.Windows.Forms.Button btnRightMouseClickColor10;
        private System.Windows.Forms.Panel panelRightMouseClickPenWidth;
        private System.Windows.Forms.Button btnSelectShapePenWidth1;
        private System.Windows.Forms.Button btnSelectShapePenWidth2;
        private System.Windows.Forms.Button btnSelectShapePenWidth3;
        private System.Windows.Forms.Button btnSelectShapePenWidth4;
        private System.Windows.Forms.Button btnSelectShapePenWidth5;
        private System.Windows.Forms.Panel panelRightMouseClickPenStyle;
        private System.Windows.Forms.Button btnSelectShapePenLine;
        private System.Windows.Forms.Button btnSelectShapePenDotDash;
        private System.Windows.Forms.Button btnSelectShapePenDash;
        private System.Windows.Forms.Button btnSelectShapePenLongDotDash;
        private System.Windows.Forms.Panel graphicsPanel;
        private System.Windows.Forms.Button btnGraphicCircle;
        private System.Windows.Forms.Button btnGraphicEllipse;
        private System.Windows.Forms.Button btnGraphicRectangle;
        private System.Windows.Forms.Button btnGraphicSquare;
        private System.Windows.Forms.Button btnGraphicTriangle;
        private System.Windows.Forms.Button btnGraphicEquilateralTriangle;
        private System.Windows.Forms.Button btnGraphicRightTriangle;
        private System.Windows.Forms.Button btnGraphicSingleArrow;
        private System.Windows.Forms.Button btnGraphicDoubleArrow;
        private System.Windows.Forms.Button btnGraphicCurve;
        private System.Windows.Forms.Button lineBtn;
        private System.Windows.Forms.Button dashBtn;
        private System.Windows.Forms.Button btnCloseGraphicPanel;
        private System.Windows.Forms.Button btnPenColor;
        private System.Windows.Forms.Button btnFillColor;
        private System.Windows.Forms.Button btnColor1;
        private System.Windows.Forms.Button btnColor2;
        private System.Windows.Forms.Button btnColor3;
        private System.Windows.Forms.Button btnColor4;
        private System.Windows.Forms.Button btnColor5;
        private System.Windows.Forms.Button btnColor6;
        private System.Windows.Forms.Button btnColor7;
        private System.Windows.Forms.Button btnColor8;
        private System.Windows.Forms.Button btnColor9;
        private System.Windows.Forms.Button btnColor10;
        private System.Windows.Forms.Button btnColor11;
        private System.Windows.Forms.Button btnColor12;
        private System.Windows.Forms.PictureBox picboxPenWidth;
        private System.Windows.Forms.TrackBar trackBarPenWidth;
        private System.Windows.Forms.Label lablePenWidth;
        private System.Windows.Forms.Panel panelTool;
        private System.Windows.Forms.Button angelRulerBtn;
        private System.Windows.Forms.Button triangRulerBtn;
        private System.Windows.Forms.Button btnTriangleRulerSecond;
        private System.Windows.Forms.Button btnProtractor;
        private System.Windows.Forms.Button compassesRulerBtn;
        private System.Windows.Forms.Button btnClosePanelTool;
        private System.Windows.Forms.Panel panelInsert;
        private System.Windows.Forms.Button btnInsertImage;
        private System.Windows.Forms.Button btnInsertTextBox;
        private System.Windows.Forms.Panel panelOption;
        private System.Windows.Forms.Button btnPrintScreen;
        private System.Windows.Forms.Button btnDrawingBoardColor;
        private System.Windows.Forms.Panel panelDelete;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label labelEraserTitle;
        private System.Windows.Forms.TrackBar trackBarEraserSize;
        private System.Windows.Forms.Label labelEraserSize;
        private System.Windows.Forms.Panel panelDrawingBoardColor;
        private System.Windows.Forms.Label labelDrawingBoardColor;
        private System.Windows.Forms.Button btnDrawingBoardColorClose;
        private System.Windows.Forms.Button btnDrawingBoardColor1;
        private System.Windows.Forms.Button btnDrawingBoardColor2;
        private System.Windows.Forms.Button btnDrawingBoardColor3;
        private System.Windows.Forms.Button btnDrawingBoardColor4;
        private System.Windows.Forms.Button btnDrawingBoardColor5;
        private System.Windows.Forms.Button btnDrawingBoardColor6;
        private System.Windows.Forms.Button btnDrawingBoardColor7;
        private System.Windows.Forms.Button btnDrawingBoardColor8;
        private System.Windows.Forms.Panel panelSubjectTool;
        private System.Windows.Forms.Button btnChangeSubject;
        private System.Windows.Forms.Button btnClosePanelSubjectTool;
        private System.Windows.Forms.Panel panelSubjectOption;
        private HZH_Controls.Controls.UCListView ucListView2;
        private System.Windows.Forms.Button btnsubjectPhysical;
        private System.Windows.Forms.Button btnsubjectHistory;
        private System.Windows.Forms.Button btnsubjectGeography;
        private System.Windows.Forms.Button btnsubjectBiological;
        private System.Windows.Forms.Panel panelChineseTool;
        private System.Windows.Forms.Button btnChineseToolNone;
        private System.Windows.Forms.Button btnChineseToolMatts;
        private System.Windows.Forms.Button btnChineseToolGrid;
        private System.Windows.Forms.Button btnChineseToolComposition;
        private System.Windows.Forms.Button btnChineseToolPinyin;
        private System.Windows.Forms.Button btnChineseToolNotebook;
        private System.Windows.Forms.Button btnChineseToolNewWordBook;
        private System.Windows.Forms.Button btnChineseToolMinusculeManuscripts;
        private System.Windows.Forms.Button chineseMatrial;
        private System.Windows.Forms.Panel panelMathTool;
        private HZH_Controls.Controls.UCListView ucListView1;
        private System.Windows.Forms.Button btnMathToolLineSegment;
        private System.Windows.Forms.Button btnMathToolGeometryLineSegment;
        private System.Windows.Forms.Button btnMathToolSingleArrow;
        private System.Windows.Forms.Button btnMathToolDoubleArrow;
        private System.Windows.Forms.Button btnMathToolAngle;
        private System.Windows.Forms.Button btnMathToolArc;
        private System.Windows.Forms.Button btnMathToolEllipse;
        private System.Windows.Forms.Button btnMathToolEquilateralTriangle;
        private System.Windows.Forms.Button btnMathToolGeometryTriangle;
        private System.Windows.Forms.Button btnMathToolSquare;
        private System.Windows.Forms.Button btnMathToolQuadrilateral;
        private System.Windows.Forms.Button btnMathToolParallelogram;
        private System.Windows.Forms.Button btnMathToolDiamond;
        private System.Windows.Forms.Button btnMathToolIsoscelesTrapezoid;
        private System.Windows.Forms.Button btnMathToolPentagon;
        private System.Windows.Forms.Button btnMathToolRegularPentagon;
        private System.Windows.Forms.Button btnMathToolRegularHexagonal;
        private System.Windows.Forms.Button btnMathToolRegularHeptagon;
        private System.Windows.Forms.Button btnMathToolRegularOctagon;
        private System.Windows.Forms.Button roundBtn;
        private System.Windows.Forms.Button retangleBtn;
        private System.Windows.Forms.Button rightAngleTriangleBtn;
        private System.Windows.Forms.Button cylinderBtn;
        private System.Windows.Forms.Button cuboidBtn;
        private System.Windows.Forms.Button cubeBtn;
        private System.Windows.Forms.Button appleBtn;
        private System.Windows.Forms.Button pearBtn;
        private System.Windows.Forms.Button bananaBtn;
        private System.Windows.Forms.Button mathMaterial;
        private System.Windows.Forms.Panel panelEnglishTool;
        private System.Windows.Forms.Button btnEnglishToolNone;
        private System.Windows.Forms.Button btnEnglishToolEnglishBook;
        private System.Windows.Forms.Button englishMatrial;
        private System.Windows.Forms.Panel otherSubjectPanel;
        private System.Windows.Forms.Button btnToolTree;
        private System.Windows.Forms.Button btnToolBall;
        private System.Windows.Forms.Button btnToolEgg;
        private System.Windows.Forms.Button btnToolCar;
        private System.Windows.Forms.Button btnAnyStick;
        private System.Windows.Forms.Button btnOneStick;
        private System.Windows.Forms.Button btnOtherMaterial;
        private System.Windows.Forms.Panel panelMainTool;
        private System.Windows.Forms.Button btnCatch;
        private System.Windows.Forms.Button btnPath;
        private System.Windows.Forms.Button btnEraser;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.Button graphicsBtn;
        private System.Windows.Forms.Label labelShapeName;
        private System.Windows.Forms.Button rulerBtn;
        private System.Windows.Forms.Button btnSubjectTool;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Button btnOption;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
