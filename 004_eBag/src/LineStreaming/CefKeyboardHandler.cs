/*
 * Opens the Chromium developer tools when F12 is released in a CefSharp browser, and otherwise
 * leaves keyboard handling unchanged.
 */
using CefSharp;

namespace eBag.LineStreaming
{
    class CefKeyboardHandler : IKeyboardHandler
    {
        public bool OnKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
        {
            if (type == KeyType.KeyUp && windowsKeyCode == VK_F12)
            {
                browser.ShowDevTools();
            }
            // Returning false marks the key as unhandled, so the page still receives F12 and every
            // other key.
            return false;
        }

        public bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut)
        {
            return false;
        }

        private const int VK_F12 = 0x7b;
    }
}
