// Stand-in for the COM interop assembly of the "Windows Script Host Object Model": see WshShell.cs.
using System.Reflection;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// A shortcut of WScript.Shell, reached late-bound
    /// </summary>
    internal class WshShortcut : IWshShortcut
    {
        private readonly object _link;

        internal WshShortcut(object link)
        {
            _link = link;
        }

        public string TargetPath
        {
            get { return (string)Get("TargetPath"); }
            set { Set("TargetPath", value); }
        }

        public string WorkingDirectory
        {
            get { return (string)Get("WorkingDirectory"); }
            set { Set("WorkingDirectory", value); }
        }

        public void Save()
        {
            _link.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, _link, null);
        }

        private object Get(string name)
        {
            return _link.GetType().InvokeMember(name, BindingFlags.GetProperty, null, _link, null);
        }

        private void Set(string name, object value)
        {
            _link.GetType().InvokeMember(name, BindingFlags.SetProperty, null, _link, new[] { value });
        }
    }
}
