// Stand-in for CefSharp (the Chromium browser engine for .NET), which no package serves here:
// the names eBag uses, with no browser behind them.
namespace CefSharp
{
    /// <summary>
    /// Handles the keyboard events of a browser
    /// </summary>
    public interface IKeyboardHandler
    {
        bool OnKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey);

        bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut);
    }
}
