namespace eBag.CaptureScreen.Controls
{
    partial class SendScreen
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
            this.sendScreenClick = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // sendScreenClick
            // 
            this.sendScreenClick.BackColor = System.Drawing.Color.Transparent;
            this.sendScreenClick.BackgroundImage = global::eBag.Properties.Resources.sendScreen_icon;
            this.sendScreenClick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sendScreenClick.FlatAppearance.BorderSize = 0;
            this.sendScreenClick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.sendScreenClick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.sendScreenClick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sendScreenClick.Location = new System.Drawing.Point(0, 0);
            this.sendScreenClick.Margin = new System.Windows.Forms.Padding(0);
            this.sendScreenClick.Name = "sendScreenClick";
            this.sendScreenClick.Size = new System.Drawing.Size(170, 60);
            this.sendScreenClick.TabIndex = 3;
            this.sendScreenClick.UseVisualStyleBackColor = false;
            this.sendScreenClick.Click += new System.EventHandler(this.sendScreenClick_Click);
            // 
            // SendScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.sendScreenClick);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SendScreen";
            this.Size = new System.Drawing.Size(170, 60);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button sendScreenClick;
    }
}
