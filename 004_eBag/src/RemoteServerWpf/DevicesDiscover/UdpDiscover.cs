/*
 * Announces this PC on the local network by broadcasting a UTF-8 JSON packet to port 52352 every
 * three seconds. The constructor stores the view model and the ports, picks one random reply port,
 * opens the sender and starts the timer. Each tick rebuilds the JSON from the view model's current
 * IP and PC name, so changes to those appear in the next packet. StopMessageSending and
 * StartMessageSending pause and resume the timer, and Close and Dispose stop it and close the UDP
 * client.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using eBag.Helper;
using eBag.RemoteServerWpf.Util;

namespace eBag.RemoteServerWpf.DevicesDiscover
{
    class UdpDiscover:IDisposable
    {
        /// <summary>
        /// Read only in the constructor, so changing it afterwards affects only instances created
        /// later.
        /// </summary>
        internal static string DestIP="255.255.255.255";
        private const int SendPort = 52352;
        RemoteServerViewModel _viewModel;
        private string _rtspUrl;
        private UdpClient _sendClient;
        private IPEndPoint _sendPoint;
        private readonly Timer _mainTimer =new Timer(3000);
        private int _rePort;
        private int _filePort;
        private int _rtspPort;
        private int _mainPort;
        public UdpDiscover(RemoteServerViewModel viewModel,int mainPort,int filePort,string rtspUrl,int rtspport)
        {
            _viewModel = viewModel;
            _mainPort = mainPort;
            _filePort = filePort;
            _rtspUrl = rtspUrl;
            _rtspPort = rtspport;
            // Chosen once per instance and sent unchanged in every broadcast.
            _rePort = RandomPorts.GetRandomPorts(1)[0];
            // Init Sender
            _sendClient=new UdpClient();
            _sendPoint=new IPEndPoint(IPAddress.Parse(DestIP),SendPort);
            

            _mainTimer.Elapsed+=new ElapsedEventHandler(SendMain);
            _mainTimer.AutoReset = true;
            _mainTimer.Enabled = true;
            _mainTimer.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread for each timer tick; a failed build or send is written to
        /// the console and the next tick simply tries again.
        /// </summary>
        private void SendMain(object sender, ElapsedEventArgs e)
        {
            
            try
            {
                var strJson = JsonHelper.MakeSendPcInfoJson(_viewModel.PcIpAddress, _viewModel.PCName, _mainPort, _filePort, _rePort, _rtspUrl, _rtspPort);
                var sendBuffer = Encoding.UTF8.GetBytes(strJson);
                _sendClient.Send(sendBuffer, sendBuffer.Length, _sendPoint);
            }catch (Exception ae)
            {
                Console.WriteLine(ae);
            }
          
        }

        public void StartMessageSending()
        {
            _mainTimer.Start();
        }
        public void StopMessageSending()
        {
            _mainTimer.Stop();
        }
        public void Close()
        {
            this.Dispose();
        }
        public void Dispose()
        {
            _mainTimer.Stop();
            _sendClient.Close();
        }

       

         
    }
}
