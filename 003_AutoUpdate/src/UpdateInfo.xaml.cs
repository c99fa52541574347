/*
 * User control that shows update text with 22-unit line spacing and sets its own height to the
 * text block's height.
 */
using System.Windows;
using System.Windows.Controls;

namespace AutoUpdate
{
    /// <summary>
    /// UpdateInfo.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateInfo : UserControl
    {
        public UpdateInfo()
        {
            InitializeComponent();
        }

        public void setInfo(string info)
        {
            if (info != null)
            {
                this.textBlock.LineHeight = 22;
                this.textBlock.Text = info;
            }
            // Runs even when info is null, so the control still takes the text block's current
            // Height.
            this.Height = this.textBlock.Height;
        }
    }
}
