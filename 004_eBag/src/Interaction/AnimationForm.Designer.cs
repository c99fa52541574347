using System.Windows.Forms;
namespace eBag.Interaction {
    partial class AnimationForm {
        private System.ComponentModel.IContainer components = null;

        private Label lblNameAnimation;
        private StudentName studentName1;
        private StudentName studentName2;
        private StudentName studentName3;
        private StudentName studentName4;
        private StudentName studentName5;
        private StudentName studentName6;
        private StudentName studentName7;
        private StudentName studentName8;
        private StudentName studentName9;
        private StudentName studentName10;
        private System.Windows.Forms.Label lblFullName;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.lblNameAnimation = new System.Windows.Forms.Label();
            this.lblFullName = new System.Windows.Forms.Label();
            this.studentName10 = new eBag.Interaction.StudentName();
            this.studentName9 = new eBag.Interaction.StudentName();
            this.studentName8 = new eBag.Interaction.StudentName();
            this.studentName7 = new eBag.Interaction.StudentName();
            this.studentName6 = new eBag.Interaction.StudentName();
            this.studentName5 = new eBag.Interaction.StudentName();
            this.studentName4 = new eBag.Interaction.StudentName();
            this.studentName3 = new eBag.Interaction.StudentName();
            this.studentName2 = new eBag.Interaction.StudentName();
            this.studentName1 = new eBag.Interaction.StudentName();
            this.SuspendLayout();
            // 
            // lblNameAnimation
            // 
            this.lblNameAnimation.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblNameAnimation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblNameAnimation.Font = new System.Drawing.Font("Microsoft YaHei", 140F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNameAnimation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(168)))), ((int)(((byte)(248)))));
            this.lblNameAnimation.Location = new System.Drawing.Point(242, 30);
            this.lblNameAnimation.Name = "lblNameAnimation";
            this.lblNameAnimation.Size = new System.Drawing.Size(260, 231);
            this.lblNameAnimation.TabIndex = 0;
            this.lblNameAnimation.Text = "名";
            this.lblNameAnimation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFullName
            // 
            this.lblFullName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            this.lblFullName.Font = new System.Drawing.Font("Microsoft YaHei", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFullName.ForeColor = System.Drawing.Color.White;
            this.lblFullName.Location = new System.Drawing.Point(242, 261);
            this.lblFullName.Name = "lblFullName";
            this.lblFullName.Size = new System.Drawing.Size(260, 44);
            this.lblFullName.TabIndex = 11;
            this.lblFullName.Text = "名字";
            this.lblFullName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // studentName10
            // 
            this.studentName10.Location = new System.Drawing.Point(320, 160);
            this.studentName10.Name = "studentName10";
            this.studentName10.Size = new System.Drawing.Size(110, 105);
            this.studentName10.TabIndex = 10;
            this.studentName10.Visible = false;
            // 
            // studentName9
            // 
            this.studentName9.Location = new System.Drawing.Point(320, 160);
            this.studentName9.Name = "studentName9";
            this.studentName9.Size = new System.Drawing.Size(110, 105);
            this.studentName9.TabIndex = 9;
            this.studentName9.Visible = false;
            // 
            // studentName8
            // 
            this.studentName8.Location = new System.Drawing.Point(320, 160);
            this.studentName8.Name = "studentName8";
            this.studentName8.Size = new System.Drawing.Size(110, 105);
            this.studentName8.TabIndex = 8;
            this.studentName8.Visible = false;
            // 
            // studentName7
            // 
            this.studentName7.Location = new System.Drawing.Point(320, 160);
            this.studentName7.Name = "studentName7";
            this.studentName7.Size = new System.Drawing.Size(110, 105);
            this.studentName7.TabIndex = 7;
            this.studentName7.Visible = false;
            // 
            // studentName6
            // 
            this.studentName6.Location = new System.Drawing.Point(320, 160);
            this.studentName6.Name = "studentName6";
            this.studentName6.Size = new System.Drawing.Size(110, 105);
            this.studentName6.TabIndex = 6;
            this.studentName6.Visible = false;
            // 
            // studentName5
            // 
            this.studentName5.Location = new System.Drawing.Point(320, 95);
            this.studentName5.Name = "studentName5";
            this.studentName5.Size = new System.Drawing.Size(110, 105);
            this.studentName5.TabIndex = 5;
            this.studentName5.Visible = false;
            // 
            // studentName4
            // 
            this.studentName4.Location = new System.Drawing.Point(320, 95);
            this.studentName4.Name = "studentName4";
            this.studentName4.Size = new System.Drawing.Size(110, 105);
            this.studentName4.TabIndex = 4;
            this.studentName4.Visible = false;
            // 
            // studentName3
            // 
            this.studentName3.Location = new System.Drawing.Point(320, 95);
            this.studentName3.Name = "studentName3";
            this.studentName3.Size = new System.Drawing.Size(110, 105);
            this.studentName3.TabIndex = 3;
            this.studentName3.Visible = false;
            // 
            // studentName2
            // 
            this.studentName2.Location = new System.Drawing.Point(320, 95);
            this.studentName2.Name = "studentName2";
            this.studentName2.Size = new System.Drawing.Size(110, 105);
            this.studentName2.TabIndex = 2;
            this.studentName2.Visible = false;
            // 
            // studentName1
            // 
            this.studentName1.Location = new System.Drawing.Point(320, 95);
            this.studentName1.Name = "studentName1";
            this.studentName1.Size = new System.Drawing.Size(110, 105);
            this.studentName1.TabIndex = 1;
            this.studentName1.Visible = false;
            // 
            // AnimationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 460);
            this.Controls.Add(this.lblFullName);
            this.Controls.Add(this.studentName10);
            this.Controls.Add(this.studentName9);
            this.Controls.Add(this.studentName8);
            this.Controls.Add(this.studentName7);
            this.Controls.Add(this.studentName6);
            this.Controls.Add(this.studentName5);
            this.Controls.Add(this.studentName4);
            this.Controls.Add(this.studentName3);
            this.Controls.Add(this.studentName2);
            this.Controls.Add(this.studentName1);
            this.Controls.Add(this.lblNameAnimation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AnimationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "抢答进行中";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
