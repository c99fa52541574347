using System;

namespace eBagShare
{
    /// <summary>
    /// The remoting object of the eBag ↔ ralsaTor link. eBag publishes one instance on
    /// tcp://localhost:28086/url (eBag.Helper.MessageHelper); ralsaTor holds a proxy of it.
    /// </summary>
    public class RemoteClass : MarshalByRefObject
    {
        /// <summary>
        /// Raised in eBag when ralsaTor sends a message (TriggerAtClient)
        /// </summary>
        public event Action<string> SubscribeAtServer;

        /// <summary>
        /// ralsaTor's handlers of the messages eBag sends (TriggerAtServer). A handler must live
        /// in a MarshalByRefObject of the client, e.g. a RemoteClass of its own whose
        /// TriggerAtClient raises its local SubscribeAtServer.
        /// </summary>
        public event Action<string> SubscribeAtClient;

        /// <summary>
        /// eBag → ralsaTor. A handler whose process is gone is dropped.
        /// </summary>
        /// <returns>true if a subscriber received the message</returns>
        public bool TriggerAtServer(string msg)
        {
            Action<string> handlers = SubscribeAtClient;
            if (handlers == null)
            {
                return false;
            }
            bool received = false;
            foreach (Action<string> handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(msg);
                    received = true;
                }
                catch (Exception e)
                {
                    CommonUtils.Log("remote subscriber dropped", e);
                    SubscribeAtClient -= handler;
                }
            }
            return received;
        }

        /// <summary>
        /// ralsaTor → eBag: called through the proxy, raises SubscribeAtServer where the object lives
        /// </summary>
        public void TriggerAtClient(string msg)
        {
            SubscribeAtServer?.Invoke(msg);
        }

        /// <summary>
        /// The published object lives as long as the program
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
