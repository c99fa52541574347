using eBag.DataStruct;
using ralsaTor.LinkAssistant;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ralsaTor
{
    /// <summary>
    /// Plays the streams of a start_info of a pull type (TeacherLive, RevCastscreen,
    /// TeacherCastscreen): one player per URL, each under its name. A student's cast
    /// (RevCastscreen, whose URLs are the students' ids) can be praised or closed.
    /// </summary>
    public partial class PlayerWindow : Window
    {
        private readonly List<NTSmartPlayerInstance> _players = new List<NTSmartPlayerInstance>();
        private readonly LinkType _type;

        /// <summary>
        /// False when eBag ends the play (stop_stream); a pad's cast closed by the teacher is
        /// stopped on the pad too
        /// </summary>
        public bool IsClosedByUser { get; set; } = true;

        public PlayerWindow(StartLinkInfo info)
        {
            InitializeComponent();
            _type = (LinkType)info.Type;
            for (int i = 0; i < info.UrlList.Count; i++)
            {
                // Names pair with URLs by position. URLs beyond the name list get an empty name.
                AddPlayer(info.UrlList[i], i < info.StudentName.Count ? info.StudentName[i] : string.Empty);
            }
            Closed += PlayerWindow_Closed;
        }

        private void AddPlayer(string url, string name)
        {
            NTSmartPlayerInstance player = new NTSmartPlayerInstance();
            Image image = new Image();
            TextBlock status = new TextBlock { Text = name, Foreground = Brushes.White, TextTrimming = TextTrimming.CharacterEllipsis };
            DockPanel cell = new DockPanel { Margin = new Thickness(2) };
            DockPanel.SetDock(status, Dock.Bottom);
            cell.Children.Add(status);
            // Only a student's cast gets praise and close; url is passed on as the student's id.
            if (_type == LinkType.RevCastscreen)
            {
                Button praise = new Button { Content = "表扬" };
                praise.Click += (o, e) => SendPlayerEvent("Praise", url, name);
                Button closeSync = new Button { Content = "关闭" };
                closeSync.Click += (o, e) =>
                {
                    SendPlayerEvent("CloseSync", url, name);
                    // Removes just this cell and its player; the window stays open for the rest.
                    PlayerGrid.Children.Remove(cell);
                    // Taken out of _players before Dispose, so closing the window does not dispose
                    // it again.
                    _players.Remove(player);
                    player.Dispose();
                };
                StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
                buttons.Children.Add(praise);
                buttons.Children.Add(closeSync);
                DockPanel.SetDock(buttons, Dock.Top);
                cell.Children.Add(buttons);
            }
            cell.Children.Add(image);
            PlayerGrid.Children.Add(cell);

            WriteableBitmap bitmap = null;
            player.PlayUrl(IntPtr.Zero, (width, height, stride, plane) =>
            {
                // Recreated only when the frame size changes, e.g. from 1280×720 to 1920×1080.
                if (bitmap == null || bitmap.PixelWidth != width || bitmap.PixelHeight != height)
                {
                    // At 96 dpi one pixel is one device-independent unit. Bgr32 leaves each
                    // pixel's fourth byte unused.
                    bitmap = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgr32, null);
                    image.Source = bitmap;
                }
                // Buffer size is stride × height. For 1280 wide at 4 bytes, stride is 5120 and 720
                // rows make 3,686,400 bytes.
                bitmap.WritePixels(new Int32Rect(0, 0, width, height), plane, stride * height, stride);
            }, text => status.Text = name + " " + text, url);
            _players.Add(player);
        }

        private void SendPlayerEvent(string action, string studentId, string name)
        {
            MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("player_one_event", JsonHelper.GetPlayerStruct(action, studentId, name)));
        }

        private void PlayerWindow_Closed(object sender, EventArgs e)
        {
            foreach (NTSmartPlayerInstance player in _players)
            {
                player.Dispose();
            }
            // Only the pad's cast reports a close; other types end silently.
            if (_type == LinkType.TeacherCastscreen && IsClosedByUser)
            {
                MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("teacher_event", JsonHelper.getGeneralActionStruct("close")));
            }
        }
    }
}
