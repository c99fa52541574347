namespace eBag.Helper
{
    /// <summary>
    /// Screen recording of the toolbar. Nothing in this version starts a recording, so stopping and
    /// releasing have nothing to end.
    /// </summary>
    public class ScreenUtil
    {
        public static ScreenUtil Instance { get; } = new ScreenUtil();

        private ScreenUtil()
        {
        }

        public void StopRecord()
        {
        }

        public void Release()
        {
        }
    }
}
