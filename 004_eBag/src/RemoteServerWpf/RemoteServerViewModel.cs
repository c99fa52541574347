using System;
using eBag.RemoteServerWpf.Util;
using GalaSoft.MvvmLight;

namespace eBag.RemoteServerWpf
{
    /// <summary>
    /// 同屏窗口的数据：本机地址、计算机名、已连接的平板，以及服务是否开启。
    /// 平板服务（MainPort、FileTransferSocket、PublisherTouchSocket、UdpDiscover）共用此实例
    /// </summary>
    public class RemoteServerViewModel : ObservableObject
    {
        private string _pcIpAddress;
        private string _pcName = Environment.MachineName;
        private string _showingPadModel = "";
        private bool _isServerOn;

        public RemoteServerViewModel(string pcIpAddress)
        {
            _pcIpAddress = pcIpAddress;
        }

        /// <summary>
        /// 服务监听的本机IP，随UDP广播告诉平板
        /// </summary>
        public string PcIpAddress
        {
            get { return _pcIpAddress; }
            set { Set(ref _pcIpAddress, value); }
        }

        /// <summary>
        /// 本机计算机名，随UDP广播告诉平板
        /// </summary>
        public string PCName
        {
            get { return _pcName; }
            set { Set(ref _pcName, value); }
        }

        /// <summary>
        /// 已连接平板的名称（padName），断开后为空；平板连着时 RemoteServerOn 为 true
        /// </summary>
        public string ShowingPadModel
        {
            get { return _showingPadModel; }
            set
            {
                Set(ref _showingPadModel, value);
                StartSyncScreenTool.GetInstance().RemoteServerOn = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// 平板服务是否开启（开关按钮的文字见 Converter.BoolToString）
        /// </summary>
        public bool IsServerOn
        {
            get { return _isServerOn; }
            set { Set(ref _isServerOn, value); }
        }
    }
}
