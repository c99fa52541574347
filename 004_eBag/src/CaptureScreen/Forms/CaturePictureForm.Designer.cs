namespace eBag.CaptureScreen.Forms
{
    partial class CaturePictureForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolsControls = new eBag.CaptureScreen.Controls.ToolsControls();
            this.checkItemMulti = new eBag.CaptureScreen.Controls.CheckItemMulti();
            this.checkItem = new eBag.CaptureScreen.Controls.CheckItem();
            this.sendScreen = new eBag.CaptureScreen.Controls.SendScreen();
            this.penColorPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // toolsControls
            // 
            this.toolsControls.Name = "toolsControls";
            this.toolsControls.Visible = false;
            this.toolsControls.ButtonExitClick += new System.EventHandler(this.toolsControls_ButtonExitClick);
            this.toolsControls.ButtonAcceptClick += new System.EventHandler(this.toolsControls_ButtonAcceptClick);
            this.toolsControls.ButtonDrawStyleClick += new System.EventHandler(this.toolsControls_ButtonDrawStyleClick);
            // 
            // checkItemMulti
            // 
            this.checkItemMulti.Name = "checkItemMulti";
            this.checkItemMulti.Visible = false;
            // 
            // checkItem
            // 
            this.checkItem.Name = "checkItem";
            this.checkItem.Visible = false;
            // 
            // sendScreen
            // 
            this.sendScreen.Name = "sendScreen";
            this.sendScreen.Visible = false;
            this.sendScreen.ButtonSendScreenClick += new System.EventHandler(this.sendScreen_ButtonSendScreenClick);
            // 
            // penColorPanel
            // 
            this.penColorPanel.AutoSize = true;
            this.penColorPanel.BackColor = System.Drawing.Color.White;
            this.penColorPanel.Name = "penColorPanel";
            this.penColorPanel.Padding = new System.Windows.Forms.Padding(4);
            this.penColorPanel.Visible = false;
            // 
            // CaturePictureForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.toolsControls);
            this.Controls.Add(this.checkItemMulti);
            this.Controls.Add(this.checkItem);
            this.Controls.Add(this.sendScreen);
            this.Controls.Add(this.penColorPanel);
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "CaturePictureForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "截图";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eBag.CaptureScreen.Controls.ToolsControls toolsControls;
        private eBag.CaptureScreen.Controls.CheckItemMulti checkItemMulti;
        private eBag.CaptureScreen.Controls.CheckItem checkItem;
        private eBag.CaptureScreen.Controls.SendScreen sendScreen;
        private System.Windows.Forms.FlowLayoutPanel penColorPanel;
    }
}
