/*
 * Two rounded, bordered WinForms panels let the user step counts with minus and plus buttons:
 * CheckItemMulti holds a question count (1–20) and an option count (2–10), and CheckItem holds
 * only a question count (1–20). Each constructor builds the child controls, clips the panel to a
 * rounded region, scales label fonts by the screen width relative to 1920 and wires the button
 * clicks. The handlers change private count fields within fixed bounds and copy the new value into
 * a label. Owners read the counts through read-only properties and can restore defaults with
 * ResetRedioCheck.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using eBag.CaptureScreen.Enum;
using eBagShare;

namespace eBag.CaptureScreen.Controls
{

    /// <summary>
    /// 题目数与选项数设置项
    /// </summary>
    public class CheckItemMulti : UserControl
    {

        #region MyClass

        /// <summary>
        /// The region is built from Width and Height at call time, so it matches only the size the
        /// control had then.
        /// </summary>
        public void SetWindowRegion()
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath;
            FormPath = new System.Drawing.Drawing2D.GraphicsPath();
            Rectangle rect = new Rectangle(0,0, this.Width, this.Height);
            int radius = 12;
            FormPath = GetRoundedRectPath(rect, radius);
            this.Region = new Region(FormPath);
        }

        /// <summary>
        /// Each corner arc is inscribed in a square whose side is the radius argument, so radius 12
        /// gives 12x12 squares and arcs of radius 6; GraphicsPath links consecutive arcs with
        /// straight edges, and CloseFigure adds the left edge back to the first arc.
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(arcRect, 180, 90);
            // Moves the square to the top-right corner, e.g. X = 262 - 12 = 250 for this control's
            // designer width.
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();

            return path;
        }

        #endregion

        private RadioButton _checkedRadioButton;
        /// <summary>
        /// Option count, starting at 4 to match countText's initial "4"; the plus and minus
        /// handlers keep it within 2..10.
        /// </summary>
        private int _checkCount = 4;
        /// <summary>
        /// Question count, starting at 1 to match subcountText's initial "1"; the plus and minus
        /// handlers keep it within 1..20.
        /// </summary>
        private int _subcheckCount = 1;
        //边框颜色
        private readonly Color _backColorNormal = Color.FromArgb(217, 217, 217);
        public CheckItemMulti()
        {
            // Must run first, because the region, the font scaling and the event wiring all use
            // the controls and the 262x140 size it creates.
            InitializeComponent();
            SetWindowRegion();
            InitFont();
            subaddbtn.Click += Subaddbtn_Click;
            sublessbtn.Click += Sublessbtn_Click;
            addbtn.Click += Addbtn_Click;
            lessBtn.Click += LessBtn_Click;
        }

        private void InitFont()
        {
            // Scale factor against a 1920-wide screen, e.g. a width of 1280 gives about 0.667,
            // turning 15.75pt into 10.5pt.
            float rate = (float)Configuration.getScreenResolutionRect().Width/1920;
            // A single Font based on label1 is given to every Label, so the count labels (18pt in
            // the designer) also take label1's scaled 15.75pt size.
            Font orgFont = new Font(label1.Font.Name, label1.Font.Size*rate, label1.Font.Style);
            // Walks only direct children; the buttons keep their fonts.
            foreach (var item in Controls)
            {
                var label = item as Label;
                if (label != null)
                {
                    label.Font = orgFont;
                }
            }
           
        }
        private void Addbtn_Click(object sender, EventArgs e)
        {
            // At 10, further clicks are ignored and the label stays unchanged.
            if (_checkCount < 10)
            {
                _checkCount++;
                countText.Text = _checkCount.ToString();
            }
        }

        private void LessBtn_Click(object sender, EventArgs e)
        {
            // Lower bound is 2 options.
            if (_checkCount > 2)
            {
                _checkCount--;
                countText.Text = _checkCount.ToString();
            }
        }

        private void Sublessbtn_Click(object sender, EventArgs e)
        {
            if (_subcheckCount > 1)
            {
                _subcheckCount--;
                subcountText.Text = _subcheckCount.ToString();
            }
        }

        private void Subaddbtn_Click(object sender, EventArgs e)
        {
            // Upper bound is 20 questions.
            if (_subcheckCount < 20)
            {
                _subcheckCount++;
                subcountText.Text = _subcheckCount.ToString();
            }
        }
    
        /// <summary>
        /// Returns early on the unchecking half of a radio change, so only the newly checked button
        /// is recorded. Its Text must parse as an integer, or Convert.ToInt32 throws. The parsed
        /// value skips the 2..10 bounds, and countText is not updated.
        /// </summary>
        private void radioBtn_CheckedChange(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            //获取选中的选项
            _checkedRadioButton = (RadioButton)sender;
            _checkCount = Convert.ToInt32(((RadioButton)sender).Text);
        }

        /// <summary>
        /// Runs only when the option count is nonzero. It sets both counts to 4 and writes "4" into
        /// both count labels.
        /// </summary>
        internal void ResetRedioCheck()
        {
            if (CheckCount != 0)
            {
                _checkCount = 4;
                _subcheckCount = 4;
                subcountText.Text = _checkCount.ToString();
                countText.Text = _subcheckCount.ToString();
            }
        }

        /// <summary>
        /// Uses the same 6-pixel pen on two paths from GraphicsPathHelper: first the plain rounded
        /// outline, then a second one built with an extra true flag. The pen is centred on each
        /// path, so the part outside ClientRectangle is not shown.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;//消除锯齿
            using (var border = GraphicsPathHelper.CreatePath(ClientRectangle, 12, RoundStyle.All))
            using (var borderPen = new Pen(_backColorNormal, 6f))
            {
                g.DrawPath(borderPen, border);

                using (var lastBorder = GraphicsPathHelper.CreatePath(ClientRectangle, 12, RoundStyle.All, true))
                {
                    g.DrawPath(borderPen, lastBorder);
                }
            }
          
        }

        /// <summary>
        /// Hidden from the designer's property grid; it is read-only, so the value changes only
        /// through the handlers and the reset method.
        /// </summary>
        [Browsable(false)]
        public int CheckCount
        {
            get
            {
                return _checkCount;
            }
        }
        [Browsable(false)]
        public int SubCheckCount
        {
            get
            {
                return _subcheckCount;
            }
        }

        #region 组件设计器生成的代码

        private IContainer components;
        private Label label1;
        private Button subaddbtn;
        private Button sublessbtn;
        private Label subcountText;
        private Label label2;
        private Button lessBtn;
        private Label countText;
        private Button addbtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the question row at y=20 and the option row at y=83. AutoScaleMode.None keeps
        /// these pixel positions fixed, so the only scaling is the font change applied afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.subcountText = new Label();
            this.sublessbtn = new Button();
            this.subaddbtn = new Button();
            this.label2 = new Label();
            this.lessBtn = new Button();
            this.countText = new Label();
            this.addbtn = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.FromArgb(89, 89, 89);
            this.label1.Location = new Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(75, 28);
            this.label1.TabIndex = 1;
            this.label1.Text = "题目数";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // subcountText
            // 
            this.subcountText.FlatStyle = FlatStyle.Flat;
            this.subcountText.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.subcountText.Location = new Point(146, 25);
            this.subcountText.Name = "subcountText";
            this.subcountText.Size = new Size(54, 24);
            this.subcountText.TabIndex = 4;
            this.subcountText.Text = "1";
            this.subcountText.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // sublessbtn
            // 
            this.sublessbtn.AutoSize = true;
            this.sublessbtn.BackColor = Color.Transparent;
            this.sublessbtn.BackgroundImage = eBag.Properties.Resources.captureScreen_less;
            this.sublessbtn.BackgroundImageLayout = ImageLayout.Center;
            this.sublessbtn.FlatAppearance.BorderColor = Color.FromArgb(232, 232, 232);
            this.sublessbtn.FlatAppearance.BorderSize = 0;
            this.sublessbtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(232, 232, 232);
            this.sublessbtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 232, 232);
            this.sublessbtn.FlatStyle = FlatStyle.Flat;
            this.sublessbtn.Location = new Point(102, 20);
            this.sublessbtn.Name = "sublessbtn";
            this.sublessbtn.Size = new Size(33, 33);
            this.sublessbtn.TabIndex = 3;
            this.sublessbtn.UseVisualStyleBackColor = false;
            // 
            // subaddbtn
            // 
            this.subaddbtn.AutoSize = true;
            this.subaddbtn.BackColor = Color.Transparent;
            this.subaddbtn.BackgroundImage = eBag.Properties.Resources.captureScreen_add;
            this.subaddbtn.BackgroundImageLayout = ImageLayout.Center;
            this.subaddbtn.FlatAppearance.BorderColor = Color.FromArgb(232, 232, 232);
            this.subaddbtn.FlatAppearance.BorderSize = 0;
            this.subaddbtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(232, 232, 232);
            this.subaddbtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 232, 232);
            this.subaddbtn.FlatStyle = FlatStyle.Flat;
            this.subaddbtn.Location = new Point(210, 20);
            this.subaddbtn.Name = "subaddbtn";
            this.subaddbtn.Size = new Size(33, 33);
            this.subaddbtn.TabIndex = 2;
            this.subaddbtn.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.FromArgb(89, 89, 89);
            this.label2.Location = new Point(12, 83);
            this.label2.Name = "label2";
            this.label2.Size = new Size(75, 28);
            this.label2.TabIndex = 5;
            this.label2.Text = "选项数";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lessBtn
            // 
            this.lessBtn.AutoSize = true;
            this.lessBtn.BackColor = Color.Transparent;
            this.lessBtn.BackgroundImage = eBag.Properties.Resources.captureScreen_less;
            this.lessBtn.BackgroundImageLayout = ImageLayout.Center;
            this.lessBtn.FlatAppearance.BorderColor = Color.FromArgb(232, 232, 232);
            this.lessBtn.FlatAppearance.BorderSize = 0;
            this.lessBtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(232, 232, 232);
            this.lessBtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 232, 232);
            this.lessBtn.FlatStyle = FlatStyle.Flat;
            this.lessBtn.Location = new Point(102, 83);
            this.lessBtn.Name = "lessBtn";
            this.lessBtn.Size = new Size(33, 33);
            this.lessBtn.TabIndex = 6;
            this.lessBtn.UseVisualStyleBackColor = false;
            // 
            // countText
            // 
            this.countText.FlatStyle = FlatStyle.Flat;
            this.countText.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.countText.Location = new Point(146, 88);
            this.countText.Name = "countText";
            this.countText.Size = new Size(54, 24);
            this.countText.TabIndex = 7;
            this.countText.Text = "4";
            this.countText.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // addbtn
            // 
            this.addbtn.AutoSize = true;
            this.addbtn.BackColor = Color.Transparent;
            this.addbtn.BackgroundImage = eBag.Properties.Resources.captureScreen_add;
            this.addbtn.BackgroundImageLayout = ImageLayout.Center;
            this.addbtn.FlatAppearance.BorderColor = Color.FromArgb(232, 232, 232);
            this.addbtn.FlatAppearance.BorderSize = 0;
            this.addbtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(232, 232, 232);
            this.addbtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 232, 232);
            this.addbtn.FlatStyle = FlatStyle.Flat;
            this.addbtn.Location = new Point(210, 83);
            this.addbtn.Name = "addbtn";
            this.addbtn.Size = new Size(33, 33);
            this.addbtn.TabIndex = 8;
            this.addbtn.UseVisualStyleBackColor = false;
            // 
            // CheckItemMulti
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.addbtn);
            this.Controls.Add(this.countText);
            this.Controls.Add(this.lessBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.subcountText);
            this.Controls.Add(this.sublessbtn);
            this.Controls.Add(this.subaddbtn);
            this.Controls.Add(this.label1);
            this.Name = "CheckItemMulti";
            this.Size = new Size(262, 140);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// 题目数设置项
    /// </summary>
    public class CheckItem : UserControl
    {
        #region MyClass

        public void SetWindowRegion()
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath;
            FormPath = new System.Drawing.Drawing2D.GraphicsPath();
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            int radius = 12;
            FormPath = GetRoundedRectPath(rect, radius);
            this.Region = new Region(FormPath);
        }

        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(arcRect, 180, 90);
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();

            return path;
        }

        #endregion

        private RadioButton _checkedRadioButton;
        /// <summary>
        /// Question count, starting at 1 to match countText's initial "1"; the button handlers keep
        /// it within 1..20.
        /// </summary>
        private int _subcheckCount = 1;

        //边框颜色
        private readonly Color _backColorNormal = Color.FromArgb(217, 217, 217);
        public CheckItem()
        {
            InitializeComponent();
            SetWindowRegion();
            // Same width-to-1920 scaling as CheckItemMulti, but applied explicitly to title and
            // countText only.
            var rate = (float)Configuration.getScreenResolutionRect().Width/1920;
            var orgFont = new Font(title.Font.Name, title.Font.Size * rate, title.Font.Style);
            title.Font = orgFont;
            countText.Font = orgFont;
            addbtn.Click += Addbtn_Click;
            lessbtn.Click += Lessbtn_Click;
        }

        private void Lessbtn_Click(object sender, EventArgs e)
        {
            if (_subcheckCount > 1)
            {
                _subcheckCount--;
                countText.Text = _subcheckCount.ToString();
            }
        }

        private void Addbtn_Click(object sender, EventArgs e)
        {
            if (_subcheckCount < 20)
            {
                _subcheckCount++;
                countText.Text = _subcheckCount.ToString();
            }
        }

        private void radioBtn_CheckedChange(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            //获取选中的选项
            _checkedRadioButton = (RadioButton)sender;
            // Parses the checked button's Text as the count. This bypasses the 1..20 bounds and
            // does not refresh countText.
            _subcheckCount = Convert.ToInt32(((RadioButton)sender).Text);
        }

        /// <summary>
        /// Resets to 2, not 1, whenever the count is nonzero, and updates the label to match.
        /// </summary>
        internal void ResetRedioCheck()
        {
            if (_subcheckCount != 0)
            {
                _subcheckCount = 2;
                countText.Text = _subcheckCount.ToString();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;//消除锯齿
            using (var border = GraphicsPathHelper.CreatePath(ClientRectangle, 12, RoundStyle.All))
            using (var borderPen = new Pen(_backColorNormal, 6f))
            {
                g.DrawPath(borderPen, border);

                using (var lastBorder = GraphicsPathHelper.CreatePath(ClientRectangle, 12, RoundStyle.All, true))
                {
                    g.DrawPath(borderPen, lastBorder);
                }
            }

        }


        [Browsable(false)]
        public int SubCheckCount
        {
            get
            {
                return _subcheckCount;
            }
        }

        #region 组件设计器生成的代码

        private IContainer components;
        private Label title;
        private Button addbtn;
        private Button lessbtn;
        private Label countText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds a single row, so the height is 73 instead of CheckItemMulti's 140.
        /// </summary>
        private void InitializeComponent()
        {
            this.title = new Label();
            this.countText = new Label();
            this.lessbtn = new Button();
            this.addbtn = new Button();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.Font = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.title.ForeColor = Color.FromArgb(89, 89, 89);
            this.title.Location = new Point(12, 20);
            this.title.Name = "title";
            this.title.Size = new Size(114, 41);
            this.title.TabIndex = 1;
            this.title.Text = "题目数";
            this.title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // countText
            // 
            this.countText.FlatStyle = FlatStyle.Flat;
            this.countText.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.countText.Location = new Point(146, 25);
            this.countText.Name = "countText";
            this.countText.Size = new Size(52, 24);
            this.countText.TabIndex = 4;
            this.countText.Text = "1";
            this.countText.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lessbtn
            // 
            this.lessbtn.AutoSize = true;
            this.lessbtn.BackColor = Color.Transparent;
            this.lessbtn.BackgroundImage = eBag.Properties.Resources.captureScreen_less;
            this.lessbtn.BackgroundImageLayout = ImageLayout.Center;
            this.lessbtn.FlatAppearance.BorderColor = Color.FromArgb(232, 232, 232);
            this.lessbtn.FlatAppearance.BorderSize = 0;
            this.lessbtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(232, 232, 232);
            this.lessbtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 232, 232);
            this.lessbtn.FlatStyle = FlatStyle.Flat;
            this.lessbtn.Location = new Point(102, 20);
            this.lessbtn.Name = "lessbtn";
            this.lessbtn.Size = new Size(33, 33);
            this.lessbtn.TabIndex = 3;
            this.lessbtn.UseVisualStyleBackColor = false;
            // 
            // addbtn
            // 
            this.addbtn.AutoSize = true;
            this.addbtn.BackColor = Color.Transparent;
            this.addbtn.BackgroundImage = eBag.Properties.Resources.captureScreen_add;
            this.addbtn.BackgroundImageLayout = ImageLayout.Center;
            this.addbtn.FlatAppearance.BorderColor = Color.FromArgb(232, 232, 232);
            this.addbtn.FlatAppearance.BorderSize = 0;
            this.addbtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(232, 232, 232);
            this.addbtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(232, 232, 232);
            this.addbtn.FlatStyle = FlatStyle.Flat;
            this.addbtn.Location = new Point(210, 20);
            this.addbtn.Name = "addbtn";
            this.addbtn.Size = new Size(33, 33);
            this.addbtn.TabIndex = 2;
            this.addbtn.UseVisualStyleBackColor = false;
            // 
            // CheckItem
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.countText);
            this.Controls.Add(this.lessbtn);
            this.Controls.Add(this.addbtn);
            this.Controls.Add(this.title);
            this.Name = "CheckItem";
            this.Size = new Size(262, 73);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
