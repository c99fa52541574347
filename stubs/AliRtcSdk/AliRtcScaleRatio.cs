// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs. Values as in the SDK's
// header where known.

/// <summary>
/// Aspect ratio of a remote view
/// </summary>
public enum AliRtcScaleRatio
{
    AliRtcScaleRatio_4_3 = 1
}
