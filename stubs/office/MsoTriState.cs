// Stand-in for the Office core interop assembly (office.dll, "Microsoft Office Object Library"),
// which no package serves here: the one type eBag uses, with the library's values.
namespace Microsoft.Office.Core
{
    /// <summary>
    /// Office's three-state boolean
    /// </summary>
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1
    }
}
