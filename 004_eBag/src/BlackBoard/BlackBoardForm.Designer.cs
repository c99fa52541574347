namespace eBag.BlackBoard
{
    partial class BlackBoardForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolsBtn = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnEraser = new System.Windows.Forms.Button();
            this.btnCut = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnPenColor = new System.Windows.Forms.Button();
            this.btnPenWidth = new System.Windows.Forms.Button();
            this.btnNewPage = new System.Windows.Forms.Button();
            this.lblPage = new DevExpress.XtraEditors.LabelControl();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.btnLastPage = new System.Windows.Forms.Button();
            this.btnPenWidth3 = new System.Windows.Forms.Button();
            this.btnPenWidth2 = new System.Windows.Forms.Button();
            this.btnPenWidth1 = new System.Windows.Forms.Button();
            this.pnlPenWidth = new System.Windows.Forms.Panel();
            this.pnlPenColor = new System.Windows.Forms.Panel();
            this.btnPenColorRed = new System.Windows.Forms.Button();
            this.btnPenColorBlack = new System.Windows.Forms.Button();
            this.btnPenColorYellow = new System.Windows.Forms.Button();
            this.btnPenColorBlue = new System.Windows.Forms.Button();
            this.btnPenColorGreen = new System.Windows.Forms.Button();
            this.pnlEraser = new System.Windows.Forms.Panel();
            this.btnEraserSmall = new System.Windows.Forms.Button();
            this.btnEraserBig = new System.Windows.Forms.Button();
            this.pnlBlackboard = new System.Windows.Forms.Panel();
            this.toolsPanel = new System.Windows.Forms.Panel();
            this.btnMyTemplates = new System.Windows.Forms.Button();
            this.englishBtn = new System.Windows.Forms.Button();
            this.pingyingLine = new System.Windows.Forms.Button();
            this.cnLine = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSaveAsTemplate = new System.Windows.Forms.Button();
            this.picCanvan = new eBag.BlackBoard.Board();
            this.pnlPenWidth.SuspendLayout();
            this.pnlPenColor.SuspendLayout();
            this.pnlEraser.SuspendLayout();
            this.pnlBlackboard.SuspendLayout();
            this.toolsPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolsBtn
            // 
            this.toolsBtn.BackgroundImage = global::eBag.Properties.Resources.工具栏;
            this.toolsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolsBtn.FlatAppearance.BorderSize = 0;
            this.toolsBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.toolsBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.toolsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolsBtn.ForeColor = System.Drawing.Color.Transparent;
            this.toolsBtn.Location = new System.Drawing.Point(1241, 0);
            this.toolsBtn.Margin = new System.Windows.Forms.Padding(29, 0, 0, 0);
            this.toolsBtn.Name = "toolsBtn";
            this.toolsBtn.Size = new System.Drawing.Size(151, 66);
            this.toolsBtn.TabIndex = 5;
            this.toolsBtn.UseVisualStyleBackColor = true;
            this.toolsBtn.Click += new System.EventHandler(this.toolsBtn_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackgroundImage = global::eBag.Properties.Resources.黑板_关闭;
            this.btnExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(1453, 0);
            this.btnExit.Margin = new System.Windows.Forms.Padding(61, 0, 0, 0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(125, 66);
            this.btnExit.TabIndex = 4;
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // btnEraser
            // 
            this.btnEraser.BackgroundImage = global::eBag.Properties.Resources.橡皮擦1;
            this.btnEraser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnEraser.FlatAppearance.BorderSize = 0;
            this.btnEraser.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEraser.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEraser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEraser.ForeColor = System.Drawing.Color.Transparent;
            this.btnEraser.Location = new System.Drawing.Point(531, 0);
            this.btnEraser.Margin = new System.Windows.Forms.Padding(29, 0, 0, 0);
            this.btnEraser.Name = "btnEraser";
            this.btnEraser.Size = new System.Drawing.Size(123, 66);
            this.btnEraser.TabIndex = 4;
            this.btnEraser.UseVisualStyleBackColor = true;
            // 
            // btnCut
            // 
            this.btnCut.BackgroundImage = global::eBag.Properties.Resources.截屏发送;
            this.btnCut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCut.FlatAppearance.BorderSize = 0;
            this.btnCut.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCut.ForeColor = System.Drawing.Color.Transparent;
            this.btnCut.Location = new System.Drawing.Point(683, 0);
            this.btnCut.Margin = new System.Windows.Forms.Padding(29, 0, 0, 0);
            this.btnCut.Name = "btnCut";
            this.btnCut.Size = new System.Drawing.Size(172, 66);
            this.btnCut.TabIndex = 4;
            this.btnCut.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.BackgroundImage = global::eBag.Properties.Resources.清屏;
            this.btnClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.ForeColor = System.Drawing.Color.Transparent;
            this.btnClear.Location = new System.Drawing.Point(884, 0);
            this.btnClear.Margin = new System.Windows.Forms.Padding(29, 0, 0, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(124, 66);
            this.btnClear.TabIndex = 4;
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // btnPenColor
            // 
            this.btnPenColor.BackgroundImage = global::eBag.Properties.Resources.画笔颜色;
            this.btnPenColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPenColor.FlatAppearance.BorderSize = 0;
            this.btnPenColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPenColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPenColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenColor.ForeColor = System.Drawing.Color.Transparent;
            this.btnPenColor.Location = new System.Drawing.Point(378, 0);
            this.btnPenColor.Margin = new System.Windows.Forms.Padding(57, 0, 0, 0);
            this.btnPenColor.Name = "btnPenColor";
            this.btnPenColor.Size = new System.Drawing.Size(124, 66);
            this.btnPenColor.TabIndex = 4;
            this.btnPenColor.UseVisualStyleBackColor = true;
            // 
            // btnPenWidth
            // 
            this.btnPenWidth.BackgroundImage = global::eBag.Properties.Resources.画笔大小;
            this.btnPenWidth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPenWidth.FlatAppearance.BorderSize = 0;
            this.btnPenWidth.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPenWidth.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPenWidth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenWidth.ForeColor = System.Drawing.Color.Transparent;
            this.btnPenWidth.Location = new System.Drawing.Point(1037, 0);
            this.btnPenWidth.Margin = new System.Windows.Forms.Padding(29, 0, 0, 0);
            this.btnPenWidth.Name = "btnPenWidth";
            this.btnPenWidth.Size = new System.Drawing.Size(175, 66);
            this.btnPenWidth.TabIndex = 4;
            this.btnPenWidth.UseVisualStyleBackColor = true;
            // 
            // btnNewPage
            // 
            this.btnNewPage.BackgroundImage = global::eBag.Properties.Resources.新建;
            this.btnNewPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNewPage.FlatAppearance.BorderSize = 0;
            this.btnNewPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNewPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNewPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewPage.ForeColor = System.Drawing.Color.Transparent;
            this.btnNewPage.Location = new System.Drawing.Point(267, 6);
            this.btnNewPage.Margin = new System.Windows.Forms.Padding(14, 6, 0, 0);
            this.btnNewPage.Name = "btnNewPage";
            this.btnNewPage.Size = new System.Drawing.Size(54, 54);
            this.btnNewPage.TabIndex = 3;
            this.btnNewPage.UseVisualStyleBackColor = true;
            // 
            // lblPage
            // 
            this.lblPage.Appearance.Font = new System.Drawing.Font("Microsoft YaHei", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPage.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblPage.Location = new System.Drawing.Point(112, 10);
            this.lblPage.Margin = new System.Windows.Forms.Padding(19, 10, 0, 0);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(57, 46);
            this.lblPage.TabIndex = 2;
            this.lblPage.Text = "1/1";
            // 
            // btnNextPage
            // 
            this.btnNextPage.BackgroundImage = global::eBag.Properties.Resources.next_page;
            this.btnNextPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNextPage.FlatAppearance.BorderSize = 0;
            this.btnNextPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNextPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNextPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextPage.ForeColor = System.Drawing.Color.Transparent;
            this.btnNextPage.Location = new System.Drawing.Point(188, 0);
            this.btnNextPage.Margin = new System.Windows.Forms.Padding(19, 0, 0, 0);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(65, 66);
            this.btnNextPage.TabIndex = 1;
            this.btnNextPage.UseVisualStyleBackColor = true;
            // 
            // btnLastPage
            // 
            this.btnLastPage.BackgroundImage = global::eBag.Properties.Resources.last_page;
            this.btnLastPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLastPage.FlatAppearance.BorderSize = 0;
            this.btnLastPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLastPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLastPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLastPage.ForeColor = System.Drawing.Color.Transparent;
            this.btnLastPage.Location = new System.Drawing.Point(28, 0);
            this.btnLastPage.Margin = new System.Windows.Forms.Padding(28, 0, 0, 0);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(65, 66);
            this.btnLastPage.TabIndex = 0;
            this.btnLastPage.UseVisualStyleBackColor = true;
            // 
            // btnPenWidth3
            // 
            this.btnPenWidth3.BackgroundImage = global::eBag.Properties.Resources.pen_width3;
            this.btnPenWidth3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPenWidth3.FlatAppearance.BorderSize = 0;
            this.btnPenWidth3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenWidth3.Location = new System.Drawing.Point(0, 0);
            this.btnPenWidth3.Name = "btnPenWidth3";
            this.btnPenWidth3.Size = new System.Drawing.Size(130, 50);
            this.btnPenWidth3.TabIndex = 4;
            this.btnPenWidth3.UseVisualStyleBackColor = true;
            // 
            // btnPenWidth2
            // 
            this.btnPenWidth2.BackgroundImage = global::eBag.Properties.Resources.pen_width2;
            this.btnPenWidth2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPenWidth2.FlatAppearance.BorderSize = 0;
            this.btnPenWidth2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenWidth2.Location = new System.Drawing.Point(0, 50);
            this.btnPenWidth2.Name = "btnPenWidth2";
            this.btnPenWidth2.Size = new System.Drawing.Size(130, 50);
            this.btnPenWidth2.TabIndex = 4;
            this.btnPenWidth2.UseVisualStyleBackColor = true;
            // 
            // btnPenWidth1
            // 
            this.btnPenWidth1.BackgroundImage = global::eBag.Properties.Resources.pen_width1;
            this.btnPenWidth1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPenWidth1.FlatAppearance.BorderSize = 0;
            this.btnPenWidth1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenWidth1.Location = new System.Drawing.Point(0, 100);
            this.btnPenWidth1.Name = "btnPenWidth1";
            this.btnPenWidth1.Size = new System.Drawing.Size(130, 50);
            this.btnPenWidth1.TabIndex = 4;
            this.btnPenWidth1.UseVisualStyleBackColor = true;
            // 
            // pnlPenWidth
            // 
            this.pnlPenWidth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlPenWidth.BackColor = System.Drawing.Color.White;
            this.pnlPenWidth.Controls.Add(this.btnPenWidth3);
            this.pnlPenWidth.Controls.Add(this.btnPenWidth1);
            this.pnlPenWidth.Controls.Add(this.btnPenWidth2);
            this.pnlPenWidth.Location = new System.Drawing.Point(1049, 675);
            this.pnlPenWidth.Name = "pnlPenWidth";
            this.pnlPenWidth.Size = new System.Drawing.Size(130, 148);
            this.pnlPenWidth.TabIndex = 4;
            this.pnlPenWidth.Visible = false;
            // 
            // pnlPenColor
            // 
            this.pnlPenColor.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlPenColor.BackColor = System.Drawing.Color.White;
            this.pnlPenColor.Controls.Add(this.btnPenColorRed);
            this.pnlPenColor.Controls.Add(this.btnPenColorBlack);
            this.pnlPenColor.Controls.Add(this.btnPenColorYellow);
            this.pnlPenColor.Controls.Add(this.btnPenColorBlue);
            this.pnlPenColor.Controls.Add(this.btnPenColorGreen);
            this.pnlPenColor.Location = new System.Drawing.Point(390, 608);
            this.pnlPenColor.Name = "pnlPenColor";
            this.pnlPenColor.Size = new System.Drawing.Size(112, 212);
            this.pnlPenColor.TabIndex = 4;
            this.pnlPenColor.Visible = false;
            // 
            // btnPenColorRed
            // 
            this.btnPenColorRed.BackgroundImage = global::eBag.Properties.Resources.红色;
            this.btnPenColorRed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPenColorRed.FlatAppearance.BorderSize = 0;
            this.btnPenColorRed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenColorRed.Location = new System.Drawing.Point(9, 7);
            this.btnPenColorRed.Name = "btnPenColorRed";
            this.btnPenColorRed.Size = new System.Drawing.Size(92, 30);
            this.btnPenColorRed.TabIndex = 4;
            this.btnPenColorRed.UseVisualStyleBackColor = true;
            // 
            // btnPenColorBlack
            // 
            this.btnPenColorBlack.BackgroundImage = global::eBag.Properties.Resources.黑色;
            this.btnPenColorBlack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPenColorBlack.FlatAppearance.BorderSize = 0;
            this.btnPenColorBlack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenColorBlack.Location = new System.Drawing.Point(9, 175);
            this.btnPenColorBlack.Name = "btnPenColorBlack";
            this.btnPenColorBlack.Size = new System.Drawing.Size(92, 30);
            this.btnPenColorBlack.TabIndex = 4;
            this.btnPenColorBlack.UseVisualStyleBackColor = true;
            // 
            // btnPenColorYellow
            // 
            this.btnPenColorYellow.BackgroundImage = global::eBag.Properties.Resources.黄色;
            this.btnPenColorYellow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPenColorYellow.FlatAppearance.BorderSize = 0;
            this.btnPenColorYellow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenColorYellow.Location = new System.Drawing.Point(9, 133);
            this.btnPenColorYellow.Name = "btnPenColorYellow";
            this.btnPenColorYellow.Size = new System.Drawing.Size(92, 30);
            this.btnPenColorYellow.TabIndex = 4;
            this.btnPenColorYellow.UseVisualStyleBackColor = true;
            // 
            // btnPenColorBlue
            // 
            this.btnPenColorBlue.BackgroundImage = global::eBag.Properties.Resources.蓝色;
            this.btnPenColorBlue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPenColorBlue.FlatAppearance.BorderSize = 0;
            this.btnPenColorBlue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenColorBlue.Location = new System.Drawing.Point(9, 91);
            this.btnPenColorBlue.Name = "btnPenColorBlue";
            this.btnPenColorBlue.Size = new System.Drawing.Size(92, 30);
            this.btnPenColorBlue.TabIndex = 4;
            this.btnPenColorBlue.UseVisualStyleBackColor = true;
            // 
            // btnPenColorGreen
            // 
            this.btnPenColorGreen.BackgroundImage = global::eBag.Properties.Resources.绿色;
            this.btnPenColorGreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPenColorGreen.FlatAppearance.BorderSize = 0;
            this.btnPenColorGreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenColorGreen.Location = new System.Drawing.Point(9, 49);
            this.btnPenColorGreen.Name = "btnPenColorGreen";
            this.btnPenColorGreen.Size = new System.Drawing.Size(92, 30);
            this.btnPenColorGreen.TabIndex = 4;
            this.btnPenColorGreen.UseVisualStyleBackColor = true;
            // 
            // pnlEraser
            // 
            this.pnlEraser.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlEraser.BackColor = System.Drawing.Color.White;
            this.pnlEraser.Controls.Add(this.btnEraserSmall);
            this.pnlEraser.Controls.Add(this.btnEraserBig);
            this.pnlEraser.Location = new System.Drawing.Point(548, 672);
            this.pnlEraser.Name = "pnlEraser";
            this.pnlEraser.Size = new System.Drawing.Size(106, 148);
            this.pnlEraser.TabIndex = 5;
            this.pnlEraser.Visible = false;
            // 
            // btnEraserSmall
            // 
            this.btnEraserSmall.BackgroundImage = global::eBag.Properties.Resources.板擦小;
            this.btnEraserSmall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnEraserSmall.FlatAppearance.BorderSize = 0;
            this.btnEraserSmall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEraserSmall.Location = new System.Drawing.Point(0, 74);
            this.btnEraserSmall.Name = "btnEraserSmall";
            this.btnEraserSmall.Size = new System.Drawing.Size(106, 74);
            this.btnEraserSmall.TabIndex = 4;
            this.btnEraserSmall.UseVisualStyleBackColor = true;
            // 
            // btnEraserBig
            // 
            this.btnEraserBig.BackgroundImage = global::eBag.Properties.Resources.板擦大;
            this.btnEraserBig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnEraserBig.FlatAppearance.BorderSize = 0;
            this.btnEraserBig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEraserBig.Location = new System.Drawing.Point(0, 0);
            this.btnEraserBig.Name = "btnEraserBig";
            this.btnEraserBig.Size = new System.Drawing.Size(106, 74);
            this.btnEraserBig.TabIndex = 4;
            this.btnEraserBig.UseVisualStyleBackColor = true;
            // 
            // pnlBlackboard
            // 
            this.pnlBlackboard.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlBlackboard.BackColor = System.Drawing.Color.Transparent;
            this.pnlBlackboard.BackgroundImage = global::eBag.Properties.Resources.黑板1;
            this.pnlBlackboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBlackboard.Controls.Add(this.toolsPanel);
            this.pnlBlackboard.Controls.Add(this.pnlEraser);
            this.pnlBlackboard.Controls.Add(this.pnlPenWidth);
            this.pnlBlackboard.Controls.Add(this.pnlPenColor);
            this.pnlBlackboard.Controls.Add(this.flowLayoutPanel1);
            this.pnlBlackboard.Controls.Add(this.btnSaveAsTemplate);
            this.pnlBlackboard.Controls.Add(this.picCanvan);
            this.pnlBlackboard.Location = new System.Drawing.Point(0, 0);
            this.pnlBlackboard.Name = "pnlBlackboard";
            this.pnlBlackboard.Padding = new System.Windows.Forms.Padding(5, 8, 5, 8);
            this.pnlBlackboard.Size = new System.Drawing.Size(1632, 892);
            this.pnlBlackboard.TabIndex = 8;
            // 
            // toolsPanel
            // 
            this.toolsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.toolsPanel.BackColor = System.Drawing.Color.White;
            this.toolsPanel.Controls.Add(this.btnMyTemplates);
            this.toolsPanel.Controls.Add(this.englishBtn);
            this.toolsPanel.Controls.Add(this.pingyingLine);
            this.toolsPanel.Controls.Add(this.cnLine);
            this.toolsPanel.Location = new System.Drawing.Point(1245, 409);
            this.toolsPanel.Name = "toolsPanel";
            this.toolsPanel.Size = new System.Drawing.Size(149, 416);
            this.toolsPanel.TabIndex = 9;
            this.toolsPanel.Visible = false;
            // 
            // btnMyTemplates
            // 
            this.btnMyTemplates.BackColor = System.Drawing.Color.Transparent;
            this.btnMyTemplates.FlatAppearance.BorderSize = 0;
            this.btnMyTemplates.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnMyTemplates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMyTemplates.Font = new System.Drawing.Font("Microsoft YaHei", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnMyTemplates.Location = new System.Drawing.Point(0, 312);
            this.btnMyTemplates.Name = "btnMyTemplates";
            this.btnMyTemplates.Size = new System.Drawing.Size(149, 104);
            this.btnMyTemplates.TabIndex = 3;
            this.btnMyTemplates.Text = "我的模板";
            this.btnMyTemplates.UseVisualStyleBackColor = false;
            this.btnMyTemplates.Click += new System.EventHandler(this.btnMyTemplates_Click);
            // 
            // englishBtn
            // 
            this.englishBtn.BackColor = System.Drawing.Color.Transparent;
            this.englishBtn.BackgroundImage = global::eBag.Properties.Resources.线2;
            this.englishBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.englishBtn.FlatAppearance.BorderSize = 0;
            this.englishBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.englishBtn.Location = new System.Drawing.Point(0, 208);
            this.englishBtn.Name = "englishBtn";
            this.englishBtn.Size = new System.Drawing.Size(149, 104);
            this.englishBtn.TabIndex = 2;
            this.englishBtn.UseVisualStyleBackColor = false;
            this.englishBtn.Click += new System.EventHandler(this.englishBtn_Click);
            // 
            // pingyingLine
            // 
            this.pingyingLine.BackColor = System.Drawing.Color.Transparent;
            this.pingyingLine.BackgroundImage = global::eBag.Properties.Resources.线1;
            this.pingyingLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pingyingLine.FlatAppearance.BorderSize = 0;
            this.pingyingLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pingyingLine.Location = new System.Drawing.Point(0, 104);
            this.pingyingLine.Name = "pingyingLine";
            this.pingyingLine.Size = new System.Drawing.Size(149, 104);
            this.pingyingLine.TabIndex = 1;
            this.pingyingLine.UseVisualStyleBackColor = false;
            this.pingyingLine.Click += new System.EventHandler(this.pingyingLine_Click);
            // 
            // cnLine
            // 
            this.cnLine.BackColor = System.Drawing.Color.Transparent;
            this.cnLine.BackgroundImage = global::eBag.Properties.Resources.田字格;
            this.cnLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cnLine.FlatAppearance.BorderSize = 0;
            this.cnLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cnLine.Location = new System.Drawing.Point(0, 0);
            this.cnLine.Name = "cnLine";
            this.cnLine.Size = new System.Drawing.Size(149, 104);
            this.cnLine.TabIndex = 0;
            this.cnLine.UseVisualStyleBackColor = false;
            this.cnLine.Click += new System.EventHandler(this.cnLine_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanel1.Controls.Add(this.btnLastPage);
            this.flowLayoutPanel1.Controls.Add(this.lblPage);
            this.flowLayoutPanel1.Controls.Add(this.btnNextPage);
            this.flowLayoutPanel1.Controls.Add(this.btnNewPage);
            this.flowLayoutPanel1.Controls.Add(this.btnPenColor);
            this.flowLayoutPanel1.Controls.Add(this.btnEraser);
            this.flowLayoutPanel1.Controls.Add(this.btnCut);
            this.flowLayoutPanel1.Controls.Add(this.btnClear);
            this.flowLayoutPanel1.Controls.Add(this.btnPenWidth);
            this.flowLayoutPanel1.Controls.Add(this.toolsBtn);
            this.flowLayoutPanel1.Controls.Add(this.btnExit);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 826);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1632, 66);
            this.flowLayoutPanel1.TabIndex = 10;
            // 
            // btnSaveAsTemplate
            // 
            this.btnSaveAsTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAsTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(131)))), ((int)(((byte)(254)))));
            this.btnSaveAsTemplate.FlatAppearance.BorderSize = 0;
            this.btnSaveAsTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveAsTemplate.ForeColor = System.Drawing.Color.White;
            this.btnSaveAsTemplate.Location = new System.Drawing.Point(1471, 752);
            this.btnSaveAsTemplate.Name = "btnSaveAsTemplate";
            this.btnSaveAsTemplate.Size = new System.Drawing.Size(76, 23);
            this.btnSaveAsTemplate.TabIndex = 8;
            this.btnSaveAsTemplate.Text = "保存为模板";
            this.btnSaveAsTemplate.UseVisualStyleBackColor = false;
            this.btnSaveAsTemplate.Click += new System.EventHandler(this.btnSaveAsTemplate_Click);
            // 
            // picCanvan
            // 
            this.picCanvan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(87)))), ((int)(((byte)(80)))));
            this.picCanvan.Location = new System.Drawing.Point(45, 47);
            this.picCanvan.Name = "picCanvan";
            this.picCanvan.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.picCanvan.Size = new System.Drawing.Size(1541, 754);
            this.picCanvan.TabIndex = 7;
            // 
            // BlackBoardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1632, 892);
            this.Controls.Add(this.pnlBlackboard);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BlackBoardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "黑板";
            this.TopMost = true;
            this.pnlPenWidth.ResumeLayout(false);
            this.pnlPenColor.ResumeLayout(false);
            this.pnlEraser.ResumeLayout(false);
            this.pnlBlackboard.ResumeLayout(false);
            this.toolsPanel.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnLastPage;
        private DevExpress.XtraEditors.LabelControl lblPage;
        private System.Windows.Forms.Button btnNextPage;
        private System.Windows.Forms.Button btnNewPage;
        private System.Windows.Forms.Button btnPenWidth;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnCut;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnPenColor;
        private System.Windows.Forms.Button btnEraser;
        private System.Windows.Forms.Button btnPenWidth2;
        private System.Windows.Forms.Button btnPenWidth1;
        private System.Windows.Forms.Button btnPenWidth3;
        private System.Windows.Forms.Panel pnlPenWidth;
        private System.Windows.Forms.Panel pnlPenColor;
        private System.Windows.Forms.Button btnPenColorRed;
        private System.Windows.Forms.Button btnPenColorGreen;
        private System.Windows.Forms.Button btnPenColorBlue;
        private System.Windows.Forms.Button btnPenColorBlack;
        private System.Windows.Forms.Button btnPenColorYellow;
        private System.Windows.Forms.Panel pnlEraser;
        private System.Windows.Forms.Button btnEraserSmall;
        private System.Windows.Forms.Button btnEraserBig;
        private Board picCanvan;
        private System.Windows.Forms.Panel pnlBlackboard;
        private System.Windows.Forms.Button toolsBtn;
        private System.Windows.Forms.Panel toolsPanel;
        private System.Windows.Forms.Button cnLine;
        private System.Windows.Forms.Button englishBtn;
        private System.Windows.Forms.Button pingyingLine;
        private System.Windows.Forms.Button btnSaveAsTemplate;
        private System.Windows.Forms.Button btnMyTemplates;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
