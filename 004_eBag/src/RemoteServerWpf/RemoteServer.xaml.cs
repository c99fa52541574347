using System;
using System.Net;
using System.Windows;
using eBag.RemoteServerWpf.DevicesDiscover;
using eBag.RemoteServerWpf.RemoteSocket;
using eBag.RemoteServerWpf.Util;

namespace eBag.RemoteServerWpf
{
    /// <summary>
    /// 同屏窗口：打开时在本机IP的空闲端口上启动平板服务（主端口、文件传输、遥控），
    /// 并用UDP广播告诉平板；关闭时全部停止
    /// </summary>
    public partial class RemoteServer : Window
    {
        private readonly RemoteServerViewModel _viewModel;
        private MainPort _mainPort;
        private FileTransferSocket _fileTransferSocket;
        private PublisherTouchSocket _publisherTouchSocket;
        private UdpDiscover _udpDiscover;

        /// <param name="localIp">本机IP</param>
        /// <param name="padModel">托盘中选择的平板分辨率（T70…T100）</param>
        public RemoteServer(string localIp, string padModel)
        {
            InitializeComponent();
            _viewModel = new RemoteServerViewModel(localIp);
            DataContext = _viewModel;
            StartSyncScreenTool.GetInstance().StartRtspServer(localIp, padModel);
            StartServers();
            Closed += (o, e) => StopServers();
        }

        private void StartServers()
        {
            try
            {
                var ip = IPAddress.Parse(_viewModel.PcIpAddress);
                var ports = RandomPorts.GetRandomPorts(3);
                _mainPort = new MainPort(_viewModel, ip, ports[0]);
                _fileTransferSocket = new FileTransferSocket(_viewModel, ip, ports[1]);
                _publisherTouchSocket = new PublisherTouchSocket(_viewModel, ip, ports[2]);
                _mainPort.StartSocket();
                _fileTransferSocket.StartSocket();
                _publisherTouchSocket.StartSocket();
                // 广播中：同屏画面为本机 nginx 的推流地址，rtspPort 为画面上遥控（PublisherTouchSocket）的端口
                string rtspUrl = "rtmp://" + _viewModel.PcIpAddress + ":1935/hls/stream";
                _udpDiscover = new UdpDiscover(_viewModel, ports[0], ports[1], rtspUrl, ports[2]);
                _viewModel.IsServerOn = true;
            }
            catch (Exception e)
            {
                AppEn.Log(e);
                StopServers();
            }
        }

        private void StopServers()
        {
            _udpDiscover?.Close();
            _mainPort?.Dispose();
            _fileTransferSocket?.Dispose();
            _publisherTouchSocket?.Dispose();
            _udpDiscover = null;
            _mainPort = null;
            _fileTransferSocket = null;
            _publisherTouchSocket = null;
            _viewModel.IsServerOn = false;
        }

        private void SwitchServer_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModel.IsServerOn)
            {
                StopServers();
            }
            else
            {
                StartServers();
            }
        }
    }
}
