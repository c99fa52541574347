/*
 * Shows one group's praise tally: the group name, the count followed by 次, and one flag image made
 * visible per praise, up to thirteen. The flag array is filled in the constructor, after
 * InitializeComponent has created the named images.
 */
using System.Windows;
using System.Windows.Controls;

namespace eBag.Honor
{
    /// <summary>
    /// HonorGroupInfo.xaml 的交互逻辑
    /// </summary>
    public partial class HonorGroupInfo : UserControl
    {
        Image[] redFlags;
        public HonorGroupInfo()
        {
            this.InitializeComponent();
            redFlags = new Image[] { redFlag1,redFlag2,redFlag3,redFlag4,redFlag5,redFlag6,
                redFlag7,redFlag8,redFlag9,redFlag10,redFlag11,redFlag12, redFlagMore};
        }

        public void setHonorGroupInfo(string name, string count, int rank, int total)
        {
            HonorName.Text = name;
            if (total == 0) total = 10;
            CountLabel.Text = count + "次";

            setRedFlags(int.Parse(count));
        }

        private void setRedFlags(int count)
        {
            // The cap of 13 matches the length of redFlags, so a count of 20 shows all thirteen
            // flags (the last is redFlagMore) without indexing past the array.
            if (count > 13) count = 13;
            for (int i = 0; i < count; i++)
            {
                redFlags[i].Visibility = Visibility.Visible;
            }
        }
    }
}
