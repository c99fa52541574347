/*
 * Saves a list of strings to a text file, one line per string, and reads such a file back into a
 * list. Both methods log errors and never throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using eBagShare;

namespace eBag.Helper
{
    class ListToTextFile
    {
        public static void WriteListToTextFile(List<string> list, string txtFile)
        {
            try
            {
                // Deleting first means the new file never keeps the tail of a longer old file,
                // because OpenOrCreate alone would overwrite only the start.
                if (File.Exists(txtFile))
                {
                    File.Delete(txtFile);
                }
                FileStream fs = new FileStream(txtFile, FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter writer = new StreamWriter(fs);//创建流并打开文件
                writer.Flush();
                writer.BaseStream.Seek(0, SeekOrigin.Begin);

                for (int i = 0; i < list.Count; i++)
                {
                    writer.WriteLine(list[i]);
                }
                writer.Flush();
                writer.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }

        public static List<string> ReadTextFileToList(string fileName)
        {
            var list = new List<string>();
            try
            {
                // Creates the download folder as a side effect, even when fileName lies elsewhere.
                if (!System.IO.Directory.Exists(eBagShare.Configuration.DownLoadPath))
                {
                    System.IO.Directory.CreateDirectory(eBagShare.Configuration.DownLoadPath);
                }
                // A missing file gives an empty list, the same result as a read error.
                if (!File.Exists(fileName))
                {
                    return list;
                }
                
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(fs);//创建流并打开文件
                reader.BaseStream.Seek(0, SeekOrigin.Begin);

                string line = reader.ReadLine();//执行读入操作
                // ReadLine returns null only at end of file, so blank lines in the middle are kept
                // as empty strings.
                while (line != null)
                {
                    list.Add(line);
                    line = reader.ReadLine();//执行读入操作
                }

                reader.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
            return list;
        }
    }
}
