/*
 * Forwards every text line from the connected client to AutoBot and answers ping with pong; each
 * chunk is split on CRLF and empty pieces are dropped.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using eBag.RemoteServerWpf.Util;

namespace eBag.RemoteServerWpf.RemoteSocket
{
    class PublisherTouchSocket:SocketBase
    {
        public PublisherTouchSocket(RemoteServerViewModel viewModel, IPAddress ipAddress, int port) : base(viewModel, ipAddress, port)
        {
        }

        protected override void OnDataReveived(Socket clientSocket, byte[] buffer, int receiveNumber)
        {

            foreach (string str in Encoding.UTF8.GetString(buffer, 0, receiveNumber)
                .Split(new[] { "\r\n" }, StringSplitOptions.None).Where(s=>!String.IsNullOrEmpty(s)))
            {
                if (str.Equals("ping"))
                {
                    clientSocket.Send(Pong, Pong.Length, SocketFlags.None);
                }
                else
                {
                    AutoBot.getInstance().HandleMessage(str);
                }
            }
        }

        /// <summary>
        /// Nothing needs resetting when the client disconnects.
        /// </summary>
        protected override void OnDisconnected()
        {
            
        }

        /// <summary>
        /// Sends close to the client before SocketBase shuts the connection down.
        /// </summary>
        protected override void OnStopSocket(Socket clientSocket)
        {
            clientSocket?.Send(CloseClient, CloseClient.Length, SocketFlags.None);
        }
    }
}
