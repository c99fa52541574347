using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using eBag.DataStruct;
using eBag.Helper;
using eBag.Sockets;
using eBagShare;
using Newtonsoft.Json;

namespace eBag.SyncScreen.Forms
{
    /// <summary>
    /// SyncControlWindow.xaml 的交互逻辑: the teacher's screen sync. Opened by MainWindow when WS
    /// 343 (full-screen picture) succeeds; the teacher draws over the screen, each stroke goes out
    /// as WS 344, and closing sends WS 345.
    /// </summary>
    public partial class SyncControlWindow : Window
    {
        public SyncControlWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the picture of the primary screen (WS 343), taken with this window hidden; the
        /// strokes drawn so far belonged to the old picture and are cleared.
        /// </summary>
        private void BtnSendScreen_Click(object sender, RoutedEventArgs e)
        {
            string path = Configuration.SaveTmpPath + "\\同屏.jpg";
            try
            {
                Hide();
                Directory.CreateDirectory(Configuration.SaveTmpPath);
                Rectangle bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                using (Bitmap bmp = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.CopyFromScreen(bounds.Location, System.Drawing.Point.Empty, bounds.Size);
                    }
                    bmp.Save(path, ImageFormat.Jpeg);
                }
                inkCanvas.Strokes.Clear();
                WebSocketInstance.GetInstance().Send(JsonHelper.MakeSendFullSreenJson(path));
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
            Show();
        }

        /// <summary>
        /// Streams the new stroke (WS 344): xyData is the SyncScreenExt JSON the geometric board
        /// writes too, with this stroke as its one path.
        /// </summary>
        private void InkCanvas_StrokeCollected(object sender, InkCanvasStrokeCollectedEventArgs e)
        {
            System.Windows.Media.Color color = e.Stroke.DrawingAttributes.Color;
            GeometricPathData path = new GeometricPathData
            {
                _pathWidth = (float)e.Stroke.DrawingAttributes.Width,
                _pathColor = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B).ToArgb()
            };
            foreach (StylusPoint point in e.Stroke.StylusPoints)
            {
                path._MousePoints.Add(new System.Drawing.Point((int)point.X, (int)point.Y));
            }
            SyncScreenExt ext = new SyncScreenExt
            {
                ControlWidth = (int)inkCanvas.ActualWidth,
                ControlHeight = (int)inkCanvas.ActualHeight,
                pathDatas = new List<GeometricPathData> { path }
            };
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSyncScreenInfoJson(JsonConvert.SerializeObject(ext)));
        }

        /// <summary>
        /// Clears the drawing and tells the students with the event "action", value "clear", the
        /// words the pads use for the same command.
        /// </summary>
        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            inkCanvas.Strokes.Clear();
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSyncScreenDataJson("action", "clear"));
        }

        private void BtnFinish_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Every close ends the sync (WS 345), also when MainWindow closes all its windows; a
        /// failure is reported by MainWindow ("结束同屏失败，请重试").
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeFinishSyncScreenJson());
            base.OnClosed(e);
        }
    }
}
