/*
 * Lets the user zip today's log files and upload them as feedback. The first button click shows a
 * spinning progress bar and runs the zip, server notice and upload on a background delegate.
 * Success sets _isUploaded, so the same button then closes the window; any failure keeps the
 * upload state so the user can retry. Visibility changes go through the application dispatcher
 * because they are made from the background thread.
 */
using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.IO;
using eBag.Helper;
using eBagShare;
using System.Windows.Threading;
using eBag.Http;

namespace eBag.Forms
{
    /// <summary>
    /// UploadingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UploadingWindow : Window
    {
        bool _isUploaded;
        public UploadingWindow()
        {
            InitializeComponent();
            _isUploaded = false;
            uploadProgress.IsIndeterminate = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (_isUploaded)
            {
                Close();
            }
            else
            {
                // SetProcessVisiable(true) runs synchronously here and turns IsIndeterminate off,
                // so it must come before the line that turns it back on.
                SetProcessVisiable(true);
                uploadProgress.IsIndeterminate = true;
                UploadTodayLog();
            }

        }

        /// <summary>
        /// 上传反馈日志文件
        /// </summary>
        private void UploadTodayLog()
        {
            Action act = () =>
            {
                // The archive name is today's date in yyyy-MM-dd followed by LogControl.zip,
                // placed in Configuration.LogPath.
                string toDayFile = DateTime.Today.ToString("yyyy-MM-dd") + "LogControl.zip";

                string smallZipFullPath = System.IO.Path.Combine(Configuration.LogPath, toDayFile);

                // Zipping, notifying the server and uploading run in that order, and each failure
                // stops the chain with its own message.
                if (FileHelper.ZipFiles(FileHelper.BuildLogFiles(), smallZipFullPath))
                {
                    var webClient = new WebHelper();
                    if (webClient.SendUploadLogMessageToServer())
                    {
                        if (webClient.UploadLog(smallZipFullPath, "1"))
                        {
                            // _isUploaded is set on the background thread and read by Button_Click
                            // on the UI thread.
                            _isUploaded = true;
                            SetProcessVisiable(false);
                            MessageBox.Show("反馈成功", "", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            _isUploaded = false;
                            SetProcessVisiable(true);
                            MessageBox.Show("反馈失败", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    else
                    {
                        _isUploaded = false;
                        SetProcessVisiable(true);
                        MessageBox.Show("反馈失败", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else
                {
                    _isUploaded = false;
                    SetProcessVisiable(true);
                    MessageBox.Show("压缩日志文件失败", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }


            };
            // BeginInvoke runs the work on a thread pool thread so the window stays responsive
            // during the upload.
            act.BeginInvoke(null, null);
        }

        private void SetProcessVisiable(bool isVisable)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // True shows the progress bar and uploading text with the upload caption, the
                // state used before and after a failed upload; false shows the uploaded text and
                // the close caption.
                if (isVisable)
                {

                    uploadProgress.IsIndeterminate = false;
                    uploadProgress.Visibility = Visibility.Visible;
                    uploadingText.Visibility = Visibility.Visible;
                    uploadedText.Visibility = Visibility.Hidden;

                    reportButton.Content = "上传反馈";
                }
                else
                {
                    uploadProgress.Visibility = Visibility.Hidden;
                    uploadingText.Visibility = Visibility.Hidden;
                    uploadedText.Visibility = Visibility.Visible;

                    reportButton.Content = "关闭窗口";
                }

            }));
        }
    }
}
