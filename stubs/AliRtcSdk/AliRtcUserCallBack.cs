// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs.

/// <summary>
/// Callback about a remote user (on line, off line)
/// </summary>
public delegate void AliRtcUserCallBack(string uid);
