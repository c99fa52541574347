/*
 * Scrolls one piece of text from right to left inside the canvas canMain, using two TextBlocks
 * that show the same string and move together so the text appears to repeat without a gap.
 * MarqueeContent writes the string to both blocks, and the host sets MarqueeTimeInSeconds and
 * IsStartMarqueeing before the control loads. On Loaded, StartMarqueeing runs RightToLeftMarquee,
 * which centres each block vertically and starts a forever-repeating Canvas.Left animation on
 * each, with both lasting the same number of seconds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace eBag.SyncStudentScreen
{
    /// <summary>
    /// MarqueeTextControl.xaml 的交互逻辑
    /// </summary>
    public partial class MarqueeTextControl : UserControl
    {
        /// <summary>
        /// Length of one animation pass in seconds; it is read only when the animations are built,
        /// so changing it afterwards does not alter a marquee that is already running.
        /// </summary>
        private double _marqueeTimeInSeconds;	//走马灯所需的时间

        /// <summary>
        /// Checked only inside RightToLeftMarquee: while false, StartMarqueeing does nothing, and
        /// setting it to true later does not start the animation by itself.
        /// </summary>
        private bool _isStartMarqueeing;   //是否启动走马灯



        /// <summary>
        /// Write-only. Both blocks must carry the same text, because the second block's start
        /// position is computed from its own width.
        /// </summary>
        public String MarqueeContent
        {
            set
            {
                tbmarquee.Text = value;
                tbmarquee2.Text = value;
            }
        }


        /// <summary>
        /// 走马灯所需的时间
        /// </summary>
        public double MarqueeTimeInSeconds
        {
            get { return _marqueeTimeInSeconds; }
            set { _marqueeTimeInSeconds = value; }
        }

        /// <summary>
        /// 是否启动走马灯
        /// </summary>
        public bool IsStartMarqueeing
        {
            get { return _isStartMarqueeing; }
            set { _isStartMarqueeing = value; }
        }


        public MarqueeTextControl()
        {
            InitializeComponent();
            this.canMain.Height = this.Height;
            this.canMain.Width = this.Width;
            this.Loaded += MarqueeText_Loaded;
        }

        // 页面加载完成事件
        private void MarqueeText_Loaded(Object sender, RoutedEventArgs e)
        {
            this.StartMarqueeing();
        }

        // 暴露给应用程序的接口，供应用程序调用走马灯开始
        public void StartMarqueeing()
        {
            this.RightToLeftMarquee();
        }

        // 内部方法，调用走马灯的方式
        private void RightToLeftMarquee()
        {
            // Both blocks travel the same distance, the text width plus 40, in the same time, so
            // they move at equal speed. With a canvas 400 wide and text 200 wide, tbmarquee goes
            // from 200 to -40 and tbmarquee2 goes from 440 to 200, so the second block ends where
            // the first began and each repeat lines up.
            if (_isStartMarqueeing)
            {
                //计算出Canvas的高度与TextBlock高度之差的一半，用来确保文本能够在Canvas中垂直居中
                double point = this.canMain.ActualHeight - this.tbmarquee.ActualHeight;

                //将计算出的结果设置给 走马灯内容所在的TextBlock的Margin属性。
                this.tbmarquee.Margin = new Thickness(0, point / 2, 0, 0);


                //创建一个DoubleAnimation对象
                DoubleAnimation animation = new DoubleAnimation();

                //设置动画其实位置，这里是canMain的一半
                animation.From = this.canMain.ActualWidth / 2;
                //动画的结束位置，Canvas宽度一半与文本块宽度的差
                animation.To = this.canMain.ActualWidth / 2 - this.tbmarquee.ActualWidth - 40;
                //动画重复放映的行为：永远放映
                animation.RepeatBehavior = RepeatBehavior.Forever;

                //使用TimeSpan的FromSeconds方法，将Duration属性设置为这个动画显示的时间。
                animation.Duration = new Duration(TimeSpan.FromSeconds(_marqueeTimeInSeconds));

                //执行动画:改变tbmarquee内容块的Canvas.Left属性值
                this.tbmarquee.BeginAnimation(Canvas.LeftProperty, animation);




                //计算出Canvas的高度与TextBlock高度之差的一半，用来确保文本能够在Canvas中垂直居中
                double point2 = this.canMain.ActualHeight - this.tbmarquee2.ActualHeight;

                //将计算出的结果设置给 走马灯内容所在的TextBlock的Margin属性。
                this.tbmarquee2.Margin = new Thickness(0, point2 / 2, 0, 0);


                //创建一个DoubleAnimation对象
                DoubleAnimation animation2 = new DoubleAnimation();

                //设置动画起始位置，这里是canMain的一半+本句柄内容的长度
                animation2.From = this.canMain.ActualWidth / 2 + this.tbmarquee2.ActualWidth + 40;
                //动画的结束位置，Canvas宽度的一半
                animation2.To = this.canMain.ActualWidth / 2;
                //动画重复放映的行为：永远放映
                animation2.RepeatBehavior = RepeatBehavior.Forever;

                //使用TimeSpan的FromSeconds方法，将Duration属性设置为这个动画显示的时间。
                animation2.Duration = new Duration(TimeSpan.FromSeconds(_marqueeTimeInSeconds));

                //执行动画:改变tbmarquee2内容块的Canvas.Left属性值
                this.tbmarquee2.BeginAnimation(Canvas.LeftProperty, animation2);
            }
        }
    }
}
