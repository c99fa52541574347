// Stand-in for CefSharp.Wpf (the Chromium browser control for WPF), which no package serves here.
// A control that shows no page: it reports itself initialised once it is loaded, as the real
// control does once its browser exists.
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    /// <summary>
    /// Browser control; loads nothing
    /// </summary>
    public class ChromiumWebBrowser : Control
    {
        private bool _isBrowserInitialized;

        public ChromiumWebBrowser()
        {
            Loaded += (o, e) =>
            {
                if (!_isBrowserInitialized)
                {
                    _isBrowserInitialized = true;
                    IsBrowserInitializedChanged?.Invoke(this, new DependencyPropertyChangedEventArgs());
                }
            };
        }

        /// <summary>
        /// Raised when the browser behind the control has been created
        /// </summary>
        public event DependencyPropertyChangedEventHandler IsBrowserInitializedChanged;

        public bool IsBrowserInitialized
        {
            get { return _isBrowserInitialized; }
        }

        /// <summary>
        /// Would load the page at url; there is no browser to show it
        /// </summary>
        public void Load(string url)
        {
        }
    }
}
