using eBagShare;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

namespace ralsaTor.LinkAssistant
{
    /// <summary>
    /// ralsaTor's end of the remoting link to eBag, which publishes a RemoteClass on
    /// tcp://localhost:28086/url (eBag.Helper.MessageHelper). What eBag sends (TriggerAtServer)
    /// reaches the callbacks registered here; SendMessage raises eBag's SubscribeAtServer.
    /// </summary>
    public class MessageHelper
    {
        public static MessageHelper GetInstance()
        {
            if (instance == null)
            {
                lock (obj)
                {
                    if (instance == null)
                    {
                        instance = new MessageHelper();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Connects to eBag and subscribes to its messages. eBag calls back into localClass through
        /// a channel of this process on a free loopback port, which must deserialize fully.
        /// </summary>
        public void Connect()
        {
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;

            IDictionary props = new Hashtable();
            props["name"] = "ralsaTor";
            props["port"] = 0;
            props["rejectRemoteRequests"] = true;
            props["machineName"] = "127.0.0.1";
            ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider), false);

            localClass.SubscribeAtServer += msg => callBackList.ForEach(callback => callback(msg));
            remoteClass = (RemoteClass)Activator.GetObject(typeof(RemoteClass), "tcp://localhost:28086/url");
            remoteClass.SubscribeAtClient += localClass.TriggerAtClient;
        }

        public void SendMessage(string msg)
        {
            remoteClass.TriggerAtClient(msg);
        }

        public void RegistereMsgCallback(Action<string> callback)
        {
            callBackList.Add(callback);
        }

        private static MessageHelper instance;
        private static object obj = new object();

        private readonly List<Action<string>> callBackList = new List<Action<string>>();
        /// <summary>
        /// Lives in this process; eBag's proxy of it raises its SubscribeAtServer here
        /// </summary>
        private readonly RemoteClass localClass = new RemoteClass();
        private RemoteClass remoteClass;
    }
}
