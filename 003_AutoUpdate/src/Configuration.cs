/*
 * Supplies fixed locations: the running program's base directory, the update service address, and
 * a download folder and ignore-marker file under the user's Documents folder.
 */
using System;

namespace AutoUpdate
{
    class Configuration
    {
        public static string StartupPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        public static string IgnorePath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\bravadexEbag\DownLoadFile\Ingore.txt"; } }
        public static string UpdateUrl { get { return @"https://upgrade-api.ebag.example/v1/pc"; } }
	    
        public static string DownLoadPath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\bravadexEbag\DownLoadFile\";
            }
        }
    }
}
