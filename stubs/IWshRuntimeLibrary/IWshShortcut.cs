// Stand-in for the COM interop assembly of the "Windows Script Host Object Model": see WshShell.cs.
namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string WorkingDirectory { get; set; }

        void Save();
    }
}
