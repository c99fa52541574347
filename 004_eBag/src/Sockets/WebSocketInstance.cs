using System;
using System.Threading;
using WebSocketSharp;

namespace eBag.Sockets
{
    /// <summary>
    /// The one WebSocket client of the local lesson server. Events are raised on the socket
    /// thread; an event keeps a handler once however often it is added.
    /// </summary>
    public class WebSocketInstance
    {
        /// <summary>
        /// Failed connects in a row before ReconnectFailed: three rounds of the five ports
        /// </summary>
        private const int MaxFailedConnects = 15;

        /// <summary>
        /// Wait after a failed connect before the close is reported, so the next try is not at once
        /// </summary>
        private const int RetryDelay = 1000;

        private static readonly object lockHelper = new object();
        private static volatile WebSocketInstance _instance;

        private WebSocket _webSocket;
        private bool _opened;
        private int _failedConnects;

        private EventHandler _onOpen;
        private EventHandler<CloseEventArgs> _onClose;
        private EventHandler<MessageEventArgs> _onMessage;
        private EventHandler<string> _reconnectFailed;

        private WebSocketInstance()
        {
        }

        public static WebSocketInstance GetInstance()
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new WebSocketInstance();
                    }
                }
            }
            return _instance;
        }

        public event EventHandler OnOpen
        {
            add { _onOpen -= value; _onOpen += value; }
            remove { _onOpen -= value; }
        }

        public event EventHandler<CloseEventArgs> OnClose
        {
            add { _onClose -= value; _onClose += value; }
            remove { _onClose -= value; }
        }

        public event EventHandler<MessageEventArgs> OnMessage
        {
            add { _onMessage -= value; _onMessage += value; }
            remove { _onMessage -= value; }
        }

        /// <summary>
        /// Raised instead of OnClose when the server could not be reached MaxFailedConnects times
        /// in a row
        /// </summary>
        public event EventHandler<string> ReconnectFailed
        {
            add { _reconnectFailed -= value; _reconnectFailed += value; }
            remove { _reconnectFailed -= value; }
        }

        /// <summary>
        /// Drops the current connection and connects to url
        /// </summary>
        public void Init(string url)
        {
            lock (lockHelper)
            {
                Release();
                var webSocket = new WebSocket(url);
                webSocket.OnOpen += (sender, e) =>
                {
                    _opened = true;
                    _failedConnects = 0;
                    _onOpen?.Invoke(this, e);
                };
                webSocket.OnMessage += (sender, e) => _onMessage?.Invoke(this, e);
                webSocket.OnError += (sender, e) => AppEn.Log("websocket error:" + e.Message);
                webSocket.OnClose += (sender, e) => Closed(webSocket, e);
                _opened = false;
                _webSocket = webSocket;
                webSocket.ConnectAsync();
            }
        }

        private void Closed(WebSocket webSocket, CloseEventArgs e)
        {
            if (webSocket != _webSocket)
            {
                // released or replaced
                return;
            }
            AppEn.Log($"websocket closed: {e.Code} {e.Reason}");
            if (!_opened)
            {
                if (++_failedConnects >= MaxFailedConnects)
                {
                    _failedConnects = 0;
                    _webSocket = null;
                    _reconnectFailed?.Invoke(this, e.Reason);
                    return;
                }
                Thread.Sleep(RetryDelay);
            }
            _onClose?.Invoke(this, e);
        }

        public void Send(string msg)
        {
            WebSocket webSocket = _webSocket;
            if (msg == null || webSocket == null || webSocket.ReadyState != WebSocketState.Open)
            {
                AppEn.Log("websocket not open, not sent:" + msg);
                return;
            }
            try
            {
                webSocket.Send(msg);
            }
            catch (Exception e)
            {
                AppEn.Log(e);
            }
        }

        /// <summary>
        /// Closes the connection without raising OnClose
        /// </summary>
        public void Release()
        {
            WebSocket webSocket = _webSocket;
            _webSocket = null;
            if (webSocket != null && webSocket.ReadyState == WebSocketState.Open)
            {
                webSocket.CloseAsync();
            }
        }
    }
}
