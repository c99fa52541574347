/*
 * Manages the application's Windows shortcut files on the desktop and in the user's Startup
 * folder, using the Windows Script Host object model. Desktop shortcuts are found by scanning
 * top-level .lnk files for a fixed name. They are written by CreatShortcut, which FixShortcut and
 * CreateNewShortcut call with the base name of the target executable. The Startup shortcut has its
 * own fixed file name. IsStartUpExist compares that shortcut's target with eBag.exe in
 * AppDomain.CurrentDomain.BaseDirectory and, on a mismatch, calls DeletStartUpShortCut and then
 * CreateSystemStartUpShortCut, in that order.
 */
using System;
using System.IO;
using IWshRuntimeLibrary;

namespace eBag.Helper
{
    /// <summary>
    ///  快捷方式类
    /// </summary>
    public class ShortcutHelper
    {
        /// <summary>
        /// 修改快捷方式图标
        /// </summary>
        /// <returns></returns>
        public static bool FixShortcut()
        {
            string shortCutName = "星火智慧课堂";

            // Only the top level of the desktop is searched, and a match needs an exact,
            // case-sensitive equality of the file name without its .lnk extension.
            var lnkFiles = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "*.lnk", SearchOption.TopDirectoryOnly);
            bool fileExist = false;
            bool result = false;

            foreach (var lnkFile in lnkFiles)
            {
                var shortCutname = Path.GetFileNameWithoutExtension(lnkFile);
                if (shortCutname != null && shortCutname.Equals(shortCutName))
                {
                    fileExist = true;
                    result = true;
                    break;
                }
            }
            if (!fileExist)
            {
                // With no matching shortcut, one targeting eBag.exe is created, and the result
                // becomes whatever CreatShortcut reports.
                result = CreatShortcut("eBag");
            }
            return result;
        }

        /// <summary>
        /// 生成系统启动路径下的快捷方式
        /// </summary>
        public static void CreateSystemStartUpShortCut()
        {
            string exeName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "bravadexEbag.lnk");
            var shell = new WshShell();
            // CreateShortcut loads an existing .lnk at this path or returns a blank one, and
            // nothing reaches disk until Save is called.
            var lnk = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(exeName);
            // An empty working directory marks a blank shortcut, so one that already has a working
            // directory is left untouched even if its target differs.
            if (lnk != null && string.IsNullOrEmpty(lnk.WorkingDirectory))
            {
                lnk.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                lnk.TargetPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eBag.exe");
                lnk.Save();
            }
        }

        /// <summary>
        /// 删除开机启动的快捷方式
        /// </summary>
        public static void DeletStartUpShortCut()
        {
            string exeName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "bravadexEbag.lnk");
            // Only IOException is caught and logged, so other exceptions such as
            // UnauthorizedAccessException reach the caller.
            try
            {
                if (System.IO.File.Exists(exeName))
                {
                    System.IO.File.Delete(exeName);
                }
            }
            catch (IOException e)
            {
                AppEn.Log("删除开机启动快捷方式出错：" + e) ;
            }
        }

        /// <summary>
        /// 判断开机启动快捷方式，目标是否指向当前文件夹
        /// 不是，则重新创建
        /// </summary>
        /// <returns></returns>
        public static bool IsStartUpExist()
        { 
            string exeLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eBag.exe");
            // The result reports whether a shortcut with the Startup name was found, not whether
            // its target was correct; it stays false when none exists or listing the folder
            // throws.
            bool result = false;
            try
            {
                var lnkFiles = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "*.lnk", SearchOption.TopDirectoryOnly);
                foreach (var lnkFile in lnkFiles)
                {
                    var shortCutname = Path.GetFileNameWithoutExtension(lnkFile);
                    if (shortCutname != null && shortCutname.Equals("bravadexEbag"))
                    {
                        result = true;
                        var shell = new WshShell();
                        var bravadex = (IWshShortcut)shell.CreateShortcut(lnkFile);
                        // Ordinal full-path comparison, so any difference in case triggers
                        // recreation. Deleting first is required because
                        // CreateSystemStartUpShortCut skips a loaded shortcut whose working
                        // directory is already set.
                        if (!exeLocation.Equals(bravadex.TargetPath))
                        {
                            DeletStartUpShortCut();
                            CreateSystemStartUpShortCut();
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
            return result;
        }

        /// <summary>
        /// 生成桌面快捷方式
        /// </summary>
        /// <param name="shortCutName"></param>
        /// <returns></returns>
        private static bool CreatShortcut(string shortCutName)
        {
            // The file name is fixed whatever the argument, which only selects the target:
            // "eBagStartUp" gives eBagStartUp.exe in the base directory.
            string exeName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "星火智慧课堂.lnk");
            var shell = new WshShell();
            var lnk = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(exeName);
            if (lnk != null && string.IsNullOrEmpty(lnk.WorkingDirectory))
            {
                lnk.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                lnk.TargetPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, shortCutName + ".exe");
                lnk.Save();
                return true;
            }
            // False when an existing shortcut already had a working directory and so was not
            // rewritten.
            return false;
        }
        private static bool CheckShortcutPath()
        {
            string exeName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "星火智慧课堂.lnk");
            var shell = new WshShell();
            var lnk = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(exeName);
            // True only when the desktop shortcut has an empty working directory and its target
            // equals eBagStartUp.exe in the base directory.
            if (lnk != null && string.IsNullOrEmpty(lnk.WorkingDirectory) && lnk.TargetPath.Equals(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eBagStartUp.exe")))
            {
                return true;
            }
            return false;
        }

        public static void CreateNewShortcut()
        {
            if (CheckShortcutPath())
            {
                return;
            }

            string shortCutName = "星火智慧课堂";
            try
            {
                var lnkFiles = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "*.lnk", SearchOption.TopDirectoryOnly);

                foreach (var lnkFile in lnkFiles)
                {
                    var shortCutname = Path.GetFileNameWithoutExtension(lnkFile);
                    if (shortCutname != null && shortCutname.Equals(shortCutName))
                    {
                        // Removing the old shortcut makes CreatShortcut load a blank one, so the
                        // new eBagStartUp.exe target is applied instead of being skipped.
                        System.IO.File.Delete(lnkFile);
                        break;
                    }
                }

                // This runs even when no matching file was found, and its result is ignored. Any
                // failure in listing, deleting or creating is passed to AppEn.Log rather than
                // thrown.
                CreatShortcut("eBagStartUp");
            }
            catch (Exception e)
            {
                AppEn.Log("creat shortcut failed" + e);
            }
        }
    }

}
