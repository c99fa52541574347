/*
 * Displays text in a user control, replacing each newline followed by a space with the platform
 * newline, then sets its height to the text block's height.
 */
using System.Windows.Controls;

namespace eBag.HanziGraphy
{
    public partial class HanziInfoView : UserControl
    {
        public HanziInfoView()
        {
            InitializeComponent();
        }

        public void setHonorInfo(string str)
        {
            this.textBlock.Text = str.Replace("\n ", System.Environment.NewLine);
            this.Height = this.textBlock.Height;
        }
    }
}
