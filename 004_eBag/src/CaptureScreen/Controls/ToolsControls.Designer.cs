using System.Windows.Forms;
using eBag.Properties;

namespace eBag.CaptureScreen.Controls
{
    partial class ToolsControls
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripButtonSingle = new System.Windows.Forms.Button();
            this.toolStripButtonMutiple = new System.Windows.Forms.Button();
            this.toolStripButtonDecide = new System.Windows.Forms.Button();
            this.toolStripButtonChioce = new System.Windows.Forms.Button();
            this.toolStripButtonLine = new System.Windows.Forms.Button();
            this.toolStripButtonExit = new System.Windows.Forms.Button();
            this.toolStripButtonAccept = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // toolStripButtonSingle
            // 
            this.toolStripButtonSingle.BackgroundImage = global::eBag.Properties.Resources.cature_buttonSingle;
            this.toolStripButtonSingle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonSingle.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.toolStripButtonSingle.FlatAppearance.BorderSize = 0;
            this.toolStripButtonSingle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonSingle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonSingle.Location = new System.Drawing.Point(0, 0);
            this.toolStripButtonSingle.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonSingle.Name = "toolStripButtonSingle";
            this.toolStripButtonSingle.Size = new System.Drawing.Size(105, 60);
            this.toolStripButtonSingle.TabIndex = 0;
            this.toolStripButtonSingle.UseVisualStyleBackColor = true;
            this.toolStripButtonSingle.Click += new System.EventHandler(this.toolStripButtonSingle_Click);
            // 
            // toolStripButtonMutiple
            // 
            this.toolStripButtonMutiple.BackgroundImage = global::eBag.Properties.Resources.cature_ButtonMutiple;
            this.toolStripButtonMutiple.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonMutiple.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.toolStripButtonMutiple.FlatAppearance.BorderSize = 0;
            this.toolStripButtonMutiple.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonMutiple.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonMutiple.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonMutiple.Location = new System.Drawing.Point(105, 0);
            this.toolStripButtonMutiple.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonMutiple.Name = "toolStripButtonMutiple";
            this.toolStripButtonMutiple.Size = new System.Drawing.Size(105, 60);
            this.toolStripButtonMutiple.TabIndex = 1;
            this.toolStripButtonMutiple.UseVisualStyleBackColor = true;
            this.toolStripButtonMutiple.Click += new System.EventHandler(this.toolStripButtonMutiple_Click);
            // 
            // toolStripButtonDecide
            // 
            this.toolStripButtonDecide.BackgroundImage = global::eBag.Properties.Resources.cature_Buttondecide;
            this.toolStripButtonDecide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonDecide.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.toolStripButtonDecide.FlatAppearance.BorderSize = 0;
            this.toolStripButtonDecide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonDecide.Location = new System.Drawing.Point(210, 0);
            this.toolStripButtonDecide.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonDecide.Name = "toolStripButtonDecide";
            this.toolStripButtonDecide.Size = new System.Drawing.Size(105, 60);
            this.toolStripButtonDecide.TabIndex = 3;
            this.toolStripButtonDecide.UseVisualStyleBackColor = true;
            this.toolStripButtonDecide.Click += new System.EventHandler(this.toolStripButtonDecide_Click);
            // 
            // toolStripButtonChioce
            // 
            this.toolStripButtonChioce.BackgroundImage = global::eBag.Properties.Resources.cature_Buttonchioce_click;
            this.toolStripButtonChioce.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonChioce.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.toolStripButtonChioce.FlatAppearance.BorderSize = 0;
            this.toolStripButtonChioce.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonChioce.Location = new System.Drawing.Point(315, 0);
            this.toolStripButtonChioce.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonChioce.Name = "toolStripButtonChioce";
            this.toolStripButtonChioce.Size = new System.Drawing.Size(105, 60);
            this.toolStripButtonChioce.TabIndex = 4;
            this.toolStripButtonChioce.UseVisualStyleBackColor = true;
            this.toolStripButtonChioce.Click += new System.EventHandler(this.toolStripButtonChioce_Click);
            // 
            // toolStripButtonLine
            // 
            this.toolStripButtonLine.BackgroundImage = global::eBag.Properties.Resources.capture_pen;
            this.toolStripButtonLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonLine.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.toolStripButtonLine.FlatAppearance.BorderSize = 0;
            this.toolStripButtonLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonLine.Location = new System.Drawing.Point(420, 0);
            this.toolStripButtonLine.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonLine.Name = "toolStripButtonLine";
            this.toolStripButtonLine.Size = new System.Drawing.Size(70, 60);
            this.toolStripButtonLine.TabIndex = 5;
            this.toolStripButtonLine.UseVisualStyleBackColor = true;
            this.toolStripButtonLine.Click += new System.EventHandler(this.toolStripButtonLine_Click);
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.BackgroundImage = global::eBag.Properties.Resources.capture_close;
            this.toolStripButtonExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonExit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.toolStripButtonExit.FlatAppearance.BorderSize = 0;
            this.toolStripButtonExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonExit.Location = new System.Drawing.Point(490, 0);
            this.toolStripButtonExit.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(70, 60);
            this.toolStripButtonExit.TabIndex = 6;
            this.toolStripButtonExit.UseVisualStyleBackColor = true;
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButtonExit_Click);
            // 
            // toolStripButtonAccept
            // 
            this.toolStripButtonAccept.BackgroundImage = global::eBag.Properties.Resources.capture_send;
            this.toolStripButtonAccept.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonAccept.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.toolStripButtonAccept.FlatAppearance.BorderSize = 0;
            this.toolStripButtonAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonAccept.Location = new System.Drawing.Point(560, 0);
            this.toolStripButtonAccept.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonAccept.Name = "toolStripButtonAccept";
            this.toolStripButtonAccept.Size = new System.Drawing.Size(105, 60);
            this.toolStripButtonAccept.TabIndex = 7;
            this.toolStripButtonAccept.UseVisualStyleBackColor = true;
            this.toolStripButtonAccept.Click += new System.EventHandler(this.toolStripButtonAccept_Click);
            // 
            // ToolsControls
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.toolStripButtonSingle);
            this.Controls.Add(this.toolStripButtonMutiple);
            this.Controls.Add(this.toolStripButtonDecide);
            this.Controls.Add(this.toolStripButtonChioce);
            this.Controls.Add(this.toolStripButtonLine);
            this.Controls.Add(this.toolStripButtonExit);
            this.Controls.Add(this.toolStripButtonAccept);
            this.Name = "ToolsControls";
            this.Size = new System.Drawing.Size(665, 60);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button toolStripButtonSingle;
        private System.Windows.Forms.Button toolStripButtonMutiple;
        private System.Windows.Forms.Button toolStripButtonDecide;
        private System.Windows.Forms.Button toolStripButtonChioce;
        private System.Windows.Forms.Button toolStripButtonLine;
        private System.Windows.Forms.Button toolStripButtonExit;
        private System.Windows.Forms.Button toolStripButtonAccept;
    }
}
