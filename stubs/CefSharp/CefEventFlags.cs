// Stand-in for CefSharp (the Chromium browser engine for .NET), which no package serves here:
// the names eBag uses, with no browser behind them.
using System;

namespace CefSharp
{
    /// <summary>
    /// Modifier keys and buttons of an event
    /// </summary>
    [Flags]
    public enum CefEventFlags
    {
        None = 0
    }
}
