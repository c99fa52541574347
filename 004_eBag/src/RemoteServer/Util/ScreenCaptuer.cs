using System;
using System.Diagnostics;
using System.IO;

namespace eBag.RemoteServerWpf.Util
{

    /// <summary>
    /// 录像截图器，只能windows平台
    /// </summary>
    public static class ScreenCaptuer
    {
        /// <summary>
        /// 截图
        /// </summary>
        /// <param name="region"></param>
        /// <param name="windowCapture"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public static byte[] TakeScreenshot(bool region = false, bool windowCapture = false)
        {
            // With both flags false the empty slot leaves a double space: "-T0 -tpng  -S -x". The
            // temp file name is appended after these.
            return StartScreenCapture(string.Format("-T0 -tpng {0} {1} -x", region ? "-i" : "", windowCapture ? "-W" : "-S"));
        }

        /// <summary>
        /// 开始截图
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">
        /// 当执行文件无法找到时抛出异常
        /// 当文件保存失败或执行插件出错时抛出异常
        /// </exception>
        private static byte[] StartScreenCapture(string parameters)
        {
            var executable = "screen-capture-recorder";
            // A new GUID for each call means concurrent captures never share a temp file.
            var filename = Path.Combine(Path.GetTempPath(), string.Format("screenshot_{0}.jpg", Guid.NewGuid()));
            var p = Process.Start(executable, string.Format("{0} {1}", parameters, filename));

            if (p == null) throw new InvalidOperationException(string.Format("Executable of '{0}' was not found", executable));
            p.WaitForExit();

            // Success is judged only by whether the output file exists after the process exits.
            if (!File.Exists(filename)) throw new InvalidOperationException(string.Format("Failed to capture screenshot using {0}", executable));
            try
            {
                return File.ReadAllBytes(filename);
            }
            finally
            {
                // The temp file is removed whether or not the read succeeds.
                File.Delete(filename);
            }
        }
    }

}
