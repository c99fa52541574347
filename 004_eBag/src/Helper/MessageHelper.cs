/*
 * Lets local processes exchange string messages through .NET Remoting, and detects whether another
 * instance of the app is already running. MessageHelper is a lazily created singleton. StartServer
 * opens a TCP channel on a fixed port, publishes its RemoteClass object and relays each message
 * that object raises to every callback added with RegistereMsgCallback. OneInstance uses a named
 * system mutex as a flag that all processes can see.
 */
using eBagShare;
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;//引用远程处理相关的命名空间
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.InteropServices;//用于调用Win API函数
using System.Runtime.Serialization.Formatters;

namespace eBag.Helper
{
    public class MessageHelper
    {
        public static MessageHelper GetInstance()
        {
            // Double-checked locking: the outer test avoids the lock once the instance exists, and
            // the inner test stops two threads that both saw null from creating two instances.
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
        public void StartServer()
        {
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();//使用二进制格式化机制
            BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;//完全反序列化级别，以便传递事件委托

            System.Collections.IDictionary props = new System.Collections.Hashtable();
            props["port"] = 28086;
            props["rejectRemoteRequests"] = true;//只接受本机进程的连接
            ChannelServices.RegisterChannel(new TcpChannel(props, clientProvider, serverProvider), false);//注册TCP频道，侦听本机端口28086
            RemotingServices.Marshal(remoteClass, "url");//发布远程对象，名称为url
            remoteClass.SubscribeAtServer += marshal_obj_SubscribeAtServer;//添加该监听对象（订阅者）事件，把该对象消息抓到后再往外发
        }

        private void marshal_obj_SubscribeAtServer(string msg)
        {
            // Callbacks run one after another in registration order on the thread that raised the
            // event. A callback registered twice runs twice, and null entries are skipped.
            foreach (var callback in callBackList)
            {
                if (callback != null)
                {
                    callback(msg);
                }
            }
        }
        //调用自己对象中的Trigger方法来发送事件
        public bool SendMessage(string msg)
        {
            return remoteClass.TriggerAtServer(msg);
        }
        List<Action<string>> callBackList = new List<Action<string>>();
        public void RegistereMsgCallback(Action<string> callback)
        {
            callBackList.Add(callback);
        }

        private static MessageHelper instance;

        //自己创建的类
        private readonly RemoteClass remoteClass = new RemoteClass();
        private static object obj = new object();
    }

    public static class OneInstance
    {
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr OpenMutex(uint dwDesiredAccess, int bInheritHandle, string lpName);
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, int bInitialOwner, string lpName);

        public static bool IsFirst(string appId)
        {
            bool IsFirst = false;
            // If no mutex named appId can be opened, this process creates it and reports itself as
            // first. The handle is never closed, so the name stays taken until the process exits.
            if (OpenMutex(0x1F0001, 0, appId) == IntPtr.Zero)
            {
                CreateMutex(IntPtr.Zero, 0, appId);
                IsFirst = true;
            }
            return IsFirst;
        }
    }

}
