// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs. Values as in the SDK's
// header where known.

/// <summary>
/// Audio track of a user
/// </summary>
public enum AliRtcAudioTrack
{
    AliRtcAudioTrackNo = 0,
    AliRtcAudioTrackMic = 1
}
