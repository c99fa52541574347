// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs. Values as in the SDK's
// header where known.

/// <summary>
/// Video track of a user
/// </summary>
public enum AliRtcVideoTrack
{
    AliRtcVideoTrackNo = 0,
    AliRtcVideoTrackCamera = 1,
    /// <summary>0xffffffff in the SDK</summary>
    AliRtcVideoTrackEnd = -1
}
