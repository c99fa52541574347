// Stand-in for CefSharp.WinForms (the Chromium browser control for Windows Forms), which no
// package serves here. eBag only imports its namespace; the control shows no page.
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    /// <summary>
    /// Browser control; loads nothing
    /// </summary>
    public class ChromiumWebBrowser : Control
    {
    }
}
