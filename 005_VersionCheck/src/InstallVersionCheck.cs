/*
 * Registers an installer that, once installation finishes, deletes shortcuts with a fixed name
 * from the user's desktop and Start-menu programs folders if they exist. The constructor calls the
 * designer method, which creates the component container and attaches the after-install handler,
 * and Dispose releases that container.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;

namespace VersionCheck
{
    /// <summary>
    /// RunInstaller(true) lets installer tools find and run this class during setup.
    /// </summary>
    [RunInstaller(true)]
    public class InstallVersionCheck : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        public InstallVersionCheck()
        {
            InitializeComponent();
        }
        private void InstallVersionCheck_AfterInstall(object sender, InstallEventArgs e)
        {
            // Each path joins the special folder and the file name with "/", and each shortcut is
            // checked for existence before it is deleted.
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Fabrikam Classroom.lnk"))
            {
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Fabrikam Classroom.lnk");
            }
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Programs) + "/Fabrikam Classroom.lnk"))
            {
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Programs) + "/Fabrikam Classroom.lnk");
            }
            // Same Start-menu folder as above, but a second shortcut whose name carries a prefix.
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Programs) + "/卸载Fabrikam Classroom.lnk"))
            {
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Programs) + "/卸载Fabrikam Classroom.lnk");
            }
        }

        /// <summary>
        /// 清理使用过程中的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on managed disposal and only if it was created, while
            // base disposal runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AfterInstall += new InstallEventHandler(this.InstallVersionCheck_AfterInstall);
        }
        #endregion
    }
}
