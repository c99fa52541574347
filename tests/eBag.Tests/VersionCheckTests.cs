using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using VersionCheck;
using Xunit;

namespace eBag.Tests
{
    public class VersionCheckTests
    {
        /// <summary>
        /// The DLL's host: InstallUtil of the running framework (Mono ships installutil.exe)
        /// </summary>
        private static void RunInstallUtil(string dll)
        {
            // installutil reads an argument that starts with "/" as an option: pass the file name
            string installUtil = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "installutil.exe");
            // Both paths are quoted so spaces stay within one argument, and the working directory
            // lets the bare file name resolve.
            var info = new ProcessStartInfo("mono", "\"" + installUtil + "\" \"" + Path.GetFileName(dll) + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(dll),
            };
            using (Process process = Process.Start(info))
            {
                // ExitCode is readable only after exit, and a nonzero code fails the test.
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void Install_RemovesTheThreeProductShortcuts()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string programs = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            string[] links =
            {
                desktop + "/Fabrikam Classroom.lnk",
                programs + "/Fabrikam Classroom.lnk",
                programs + "/卸载Fabrikam Classroom.lnk",
            };
            // Note whether the desktop had to be created, so cleanup deletes it only then.
            bool madeDesktop = !Directory.Exists(desktop);
            Directory.CreateDirectory(desktop);
            string other = Path.Combine(desktop, "other.lnk");
            try
            {
                foreach (string link in links)
                {
                    File.WriteAllText(link, "");
                }
                // An unlisted shortcut must survive, showing that only the named ones are removed.
                File.WriteAllText(other, "");

                RunInstallUtil(typeof(InstallVersionCheck).Assembly.Location);

                foreach (string link in links)
                {
                    Assert.False(File.Exists(link), link);
                }
                Assert.True(File.Exists(other));
            }
            finally
            {
                File.Delete(other);
                if (madeDesktop)
                {
                    Directory.Delete(desktop, true);
                }
            }
        }
    }
}
