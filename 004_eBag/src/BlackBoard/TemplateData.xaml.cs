/*
 * Shows one template slot as a rectangle whose fill is either an image loaded from disk or a
 * shared solid brush with the backgroundChar element shown over it, plus a selection marker.
 * Assigning ImageSourcePath picks the fill, ImageSource reads the image back out of whatever fill
 * is current, and assigning IsSelected shows or hides selectedImage. The control is its own
 * DataContext, so bindings without an explicit source resolve against its dependency properties.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace eBag.BlackBoard
{
    /// <summary>
    /// TemplateData.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateData : UserControl
    {
        /// <summary>
        /// One brush instance is reused for every empty-slot fill, so resetting a slot to empty
        /// allocates nothing new.
        /// </summary>
        private readonly SolidColorBrush _backgroundBrush
            = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFE4E4EA"));

        public TemplateData()
        {
            this.InitializeComponent();

            this.DataContext = this;
        }

        public int GetTemplateNum()
        {
            return TemplateNum;
        }

        public void SetTemplateNum(int value)
        {
            TemplateNum = value;
        }

        public int TemplateNum
        {
            get { return (int)GetValue(TemplateNumProperty); }
            set { SetValue(TemplateNumProperty, value); }
        }

        public string ImageSourcePath
        {
            get { return (string)GetValue(ImageSourcePathProperty); }
            // The fill only changes when the value is assigned through this property; a value that
            // reaches the dependency property through SetValue or a binding is stored without
            // swapping the fill. A null, empty or nonexistent path gives the solid brush and shows
            // backgroundChar.
            set
            {
                SetValue(ImageSourcePathProperty, value);
                if (String.IsNullOrEmpty(value) || !File.Exists(value))
                {
                    backgroundChar.Visibility = Visibility.Visible;
                    backgroundRectangle.BeginInit();
                    backgroundRectangle.Fill = _backgroundBrush;
                    backgroundRectangle.EndInit();

                }
                else
                {
                    backgroundChar.Visibility = Visibility.Hidden;
                    ImageBrush imageBrush = new ImageBrush();
                    imageBrush.ImageSource = GetImage(value);
                    // Uniform stretch keeps the image's aspect ratio inside the rectangle.
                    imageBrush.Stretch = Stretch.Uniform;
                    backgroundRectangle.BeginInit();
                    backgroundRectangle.Fill = imageBrush;
                    backgroundRectangle.EndInit();
                }
            }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            // As with ImageSourcePath, the marker only follows values assigned through this
            // property. Hidden keeps the marker's layout space reserved.
            set
            {
                SetValue(IsSelectedProperty, value);
                if (value)
                {
                    selectedImage.Visibility = Visibility.Visible;
                }
                else
                {
                    selectedImage.Visibility = Visibility.Hidden;
                }
            }
        }

        public ImageSource ImageSource
        {
            get
            {
                // Returns null while the solid brush is the fill, so callers get an image only
                // after a path to an existing file was assigned.
                if (backgroundRectangle.Fill is ImageBrush imageBrush)
                {
                    return imageBrush.ImageSource;
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the whole file into memory and decodes it with OnLoad caching, so the bitmap no
        /// longer needs the stream after EndInit and no handle stays open on the file. This lets
        /// the png be overwritten or deleted while a slot still shows it. Freeze makes the bitmap
        /// read-only. A missing file returns an uninitialised BitmapImage.
        /// </summary>
        private static BitmapImage GetImage(string imagePath)
        {
            var image = new BitmapImage();

            if (File.Exists(imagePath))
            {
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                using (Stream stream = new MemoryStream(File.ReadAllBytes(imagePath)))
                {
                    image.StreamSource = stream;
                    image.EndInit();
                    image.Freeze();
                }

            }

            return image;
        }

        /// <summary>
        /// Defaults are TemplateNum 0, an empty path and not selected.
        /// </summary>
        public static readonly DependencyProperty TemplateNumProperty =
            DependencyProperty.Register("TemplateNum", typeof(int), typeof(TemplateData),
                new PropertyMetadata(0));

        public static readonly DependencyProperty ImageSourcePathProperty =
            DependencyProperty.Register("ImageSourcePath", typeof(string), typeof(TemplateData),
                new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(TemplateData),
                new PropertyMetadata(false));
    }
}
