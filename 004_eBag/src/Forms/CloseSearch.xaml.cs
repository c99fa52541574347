/*
 * Small draggable window that asks the server, over the shared WebSocket, to close a search, and
 * closes itself once the matching reply arrives. Clicking the close button only sends the request.
 * The window stays open until CloseSearch_OnMessage sees a reply with action "351" and responseNo
 * 10000.
 */
using eBag.Extensions;
using eBag.Helper;
using eBag.Sockets;
using eBagShare;
using Newtonsoft.Json;
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace eBag.Forms
{
    /// <summary>
    /// CloseSearch.xaml 的交互逻辑
    /// </summary>
    public partial class CloseSearch : Window
    {
        double screenX = SystemParameters.WorkArea.Width;
        double screenY = SystemParameters.WorkArea.Height;
        double scale = 1;
        public CloseSearch()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.MouseMove += CloseSearch_MouseMove;
            WebSocketInstance.GetInstance().OnMessage += CloseSearch_OnMessage;
            WebSocketInstance.GetInstance().OnClose += CloseSearch_OnClose;
            // Scale is 1920 divided by the work-area width, so the pixel offsets shrink on wider
            // screens: at width 1280 the scale is 1.5, and Left becomes 1280 - 260/1.5 ≈ 1106.7.
            scale = 1920 / SystemParameters.WorkArea.Width;
            Left = screenX - 260 / scale;
            Top = Height + 80 / scale;
        }

        private void CloseSearch_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void CloseSearch_OnClose(object sender, WebSocketSharp.CloseEventArgs e)
        {
            // Once the socket has closed no reply can arrive, so the message handler is detached.
            WebSocketInstance.GetInstance().OnMessage -= CloseSearch_OnMessage;
        }

        private void CloseSearch_OnMessage(object sender, WebSocketSharp.MessageEventArgs e)
        {
            var data = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, responseNo = 0 });
            if (data.action == "351" && data.responseNo == 10000)
            {
                // Close must run on the UI thread, so it is queued through the Dispatcher from the
                // socket event.
                Dispatcher.BeginInvoke(new Action(() => { this.Close(); }));
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JsonHelper.GetCloseSearchJson());
        }
    }
}
