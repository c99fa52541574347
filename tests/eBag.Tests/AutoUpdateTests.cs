using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Xunit;

namespace eBag.Tests
{
    public class AutoUpdateTests
    {
        /// <summary>
        /// CallerFilePath is filled in at compile time with this source file's path, so App.xaml is
        /// found in the source tree, not in the build output.
        /// </summary>
        private static string SourceDir([CallerFilePath] string path = "")
        {
            return Path.GetDirectoryName(path);
        }

        [Fact]
        public void StartupUri_NamesAPageAmongTheResources()
        {
            string appXaml = Path.Combine(SourceDir(), "..", "..", "003_AutoUpdate", "src", "App.xaml");
            string startupUri = XDocument.Load(appXaml).Root.Attribute("StartupUri").Value;
            // WPF resolves a relative start address against the application root and looks the page up
            // lower-case, as BAML, in <assembly>.g.resources
            string key = Path.ChangeExtension(startupUri.TrimStart('/'), ".baml").ToLowerInvariant();
            // AutoUpdate.exe has to be copied next to the test assembly, or LoadFrom throws.
            Assembly autoUpdate = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdate.exe"));
            using (var reader = new ResourceReader(autoUpdate.GetManifestResourceStream("AutoUpdate.g.resources")))
            {
                // For example, StartupUri "/Views/Main.xaml" has to show up as the key
                // "views/main.baml".
                Assert.Contains(key, reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
            }
        }
    }
}
