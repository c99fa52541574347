using eBag.DataStruct;
using Newtonsoft.Json;
using ralsaTor.LinkAssistant;
using ralsaTor.MODEL;
using System;
using System.Collections.Generic;
using System.Windows;

namespace ralsaTor
{
    /// <summary>
    /// eBag starts ralsaTor hidden (StartSyncScreenTool.StartRtspServer; standard output goes to
    /// eBag's log). It shows no window until eBag sends start_info over the remoting link; if eBag
    /// cannot be reached it ends, and eBag starts it again when it next needs it.
    /// </summary>
    public partial class App : Application
    {
        private MainWindow _publisherWindow;
        private readonly Dictionary<LinkType, PlayerWindow> _playerWindows = new Dictionary<LinkType, PlayerWindow>();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            LinkMessageHandler handler = new LinkMessageHandler(OpenPublisher, Play, ClosePublisher, ClosePlayer);
            // eBag waits until its message is taken, so it is handled afterwards on the UI thread
            MessageHelper.GetInstance().RegistereMsgCallback(msg => Dispatcher.BeginInvoke(new Action(() => handler.OnMessage(msg))));
            try
            {
                MessageHelper.GetInstance().Connect();
                UDPAssistant.GetInstance().StartReceiveMessage(msg => Dispatcher.BeginInvoke(new Action(() => OnUdpMessage(msg))));
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                Shutdown();
            }
        }

        private void OpenPublisher(StartLinkInfo info)
        {
            ClosePublisher();
            _publisherWindow = new MainWindow(info.UrlList, info.Type, info.Scale);
            _publisherWindow.Closed += (o, e) => _publisherWindow = null;
            _publisherWindow.Show();
        }

        private void ClosePublisher()
        {
            if (_publisherWindow != null)
            {
                _publisherWindow.IsShowClosingDialog = false;
                _publisherWindow.Close();
            }
        }

        private void Play(StartLinkInfo info)
        {
            LinkType type = (LinkType)info.Type;
            ClosePlayer(type);
            PlayerWindow window = new PlayerWindow(info);
            window.Closed += (o, e) => _playerWindows.Remove(type);
            _playerWindows[type] = window;
            window.Show();
        }

        private void ClosePlayer(LinkType type)
        {
            PlayerWindow window;
            if (_playerWindows.TryGetValue(type, out window))
            {
                window.IsClosedByUser = false;
                window.Close();
            }
        }

        private void OnUdpMessage(string msg)
        {
            // eBag's camera preview, asked for by line_stream 801, has opened
            if (JsonConvert.DeserializeObject<UDPAssistant.JsonStruct>(msg).action == "801")
            {
                EBagPublisherViewModel.getInstance().SetFaceShowing(true);
            }
        }
    }
}
