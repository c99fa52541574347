/*
 * A step-by-step help window. Each of eleven steps shows one full-size picture and places a single
 * button at a spot on it. The constructor shows step 0, and each button click advances _step.
 * ShowStep then either loads the next picture and button margin or, once past the last step,
 * closes the window. The last step also relabels the button so the user knows the next click ends
 * the tutorial.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using eBag.Dialog;
using eBag.Extensions;

namespace eBag.LineStreaming.UserHelper
{
    /// <summary>
    /// LineStreamingHelp.xaml 的交互逻辑
    /// </summary>
    public partial class LineStreamingHelp : Window
    {
        /// <summary>
        /// Index of the displayed step, 0 to 10; ShowStep rewrites it so it always matches what is
        /// shown.
        /// </summary>
        private int _step = 0;

        public LineStreamingHelp()
        {
            InitializeComponent();
            this.StreamingWindowViewbox.AutoResize();
            this.ShowStep(this._step);
        }

        /// <summary>
        /// Picture StepN.png is shown for step N-1. Only the button's left and top margins change,
        /// so its size stays as laid out.
        /// </summary>
        private void ShowStep(int step)
        {
            this._step = step;
            switch (step)
            {
                case 0:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step1.png");
                    this.StreamingWindowButton.Margin = new Thickness(876, 881, 0, 0);
                    break;
                case 1:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step2.png");
                    this.StreamingWindowButton.Margin = new Thickness(937, 886, 0, 0);
                    break;
                case 2:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step3.png");
                    this.StreamingWindowButton.Margin = new Thickness(852, 885, 0, 0);
                    break;
                case 3:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step4.png");
                    this.StreamingWindowButton.Margin = new Thickness(1333, 470, 0, 0);
                    break;
                case 4:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step5.png");
                    this.StreamingWindowButton.Margin = new Thickness(1287, 414, 0, 0);
                    break;
                case 5:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step6.png");
                    this.StreamingWindowButton.Margin = new Thickness(1096, 272, 0, 0);
                    break;
                case 6:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step7.png");
                    this.StreamingWindowButton.Margin = new Thickness(1107, 812, 0, 0);
                    break;
                case 7:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step8.png");
                    this.StreamingWindowButton.Margin = new Thickness(1193, 330, 0, 0);
                    break;
                case 8:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step9.png");
                    this.StreamingWindowButton.Margin = new Thickness(1356, 227, 0, 0);
                    break;
                case 9:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step10.png");
                    this.StreamingWindowButton.Margin = new Thickness(1409, 233, 0, 0);
                    break;
                // The last step relabels the button; its next click makes _step 11, which falls to
                // default and closes.
                case 10:
                    this.SetStreamingWindowImage("pack://application:,,,/Resources/Linestreaming/UserHelper/Step11.png");
                    this.StreamingWindowButton.Margin = new Thickness(955, 868, 0, 0);
                    this.StreamingWindowButton.Content = "结束教程";
                    break;
                // Any step outside 0 to 10 closes the window instead of showing a picture.
                default:
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// BeginInit/EndInit wrap the UriSource assignment so the bitmap loads from the pack URI
        /// once it is fully set.
        /// </summary>
        private void SetStreamingWindowImage(string path)
        {
            var uri = new Uri(path);
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = uri;
            bitmapImage.EndInit();
            this.StreamingWindowImage.Source = bitmapImage;
        }

        /// <summary>
        /// Sets visibility, top-left position and size together, unlike ShowStep, which changes
        /// only Margin and Content.
        /// </summary>
        private void SetStreamingWindowButtonData(Visibility visibility, double left, double top, double width, double height)
        {
            this.StreamingWindowButton.Visibility = visibility;
            this.StreamingWindowButton.Margin = new Thickness(left, top, 0, 0);
            this.StreamingWindowButton.Width = width;
            this.StreamingWindowButton.Height = height;
        }

        private void NextStepButton_Click(object sender, RoutedEventArgs e)
        {
            // Pre-increment moves to the next step before ShowStep records and displays it.
            var step = ++this._step;
            this.ShowStep(step);
        }
    }
}
