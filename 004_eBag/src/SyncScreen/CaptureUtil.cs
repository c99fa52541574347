namespace eBag.SyncScreen
{
    /// <summary>
    /// 截图: the desktop capture (<c>CaptureDesktop()</c>) used by the desktop pen and the magnifier.
    /// </summary>
    internal class CaptureUtil : eBag.RemoteServerWpf.Util.ImageSender
    {
    }
}
