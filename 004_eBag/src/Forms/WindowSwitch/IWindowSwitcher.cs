using System;

namespace eBag.Forms.WindowSwitch
{
    public interface IWindowSwitcher
    {
        /// <summary>
        /// Reports each window to switch to
        /// </summary>
        void GetWindows(Action<IWindow> callback);

        void ActivateWindow(IWindow window);
    }
}
