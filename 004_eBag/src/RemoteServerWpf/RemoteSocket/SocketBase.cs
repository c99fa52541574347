/*
 * Base for the single-client TCP servers. The constructor binds and listens, and StartSocket
 * launches a long-running accept loop. Each accepted connection is read on that same thread in 64
 * KiB chunks that are passed to OnDataReveived. When a connection ends, the subclass's
 * OnDisconnected runs and the loop accepts the next client. StopSocket lets the subclass send a
 * goodbye through OnStopSocket before shutting the client down, and Dispose also cancels the loop
 * and closes the listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace eBag.RemoteServerWpf.RemoteSocket
{
    
    /// <summary>
    /// Pad端接收Socket消息的基类
    /// </summary>
    abstract class SocketBase:IDisposable
    {
        #region 抽象方法
        /// <summary>
        /// 接收到来自客户端的连接数据以后执行
        /// </summary>
        /// <param name="clientSocket">客户端连接的实例</param>
        /// <param name="buffer">消息数据</param>
        /// <param name="receiveNumber"></param>
        protected abstract void OnDataReveived(Socket clientSocket, byte[] buffer, int receiveNumber);
        /// <summary>
        /// 客户端与服务端连接断开以后执行
        /// </summary>
        protected abstract void OnDisconnected();
        /// <summary>
        /// 主动关闭Socket以后执行
        /// </summary>
        /// <param name="clientSocket"></param>
        protected abstract void OnStopSocket(Socket clientSocket);
        #endregion
        #region 成员变量
        protected RemoteServerViewModel _viewModel;
        /// <summary>
        /// 表示闭不断进行的线程的内部信息
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// ServerSocket实例，用于监听连接
        /// </summary>
        private Socket _serverSocket;
        /// <summary>
        /// ClientSocket实例
        /// </summary>
        protected Socket _clientSocket;

        //资源回收
        private bool _isDisposed;
        #endregion

        #region 通用部分

        public SocketBase(RemoteServerViewModel viewModel, System.Net.IPAddress ipAddress, Int32 port)
        {
            _viewModel = viewModel;
            //初始化成员变量
            _serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Bind throws a SocketException if the address and port are already in use, so
            // construction fails too.
            _serverSocket.Bind(new IPEndPoint(ipAddress,port));
            //设置最大监听
            _serverSocket.Listen(5);
           
        }
        /// <summary>
        /// 监听Socket连接
        /// 监听循环执行的操作
        /// </summary>
        private void StartSocketReceive()
        {
            try
            {
                _cts = new CancellationTokenSource();
                TaskFactory taskFactory = new TaskFactory(TaskCreationOptions.LongRunning,
                    TaskContinuationOptions.None);
                // Connections are served one at a time: ReceiveMessage runs on this thread, so a
                // second client waits in the listen backlog until the first disconnects.
                taskFactory.StartNew(() =>
                {
                    try
                    {
                        while (true)
                        {
                            // Cancellation is only checked between connections. A blocked Accept
                            // ends when Dispose closes the listener, and the exception that
                            // follows is swallowed below.
                            if (_cts.Token.IsCancellationRequested)
                            {
                                _cts.Token.ThrowIfCancellationRequested();
                                break;
                            }

                            var sokcket = _serverSocket.Accept();
                            if (sokcket.Connected)
                            {
                                ReceiveMessage(sokcket);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    
                },_cts.Token);
            }
            catch (Exception)
            {
            }
           
        }

        /// <summary>
        ///接收客户端连接对的消息处理
        /// </summary>
        /// <param name="clientSocket">客户端连接实例</param>
        private void ReceiveMessage(Socket clientSocket)
        {
            // Stored so that StopSocket and subclasses, such as MainPort.MessageEvent, can send to
            // the current client from other threads.
            _clientSocket = clientSocket;
            try
            {
                using (clientSocket)
                {
                    int receiveNumber = 0;
                    // The buffer is reused for every read, so OnDataReveived must finish with its
                    // contents before returning; chunk boundaries follow TCP reads, not message
                    // boundaries.
                    byte[] buffer=new byte[1024*64];
                    // Receive returns 0 when the client closes its side, which ends the loop
                    // normally.
                    while (( receiveNumber= clientSocket.Receive(buffer)) > 0)
                    {
                        OnDataReveived(clientSocket,buffer, receiveNumber);
                        
                    }
                }
            }
            catch (Exception)
            {
                if (clientSocket != null && clientSocket.Connected)
                {
                    clientSocket.Shutdown(SocketShutdown.Both);
                    clientSocket.Close();
                }
            }

            // Runs after both a normal close and an error, then clears the client so that
            // StopSocket has nothing left to shut down.
            OnDisconnected();
            _clientSocket = null;
        }

        public void StartSocket()
        {
            StartSocketReceive();
        }
        /// <summary>
        /// OnStopSocket goes first so subclasses can still send on the open connection; the receive
        /// thread then sees the closed socket and runs OnDisconnected.
        /// </summary>
        public void StopSocket()
        {
            if (_clientSocket != null)
            {
                OnStopSocket(_clientSocket);
            }

            _clientSocket?.Shutdown(SocketShutdown.Both);

            _clientSocket?.Dispose();
            _clientSocket = null;
        }

        /// <summary>
        /// Guarded by _isDisposed, so repeated calls and the finalizer do nothing after the first
        /// call.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                StopSocket();
                _cts?.Cancel();
                _clientSocket?.Dispose();
                _serverSocket?.Dispose();
                _isDisposed = true;
            }
        }
        ~SocketBase()
        {
            if (!_isDisposed)
            {
                Dispose();
            }
        }
        #endregion

        //ping pong
        protected readonly byte[] Pong = Encoding.UTF8.GetBytes("pong\r\n");
        /// <summary>
        /// MainPort sends this in reply to a start_sync_screen line.
        /// </summary>
        protected readonly byte[] StartSuccess = Encoding.UTF8.GetBytes("publisher_start_success\r\n");
        /// <summary>
        /// MainPort sends this when a teacher_event close message arrives.
        /// </summary>
        protected readonly byte[] StopPusher = Encoding.UTF8.GetBytes("publisher_stop\r\n");
        /// <summary>
        /// Sent from the OnStopSocket overrides; unlike the other replies, it has no CRLF.
        /// </summary>
        protected readonly byte[] CloseClient=Encoding.UTF8.GetBytes("close");
    }
}
