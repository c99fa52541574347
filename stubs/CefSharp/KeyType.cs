// Stand-in for CefSharp (the Chromium browser engine for .NET), which no package serves here:
// the names eBag uses, with no browser behind them.
namespace CefSharp
{
    /// <summary>
    /// Kind of a key event
    /// </summary>
    public enum KeyType
    {
        RawKeyDown,
        KeyDown,
        KeyUp,
        Char
    }
}
