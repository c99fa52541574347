// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs.

/// <summary>
/// Callback with a result or reason code (join result, bye, error)
/// </summary>
public delegate void AliRtcCodeCallBack(int code);
