// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
namespace ralsaTor.LinkAssistant.Enums
{
    public enum NT_SP_E_VIDEO_FRAME_FORMAT : uint
    {
        /// <summary>
        /// 4 bytes a pixel, blue green red unused
        /// </summary>
        NT_SP_E_VIDEO_FRAME_FORMAT_RGB32 = 1
    }
}
