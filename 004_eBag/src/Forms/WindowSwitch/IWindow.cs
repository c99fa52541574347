namespace eBag.Forms.WindowSwitch
{
    /// <summary>
    /// A top-level window that the switcher lists
    /// </summary>
    public interface IWindow
    {
        string Title { get; }

        int WindowHandle { get; }
    }
}
