using System.Windows;
using eBag.Forms;
using eBag.Helper;

namespace eBag
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // A second eBag would fail to open the remoting port of the first: it quits at once.
            if (!OneInstance.IsFirst("eBag"))
            {
                Shutdown();
                return;
            }
            AppEn.Log("eBag start, version " + AppEn.Version);
            // StartWindow checks for an update, then creates MainWindow; it is the application's
            // main window, so closing it ends the program.
            new StartWindow().Show();
        }
    }
}
