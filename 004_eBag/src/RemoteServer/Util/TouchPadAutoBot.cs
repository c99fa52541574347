namespace eBag.RemoteServerWpf.Util
{
    /// <summary>
    /// Declares no members and holds no state or behaviour.
    /// </summary>
    class TouchPadAutoBot
    {
        
    }
}
