using System.Windows;

namespace eBag.ImageViewer
{
    /// <summary>
    /// Shows the pictures received from the pad: one picture with the pad's ink over it, or a 2, 4
    /// or 9 picture grid. Everything shown comes from the ImageViewerViewModel bindings; the view
    /// model reaches the named image for its size.
    /// </summary>
    public partial class ImageViewerWindow : Window
    {
        public ImageViewerWindow(ImageViewerViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
