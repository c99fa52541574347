namespace eBag.RemoteServerWpf.Util
{
    /// <summary>
    /// 传输画面
    /// </summary>
    public abstract class ServerListener
    {
        /// <summary>
        /// Implementations pass status text and the connect button state back to the UI.
        /// </summary>
        public abstract void setMessage(string message);

        public abstract void setConnectButtonEnabled(bool enable);
    }
}
