using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using eBag.DataStruct;
using eBag.Helper;
using eBag.Sockets;
using Newtonsoft.Json;
using WebSocketSharp;

namespace eBag.SyncStudentScreen
{
    /// <summary>
    /// One student's screen: the writing the student sends (DrawData in the xyData of WS 344, x and
    /// y as parts 0–1 of the page) drawn as it arrives. When shown the student is told to start
    /// sending (317); closing tells it to stop (318).
    /// </summary>
    public class StudentScreenForm : Form
    {
        private const int DrawDown = 0;
        private const int DrawUp = 1;

        private readonly string _id;
        private readonly PictureBox _pageBox;
        private readonly Bitmap _page;
        private PointF? _lastPoint;

        /// <param name="state">1 watchable, 2 replaying: both are shown the same way</param>
        public StudentScreenForm(string name, string nickName, string id, int state)
        {
            _id = id;
            Text = string.IsNullOrEmpty(nickName) ? name : nickName;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            ClientSize = new Size(800, 600);
            _page = new Bitmap(ClientSize.Width, ClientSize.Height);
            using (Graphics g = Graphics.FromImage(_page))
            {
                g.Clear(Color.White);
            }
            _pageBox = new PictureBox { Dock = DockStyle.Fill, Image = _page };
            Controls.Add(_pageBox);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            WebSocketInstance.GetInstance().OnMessage += StudentScreenForm_OnMessage;
            WebSocketInstance.GetInstance().Send(JsonHelper.GetTellStudentStartSyncJson(_id));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            WebSocketInstance.GetInstance().OnMessage -= StudentScreenForm_OnMessage;
            WebSocketInstance.GetInstance().Send(JsonHelper.GetTellStudentEndSyncScreen(_id));
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Runs on the socket's thread; the drawing is handed to the form's thread
        /// </summary>
        private void StudentScreenForm_OnMessage(object sender, MessageEventArgs e)
        {
            try
            {
                var message = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, xyData = string.Empty });
                if (message.action != "344" || string.IsNullOrEmpty(message.xyData))
                {
                    return;
                }
                DrawData data = JsonConvert.DeserializeObject<DrawData>(message.xyData);
                BeginInvoke(new Action(() => Draw(data)));
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }

        /// <summary>
        /// Down starts a stroke, up ends it, anything else draws on from the last point
        /// </summary>
        private void Draw(DrawData data)
        {
            var point = new PointF(data.X * _page.Width, data.Y * _page.Height);
            if (data.Action != DrawDown && _lastPoint.HasValue)
            {
                using (Graphics g = Graphics.FromImage(_page))
                using (var pen = new Pen(Color.FromArgb(data.Color), data.Width) { StartCap = LineCap.Round, EndCap = LineCap.Round })
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawLine(pen, _lastPoint.Value, point);
                }
                _pageBox.Invalidate();
            }
            _lastPoint = data.Action == DrawUp ? (PointF?)null : point;
        }
    }
}
