// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs. Values as in the SDK's
// header where known.

/// <summary>
/// Log level of the SDK
/// </summary>
public enum AliRtcLogLevel
{
    AliRtcLogLevelInfo = 3
}
