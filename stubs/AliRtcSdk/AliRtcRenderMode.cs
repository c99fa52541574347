// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs. Values as in the SDK's
// header where known.

/// <summary>
/// How a video is fitted into its view
/// </summary>
public enum AliRtcRenderMode
{
    AliRtcRenderModeAuto = 0
}
