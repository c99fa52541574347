/*
 * Shows a window of praise rankings with a personal tab and a group tab, fed by two JSON array
 * strings and a flag string. The constructor and UpdateView both reset the list, deserialize the
 * arrays into raw objects, sum each list's praise counts, and fill the list with member rows. The
 * tab buttons later rebuild the list from the same stored arrays. Each row re-parses its element
 * into an anonymous type, takes its rank from the shared rank counter, and receives the list total
 * as its progress maximum. InitData must run before every rebuild, so that rank restarts at 0 and
 * old rows are removed.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using eBag.Extensions;

namespace eBag.Honor
{
    /// <summary>
    /// HonorListWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HonorListWindow : Window
    {
        /// <summary>
        /// Set when the groupEnable string contains "true". It gates both the group total and what
        /// the group tab shows.
        /// </summary>
        bool _groupEnable = false;
        object[] _groupPraiseList;
        object[] _memberPraiseList;
        /// <summary>
        /// Running rank shared by both row builders. Each added row increments it, so ranks follow
        /// JSON array order. InitData resets it to 0.
        /// </summary>
        int rank = 0;
        /// <summary>
        /// Sum of every member's praise count; each member row uses it as its progress bar maximum.
        /// </summary>
        int _memberPraiseTotal = 0;
        int _groupPraiseTotal = 0;
        public HonorListWindow()
        {
            this.InitializeComponent();
            this.AutoResizeAndCenter();
        }
        /// <summary>
        /// 构建
        /// </summary>
        /// <param name="memberPraiseList">个人奖励信息</param>
        /// <param name="groupPraiseList">组奖励信息</param>
        public HonorListWindow(string memberPraiseList, string groupPraiseList, string groupEnable)
            : this()
        {
            // The order matters: SetMemberPraiseData reads _memberPraiseTotal, so
            // setMemberPraiseTotal must run before it.
            InitData();
            UpdateBtnImage(false);
            _memberPraiseList = JsonConvert.DeserializeObject<object[]>(memberPraiseList);
            _groupPraiseList = JsonConvert.DeserializeObject<object[]>(groupPraiseList);
            // Contains is case-sensitive, so "True" leaves groups disabled, and a null string
            // throws.
            _groupEnable = groupEnable.Contains("true");
            setGroupPraiseTotal();
            setMemberPraiseTotal();
            SetMemberPraiseData();
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void UpdateView(string memberPraiseList, string groupPraiseList, string groupEnable)
        {
            // Repeats the constructor's sequence so an open window can be refilled. It reselects
            // the personal button style but leaves the column headers as the last tab click set
            // them.
            InitData();
            UpdateBtnImage(false);
            _memberPraiseList = JsonConvert.DeserializeObject<object[]>(memberPraiseList);
            _groupPraiseList = JsonConvert.DeserializeObject<object[]>(groupPraiseList);
            _groupEnable = groupEnable.Contains("true");
            setGroupPraiseTotal();
            setMemberPraiseTotal();
            SetMemberPraiseData();
        }

        private void InitData()
        {
            rank = 0;
            this.GroupImg.Background = null;
            // Removes the previous rows and the group-disabled image, so switching tabs never
            // mixes member and group rows.
            this.HonorStuContainer.Items.Clear();
            this.HonorScrollerView.ScrollToTop();
        }

        private void setGroupPraiseTotal()
        {
            _groupPraiseTotal = 0;
            // With groups disabled, or a null array (the JSON text "null"), the total stays 0.
            if (_groupEnable && _groupPraiseList != null)
            {
                foreach (var g in this._groupPraiseList)
                {
                    // Each element is turned back into JSON text with ToString and parsed into an
                    // anonymous type holding only the needed fields. The count arrives as a
                    // string.
                    var honorgroup = JsonConvert.DeserializeAnonymousType(g.ToString(), new { F_student_group_name = string.Empty, F_bePraise_times = string.Empty });

                    // int.Parse throws on non-numeric counts. Counts "3" and "5" give a total of
                    // 8.
                    _groupPraiseTotal += int.Parse(honorgroup.F_bePraise_times);
                }
            }
        }

        private void setMemberPraiseTotal()
        {
            _memberPraiseTotal = 0;
            if (_memberPraiseList != null)
            {
                foreach (var m in this._memberPraiseList)
                {
                    var honormem = JsonConvert.DeserializeAnonymousType(m.ToString(), new { F_student_name = string.Empty, F_student_nickname = string.Empty, F_bePraise_times = string.Empty });

                    _memberPraiseTotal += int.Parse(honormem.F_bePraise_times);
                }
            }
        }
        /// <summary>
        /// 构造个人表彰游戏数据
        /// </summary>
        private void SetMemberPraiseData()
        {
            // The list is not sorted here. The first array element gets rank 1 and the gold medal,
            // so the input must already be in ranking order.
            foreach (var h in this._memberPraiseList)
            {
                var honormem = JsonConvert.DeserializeAnonymousType(h.ToString(), new { F_student_name = string.Empty, F_student_nickname = string.Empty, F_bePraise_times = string.Empty });

                rank++;
                HonorInfo info = new HonorInfo();

                // With counts 4 and 16, the total is 20, and the first row's bar fills one fifth.
                info.setHonorInfo(honormem.F_student_name, honormem.F_student_nickname, honormem.F_bePraise_times, rank, _memberPraiseTotal);
                this.HonorStuContainer.Items.Add(info);
            }
        }

        /// <summary>
        /// 构造荣誉组游戏数据
        /// </summary>
        private void SetGroupPraiseData()
        {
            if (_groupPraiseList != null)
            {
                foreach (var h in this._groupPraiseList)
                {
                    var honorgroup = JsonConvert.DeserializeAnonymousType(h.ToString(), new { F_student_group_name = string.Empty, F_bePraise_times = string.Empty });

                    // Group ranks use the same counter, which BtnTeam_Click resets through
                    // InitData, so the first group is rank 1.
                    rank++;
                    HonorGroupInfo info = new HonorGroupInfo();
                    info.setHonorGroupInfo(honorgroup.F_student_group_name, honorgroup.F_bePraise_times, rank, _groupPraiseTotal);
                    this.HonorStuContainer.Items.Add(info);
                }
            }
        }
        /// <summary>
        /// 荣誉小组按钮被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTeam_Click(object sender, RoutedEventArgs e)
        {
            // Group tab sequence: reset the list, restyle the buttons, relabel the columns, then
            // either add group rows or show the GroupEnableImg resource when groups are disabled.
            InitData();
            UpdateBtnImage(true);
            updataLabelStatus(1);
            if (_groupEnable)
            {
                SetGroupPraiseData();
            }
            else
            {
                var bgBrush = new ImageBrush();
                bgBrush.Stretch = Stretch.Fill;
                bgBrush.ImageSource = (ImageSource)this.FindResource("GroupEnableImg");
                this.GroupImg.Background = bgBrush;
            }
        }

        /// <summary>
        /// Swaps the two tab buttons between selected and unselected styles by resource key.
        /// SetResourceReference makes a later change to that resource apply to the button.
        /// </summary>
        private void UpdateBtnImage(Boolean groupChecked)
        {
            if (groupChecked)
            {
                BtnTeam.SetResourceReference(StyleProperty, "BtnTeamSelected");
                BtnPresonal.SetResourceReference(StyleProperty, "BtnPersonalHonor");
            }
            else
            {
                BtnPresonal.SetResourceReference(StyleProperty, "BtnPersonalSelected");
                BtnTeam.SetResourceReference(StyleProperty, "BtnTeamHonor");
            }

        }

        /// <summary>
        /// style 0 gives the personal layout: rank column visible and the 姓名 header. Any other
        /// value gives the group layout: rank collapsed and the 组名 header. The margins shift both
        /// headers to suit each layout.
        /// </summary>
        private void updataLabelStatus(int style)
        {
            if (style == 0)
            {
                labelRank.Visibility = System.Windows.Visibility.Visible;
                labelName.Content = "姓名";
                labelName.Margin = new Thickness(282, 244, 0, 0);
                labelPraiseCount.Margin = new Thickness(537, 244, 0, 0);
            }
            else
            {
                labelRank.Visibility = System.Windows.Visibility.Collapsed;
                labelName.Content = "组名";
                labelName.Margin = new Thickness(78, 244, 0, 0);
                labelPraiseCount.Margin = new Thickness(406, 244, 0, 0);
            }
        }
        /// <summary>
        /// 荣誉个人按钮被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPresonal_Click(object sender, RoutedEventArgs e)
        {
            // Rebuilds member rows from the arrays and totals already stored; the input strings
            // are not parsed again.
            InitData();
            UpdateBtnImage(false);
            updataLabelStatus(0);
            SetMemberPraiseData();
        }
        /// <summary>
        /// 关闭按钮被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
