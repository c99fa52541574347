/*
 * Fills one member row of the praise ranking. The row shows the nickname in preference to the real
 * name, cut to five characters, and the count as text and as a progress bar scaled against a
 * total. When the count is nonzero, ranks 1 to 3 get a medal image resource as background and any
 * other rank shows its number. A zero count shows a dash instead of a rank.
 */
using log4net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace eBag.Honor
{
    /// <summary>
    /// HonorInfo.xaml 的交互逻辑
    /// </summary>
    public partial class HonorInfo : UserControl
    {
        public HonorInfo()
        {
            this.InitializeComponent();
        }

        public void setHonorInfo(string name, string nickName, string count, int rank, int total)
        {
            string showName;
            // Only an empty nickname falls back to the real name.
            if (nickName != "")
                showName = nickName;
            else showName = name;
            // Longer names keep their first five characters; a seven-character nickname loses its
            // last two.
            if (showName.Length > 5)
                this.HonorName.Text = showName.Substring(0, 5);
            else
                this.HonorName.Text = showName;
            // A zero total becomes 10, so the progress bar's Maximum is never 0.
            if (total == 0) total = 10;
            this.CountLabel.Text = count + "次";
            var bgBrush = new ImageBrush();
            bgBrush.Stretch = Stretch.Fill;
            this.CountProgress.Maximum = total;
            // count must be integer text; int.Parse throws on empty or non-numeric input. The same
            // string is parsed again just below.
            this.CountProgress.Value = int.Parse(count);

            // A member with zero praises gets a dash rather than a medal or number, whatever
            // position gave it its rank.
            if (int.Parse(count) > 0)
            {
                switch (rank)
                {
                    case 1:
                        {
                            //金牌
                            bgBrush.ImageSource = (ImageSource)this.FindResource("GoldMedal");
                            this.RankingImg.Background = bgBrush;
                        }
                        break;
                    case 2:
                        {
                            //银牌
                            bgBrush.ImageSource = (ImageSource)this.FindResource("SilverMedal");
                            this.RankingImg.Background = bgBrush;
                        }
                        break;
                    case 3:
                        {
                            //铜牌
                            bgBrush.ImageSource = (ImageSource)this.FindResource("BronzeMedal");
                            this.RankingImg.Background = bgBrush;
                        }
                        break;
                    default:
                        {
                            this.RankingImg.Background = null;
                            this.RankingImg.Text = rank.ToString();
                        }
                        break;
                }
            }
            else
            {
                this.RankingImg.Background = null;
                this.RankingImg.Text = "——";
            }
        }
    }
}
