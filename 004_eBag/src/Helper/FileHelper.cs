/*
 * Groups file chores that share paths from Configuration. Log packing is a two-step flow:
 * BuildLogFiles copies today's logs and returns a map from each copy's path to its zip entry name.
 * ZipFiles writes that map into one archive and then deletes the copies. A small config.xml under
 * AutoConnectPath holds auto, class_setting and padmode; each reader rebuilds it with defaults
 * when it is missing or unreadable. A static Process and flag track one Pointer.exe instance, and
 * the remaining methods load, download or shrink images and prune old log and download entries.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Eden.Share.Extensions;
using System.Management;
using eBagShare;
using System.Xml;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace eBag.Helper
{
    public static class FileHelper
    {
        /// <summary>
        /// One Process object is reused for every launch of Pointer.exe, so at most one tracked
        /// instance exists at a time.
        /// </summary>
        private static readonly Process _pr = new Process();
        /// <summary>
        /// Only StartPointPro sets this and only KillPointerPro clears it; PointerStart and
        /// PointerKill do nothing while it is false.
        /// </summary>
        private static Boolean _pointProStart = false;

        /// <summary>
        /// Frees the GDI HBITMAP that CreateImageSourceThumbnia obtains from GetHbitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        #region 创建日志文件夹
        /// <summary>
        /// Returns a map from each copy's full path to its bare file name, in the form ZipFiles
        /// expects; the original log files are left where they are.
        /// </summary>
        public static Dictionary<String, String> BuildLogFiles()
        {
            try
            {
                Dictionary<String, String> result = new Dictionary<String, String>();
                String sourceFolder = Configuration.LogPath;
                if (!Directory.Exists(sourceFolder))
                {
                    AppEn.Log("compress zip: log目录不存在");
                    return result;
                }
                DirectoryInfo directory = new DirectoryInfo(sourceFolder);

                // A file qualifies when its name without extension contains today's date in
                // yyyy-MM-dd form.
                var files = directory.GetFiles().Where(p => Path.GetFileNameWithoutExtension(p.Name).Contains(DateTime.Today.ToString("yyyy-MM-dd")));
                foreach (FileInfo file in files)
                {
                    // Archives are skipped so that an existing zip is not packed again.
                    if (!file.Extension.Equals(".zip"))
                    {
                        // A leftover copy is removed first because File.Copy without the overwrite
                        // flag throws when the target exists.
                        if (File.Exists(Path.Combine(Configuration.LogPath, "copy" + file.Name)))
                        {
                            File.Delete(Path.Combine(Configuration.LogPath, "copy" + file.Name));
                        }
                        File.Copy(file.FullName, Path.Combine(Configuration.LogPath, "copy" + file.Name));
                        // The key is the copy's full path and the value is "copy" plus the name,
                        // which ZipFiles uses as the entry name inside the archive.
                        result.Add(Path.Combine(Configuration.LogPath, "copy" + file.Name), "copy"+ file.Name);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any failure discards the partial map and returns an empty one, which ZipFiles
                // rejects; copies already made stay on disk.
                AppEn.Log("copy file error:" + ex);
                return new Dictionary<String, String>();
            }
        }
        #endregion

        /// <summary>
        /// Writes config.xml with a Config root holding auto, class_setting and padmode, in that
        /// order, and replaces any existing file. The path is plain string concatenation, so
        /// AutoConnectPath must end with a separator. A failed save is only logged.
        /// </summary>
        private static void CreateConfigXmlFile(string auto = "true", string class_setting= "0" , string padMode = "T100")
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateXmlDeclaration("1.0", "utf-8", "");
            doc.AppendChild(node);
            XmlNode rootNode = doc.CreateElement("Config");
            doc.AppendChild(rootNode);

            XmlNode autoconnectNode = doc.CreateNode(XmlNodeType.Element, "auto", null);
            autoconnectNode.InnerText = auto;

            XmlNode classsettingNode = doc.CreateNode(XmlNodeType.Element, "class_setting", null);
            classsettingNode.InnerText = class_setting;

            XmlNode padmodeNode = doc.CreateNode(XmlNodeType.Element, "padmode", null);
            padmodeNode.InnerText = padMode;

            rootNode.AppendChild(autoconnectNode);
            rootNode.AppendChild(classsettingNode);
            rootNode.AppendChild(padmodeNode);
            try
            {
                doc.Save(Configuration.AutoConnectPath + "config.xml");
            }
            catch(Exception ex)
            {
                AppEn.Log(ex.Message);
            }
        }

        /// <summary>
        /// Returns the text of the first Config element's auto child. A missing file is created
        /// with defaults and yields "true". When loading fails or auto is absent, the XmlNodeList
        /// indexer gives null and InnerText throws; the file is then deleted and rebuilt, and
        /// "true" is returned. A file with no Config element also yields "true" but is left as it
        /// is.
        /// </summary>
        public static String ReadAutoConnectDefConfig()
        {
            if (!Directory.Exists(Configuration.AutoConnectPath))
            {
                Directory.CreateDirectory(Configuration.AutoConnectPath);
            }

            if (!File.Exists(Configuration.AutoConnectPath + "config.xml"))
            {
                CreateConfigXmlFile();
                return "true";
            }
            else
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Configuration.AutoConnectPath + "config.xml");
                    XmlNodeList nodelist = doc.GetElementsByTagName("Config");

                    foreach (XmlElement element in nodelist)
                    {
                        return element.GetElementsByTagName("auto")[0].InnerText;
                    }
                }
                catch (Exception ex)
                {
                    AppEn.Log(ex.Message);

                    if (File.Exists(Configuration.AutoConnectPath + "config.xml"))
                    {
                        File.Delete(Configuration.AutoConnectPath + "config.xml");
                    }

                    CreateConfigXmlFile();
                }
                return "true";
            }
        }

        /// <summary>
        /// Unlike the other readers, any outcome other than a non-empty padmode deletes and
        /// rebuilds the whole file. An empty padmode therefore also resets auto to "true" and
        /// class_setting to "0" before "T100" is returned.
        /// </summary>
        public static String ReadDefPadMode()
        {
            if (!Directory.Exists(Configuration.AutoConnectPath))
            {
                Directory.CreateDirectory(Configuration.AutoConnectPath);
            }

            if (File.Exists(Configuration.AutoConnectPath + "config.xml"))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Configuration.AutoConnectPath + "config.xml");
                    XmlNodeList nodelist = doc.GetElementsByTagName("Config");

                    foreach (XmlElement element in nodelist)
                    {
                        String mode = element.GetElementsByTagName("padmode")[0].InnerText;
                        if (!String.IsNullOrEmpty(mode))
                        {
                            return mode;
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppEn.Log(ex.Message);
                }
            }

            // Reached when the file is missing, unreadable, or holds no non-empty padmode.
            if (File.Exists(Configuration.AutoConnectPath + "config.xml"))
            {
                File.Delete(Configuration.AutoConnectPath + "config.xml");
            }

            CreateConfigXmlFile();

            return "T100";
        }

        /// <summary>
        /// Sets the element named key in each Config element. On any failure, such as no file or an
        /// unknown key, the file is rebuilt with the defaults (class_setting from
        /// ReadFinishClassSettingsDefConfig) and the value in the element named key.
        /// </summary>
        public static void UpdateConfig(string key, string auto)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Configuration.AutoConnectPath + "config.xml");
                XmlNodeList nodelist = doc.GetElementsByTagName("Config");

                // Every Config element is updated. A missing key element makes the cast yield
                // null, so the assignment throws and the rebuild below runs.
                foreach (XmlElement element in nodelist)
                {
                    (element.GetElementsByTagName(key)[0] as XmlElement).InnerText = auto;
                }

                doc.Save(Configuration.AutoConnectPath + "config.xml");
            }
            catch (Exception ex)
            {
                AppEn.Log(ex.Message);
                if (File.Exists(Configuration.AutoConnectPath + "config.xml"))
                {
                    File.Delete(Configuration.AutoConnectPath + "config.xml");
                }

                // The file was just deleted, so ReadFinishClassSettingsDefConfig finds no file,
                // writes a default file and returns "0". The rebuilt class_setting is therefore
                // "0" unless key is class_setting. An unknown key only adds a dictionary entry
                // that CreateConfigXmlFile never reads.
                var values = new Dictionary<String, String> { { "auto", "true" }, { "class_setting", ReadFinishClassSettingsDefConfig() }, { "padmode", "T100" } };
                values[key] = auto;
                CreateConfigXmlFile(values["auto"], values["class_setting"], values["padmode"]);
            }
        }

        /// <summary>
        /// Same pattern as ReadAutoConnectDefConfig, but for class_setting and with "0" as the
        /// default.
        /// </summary>
        public static String ReadFinishClassSettingsDefConfig()
        {
            if (!Directory.Exists(Configuration.AutoConnectPath))
            {
                Directory.CreateDirectory(Configuration.AutoConnectPath);
            }

            if (!File.Exists(Configuration.AutoConnectPath + "config.xml"))
            {
                CreateConfigXmlFile();
                return "0";
            }
            else
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Configuration.AutoConnectPath + "config.xml");
                    XmlNodeList nodelist = doc.GetElementsByTagName("Config");

                    foreach (XmlElement element in nodelist)
                    {
                        return element.GetElementsByTagName("class_setting")[0].InnerText;
                    }
                }
                catch (Exception ex)
                {
                    AppEn.Log(ex.Message);

                    if (File.Exists(Configuration.AutoConnectPath + "config.xml"))
                    {
                        File.Delete(Configuration.AutoConnectPath + "config.xml");
                    }

                    CreateConfigXmlFile();
                }
                return "0";
            }
        }

        public static void UpdateFinishClassConfig(string class_setting)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Configuration.AutoConnectPath + "config.xml");
                XmlNodeList nodelist = doc.GetElementsByTagName("Config");

                foreach (XmlElement element in nodelist)
                {
                    (element.GetElementsByTagName("class_setting")[0] as XmlElement).InnerText = class_setting;
                }

                doc.Save(Configuration.AutoConnectPath + "config.xml");
            }
            catch (Exception ex)
            {
                AppEn.Log(ex.Message);
                if (File.Exists(Configuration.AutoConnectPath + "config.xml"))
                {
                    File.Delete(Configuration.AutoConnectPath + "config.xml");
                }

                // After the delete, ReadAutoConnectDefConfig finds no file, writes defaults and
                // returns "true". The rebuilt file is therefore auto "true", the given
                // class_setting and padmode "T100".
                CreateConfigXmlFile(ReadAutoConnectDefConfig(), class_setting);
            }
        }

        #region 清除日志文件夹下的log
        /// <summary>
        /// Deletes every file in LogPath whose name without extension lacks today's date, zips
        /// included. It returns false when the folder is missing or a delete throws; files deleted
        /// before the failure stay deleted.
        /// </summary>
        public static Boolean ClearLogFiles()
        {
            try
            {
                Dictionary<String, String> result = new Dictionary<string, string>();
                String sourceFolder = Configuration.LogPath;
                if (!Directory.Exists(sourceFolder))
                {
                    return false;
                }
                DirectoryInfo directory = new DirectoryInfo(sourceFolder);
                var files = directory.GetFiles();
                foreach (var file in files)
                {
                    if (!Path.GetFileNameWithoutExtension(file.Name).Contains(DateTime.Today.ToString("yyyy-MM-dd")))//当日的日志不压缩也不删除，否则日志会混乱
                    {
                        if (File.Exists(file.FullName))
                        {
                            File.Delete(file.FullName);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                AppEn.Log("delete file error:" + ex);
                return false;
            }
        }
        #endregion

        #region 压缩文件
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="files"></param>
        /// <param name="outputFile"></param>
        /// <returns></returns>
        public static Boolean ZipFiles(Dictionary<String, String> files, String outputFile)
        {
            // A null map or a blank output path is rejected with false before anything on disk is
            // touched.
            if (files == null || files.IsEmpty() || String.IsNullOrEmpty(outputFile))
            {
                AppEn.Log("compress zip: 文件不存在");
                return false;
            }
            try
            {
                if (File.Exists(outputFile))
                {
                    File.Delete(outputFile);
                }
                using (FileStream fStream = System.IO.File.Create(outputFile))
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(fStream))
                {
                    // Keys whose file no longer exists are skipped without a log line; the map's
                    // value becomes the entry name.
                    foreach (var key in files.Keys)
                    {
                        if (File.Exists(key))
                        {
                            using (FileStream fileStream = new FileStream(key, FileMode.Open, FileAccess.Read))
                            {
                                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(files[key]);
                                zipStream.PutNextEntry(entry);

                                // Deflate levels run from 0 to 9; 6 is a middle setting between
                                // speed and size.
                                zipStream.SetLevel(6);
                                byte[] buffer = new byte[8192];
                                int readCount = 0;
                                // Copies in 8 KB blocks; the last pass writes zero bytes when Read
                                // returns 0, and that ends the loop.
                                do
                                {
                                    readCount = fileStream.Read(buffer, 0, buffer.Length);
                                    zipStream.Write(buffer, 0, readCount);
                                }
                                while (readCount > 0);
                            }
                        }
                    }
                }
                // Runs only after the using blocks have closed the archive and every source
                // stream. It deletes all keys, so the temporary copies from BuildLogFiles go away;
                // if zipping throws, the copies are kept.
                DeleteTmpFile(files);
                return true;
            }
            catch (Exception ex)
            {
                AppEn.Log("Compress file error" + ex);
                return false;
            }
        }

        /// <summary>
        /// Each delete has its own try, so one locked or missing file does not stop the rest.
        /// </summary>
        private static void DeleteTmpFile(Dictionary<String, String> files)
        {
            foreach (var file in files)
            {
                try
                {
                    File.Delete(file.Key);
                }
                catch (Exception ex)
                {
                    AppEn.Log("delete file error" + ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Relaunches the shared process only while StartPointPro has marked it as started, as
        /// after PointerKill, which kills it without clearing the flag. Neither method catches
        /// exceptions.
        /// </summary>
        public static void PointerStart()
        {
            if (_pointProStart)
            {
                _pr.StartInfo.FileName = Configuration.StartupPath + "Pointer.exe";
                _pr.Start();
            }
        }

        public static void PointerKill()
        {
            if (_pointProStart)
            {
                _pr.Kill();
            }
        }

        /// <summary>
        /// Kills the process and clears the flag, so later PointerStart and PointerKill calls do
        /// nothing until StartPointPro runs again. Failures go to the console and leave the flag
        /// set.
        /// </summary>
        public static void KillPointerPro()
        {
            try
            {
                if (_pointProStart)
                {
                    _pr.Kill();
                    _pointProStart = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// The flag is set only after Start returns, so a failed launch leaves it false and a later
        /// call tries again.
        /// </summary>
        public static void StartPointPro()
        {
            try
            {
                if (!_pointProStart)
                {
                    _pr.StartInfo.FileName = Configuration.StartupPath + "Pointer.exe";
                    _pr.Start();
                    _pointProStart = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Sends a synchronous request to uri and decodes the response body straight into a GDI+
        /// image; any network or decode error propagates to the caller.
        /// </summary>
        public static System.Drawing.Image GetBitmap(String uri)
        {
            System.Net.WebRequest webreq = System.Net.WebRequest.Create(uri);
            System.Net.WebResponse webres = webreq.GetResponse();

            System.Drawing.Image image = System.Drawing.Image.FromStream(webres.GetResponseStream());
            return image;
        }

        /// <summary>
        /// Reads the whole file into memory and closes it before decoding from a MemoryStream, so
        /// the returned image does not keep the file open.
        /// </summary>
        public static System.Drawing.Image FromFileStream(String path)
        {
            System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            int byteLength = (int)fs.Length;
            byte[] fileBytes = new byte[byteLength];
            fs.Read(fileBytes, 0, byteLength);
            fs.Close();
            return System.Drawing.Image.FromStream(new MemoryStream(fileBytes));
        }

        /// <summary>
        /// Scales by the smaller of the two ratios and only ever shrinks. Example: an 800x600
        /// source into 400x400 gives ratios 0.5 and 0.667, so ratio 0.5 and a 400x300 result. A
        /// ratio of 1 or more keeps the source size. The caller's sourceImage is disposed here and
        /// must not be used afterwards.
        /// </summary>
        public static System.Windows.Media.ImageSource CreateImageSourceThumbnia(System.Drawing.Image sourceImage, double width, double height)
        {
            if (sourceImage == null)
                return null;
            double widthRatio = width / sourceImage.Width;
            double heightRatio = height / sourceImage.Height;
            float ratio = (float)Math.Min(widthRatio, heightRatio);
            int thumbnailWidth = sourceImage.Width;
            int thumbnailHeight = sourceImage.Height;
            if (ratio < 1.0f)
            {
                thumbnailWidth = (int)(Math.Round(sourceImage.Width * ratio));
                thumbnailHeight = (int)(Math.Round(sourceImage.Height * ratio));
            }

            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(sourceImage, thumbnailWidth, thumbnailHeight);
            IntPtr ip = bitmap.GetHbitmap();
            System.Windows.Media.Imaging.BitmapSource bitmapSource =
                 System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, System.Windows.Int32Rect.Empty,
                 System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            // A frozen BitmapSource is read-only and can be used from threads other than the one
            // that built it.
            bitmapSource.Freeze();
            FileHelper.DeleteObject(ip);
            sourceImage.Dispose();
            bitmap.Dispose();
            return bitmapSource;
        }

        /// <summary>
        /// First deletes the whole AutoConnectPath tree outside the try, config.xml included, so
        /// the next config read rebuilds defaults, and an error here propagates. Then it removes
        /// every entry in DownLoadPath whose full path lacks today's date. Every path that does not
        /// throw returns true, even after a logged failure.
        /// </summary>
        public static Boolean ClearDownLoadCache()
        {
            String sourceFolder = Configuration.DownLoadPath;
            String today = DateTime.Today.ToString("yyyy-MM-dd");
            if (Directory.Exists(Configuration.AutoConnectPath))
            {
                Directory.Delete(Configuration.AutoConnectPath, true);
            }
            try
            { 
                if (Directory.Exists(sourceFolder))
                {
                    var directoryList = Directory.GetFileSystemEntries(sourceFolder);
                    foreach (var directory in directoryList)
                    {
                        // The date test runs on the full path, so if DownLoadPath itself contains
                        // today's date, nothing under it is deleted.
                        if (!directory.Contains(today))     // 通过检查是否包含有效的日期文件夹来选择删除
                        {
                            if (Directory.Exists(directory))
                            {
                                Directory.Delete(directory, true);      // 如果希望删除目录下所有文件就设置为true，false只删除文件夹
                            }
                            else if (File.Exists(directory))
                            {
                                File.Delete(directory);
                            }
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("delete file error:" + ex);
            }
            return true;
        }
    }
    /// <summary>
    /// Process-wide static fields read and written from anywhere without locking.
    /// </summary>
    public class GlobalUse
    {
        public static System.IntPtr pptHandle = System.IntPtr.Zero;// 保存老师端得到的ppt句柄；
        public static bool hasPPTSaving = false;    // ppt是否正在被保存；
        public static bool isHidePPTWindow = false; // 是否隐藏了ppt窗口；
    }
}
