// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs.

/// <summary>
/// Callback about the tracks of a remote user (subscription changed, track available)
/// </summary>
public delegate void AliRtcTrackCallBack(string uid, AliRtcAudioTrack audioTrack, AliRtcVideoTrack videoTrack);
