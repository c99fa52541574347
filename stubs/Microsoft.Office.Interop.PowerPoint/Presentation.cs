// Stand-in for the PowerPoint interop assembly (Microsoft.Office.Interop.PowerPoint), which no
// package serves here: the members eBag calls, as plain interfaces. PowerPoint itself is not
// behind them, so casting PowerPoint's COM object to Application fails and eBag's caller
// reports that the file cannot be opened.
namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// A presentation
    /// </summary>
    public interface Presentation
    {
        Slides Slides { get; }

        SlideShowSettings SlideShowSettings { get; }

        void Close();
    }
}
