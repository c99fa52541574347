// Stand-in for CefSharp (the Chromium browser engine for .NET), which no package serves here:
// the names eBag uses, with no browser behind them.
namespace CefSharp
{
    public static class WebBrowserExtensions
    {
        /// <summary>
        /// Opens the developer tools of the browser; without a browser engine there are none
        /// </summary>
        public static void ShowDevTools(this IBrowser browser)
        {
        }
    }
}
