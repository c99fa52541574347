// Stand-in for the COM interop assembly of the "Windows Script Host Object Model"
// (IWshRuntimeLibrary), which no package serves. Only the members eBag calls; the work is
// handed to the system's WScript.Shell object, so it runs where Windows Script Host exists.
using System;
using System.Reflection;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        private readonly object _shell;

        public WshShell()
        {
            Type type = Type.GetTypeFromProgID("WScript.Shell");
            if (type == null)
            {
                throw new PlatformNotSupportedException("Windows Script Host is not available");
            }
            _shell = Activator.CreateInstance(type);
        }

        /// <summary>
        /// Opens the .lnk file at path, or a new one if none is there; returns an IWshShortcut
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            object link = _shell.GetType().InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, _shell, new object[] { pathLink });
            return new WshShortcut(link);
        }
    }
}
