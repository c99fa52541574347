// Stand-in for the AliRTC native SDK wrapper: see AliRtcDllImport.cs. Values as in the SDK's
// header where known.

/// <summary>
/// Why the SDK left the channel: the code of the Bye callback
/// </summary>
public enum AliRtcOnByeType
{
    AliRtcOnByeBeKickOut = 1,
    AliRtcOnByeChannelTerminated = 2,
    AliRtcOnByeUserReplaced = 3
}
