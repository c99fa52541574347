// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
namespace ralsaTor.LinkAssistant.Enums
{
    public enum NT_RESULT_CODE : uint
    {
        NT_ERC_OK = 0,
        NT_ERC_FAILED = 1
    }
}
