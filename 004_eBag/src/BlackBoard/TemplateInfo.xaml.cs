/*
 * Drives one template slot that shows a thumbnail or a grey empty placeholder, a name and a
 * selection mark. Setting an image hides the placeholder, and deleting brings it back. The
 * has-template and selected flags are only stored values, and nothing here links them to what is
 * drawn, so callers must keep them in step with the visuals. A hit test tells whether a point
 * falls on the thumbnail area.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using eBag.Helper;
using HZH_Controls.Controls;

namespace eBag.BlackBoard
{
    /// <summary>
    /// TemplateInfo.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateInfo : UserControl
    {

        private bool _hasTemplate;

        private bool _selectedState;

        public TemplateInfo()
        {
            InitializeComponent();
        }

        public void setTemplateImage(string path)
        {
            // The file is loaded and scaled to a fixed 126 by 79 thumbnail, then painted as the
            // tile's background brush.
            var imageSource = FileHelper.CreateImageSourceThumbnia(FileHelper.FromFileStream(path), 126, 79);
            var brush = new ImageBrush();
            brush.ImageSource = imageSource;
            templateImage.Background = brush;
            templateImageEmpty.Visibility = Visibility.Hidden;
            
        }

        public void setTemplateImage(System.Drawing.Image image)
        {
            var imageSource = FileHelper.CreateImageSourceThumbnia(image, 126, 79);
            var brush = new ImageBrush();
            brush.ImageSource = imageSource;
            templateImage.Background = brush;
            templateImageEmpty.Visibility = Visibility.Hidden;
        }

        public void deleteTemplateImage()
        {
            // This reverses either setTemplateImage overload by going back to the opaque grey fill
            // and showing the empty placeholder again.
            templateImage.Background = new SolidColorBrush(Color.FromArgb(255, 228, 228, 234));
            templateImageEmpty.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// This only changes the visible mark; _selectedState is not updated here.
        /// </summary>
        public void setSelectedImage(bool visible)
        {
            if(visible)
            {
                selectedImage.Visibility = Visibility.Visible;
            }
            else
            {
                selectedImage.Visibility = Visibility.Hidden;
            }
            
        }

        public void setTemplateName(string name)
        {
            templateName.Text = name;
        }

        public string getTemplateName()
        {
            return templateName.Text;
        }

        public void setHasTemplate(bool hasTemplate)
        {
            _hasTemplate = hasTemplate;
        }

        public bool getHasTemplate()
        {
            return _hasTemplate;
        }

        public void setSelectedState(bool selectedState)
        {
            _selectedState = selectedState;
        }

        public bool getSelectedState()
        {
            return _selectedState;
        }

        public bool getPointInTemplate(System.Drawing.PointF point)
        {
            // The margin is used as the image's offset, so the point must use this control's
            // coordinates. For example, margin (10,5) with size 126x79 covers x 10 to 136 and y 5
            // to 84, so (20,20) hits.
            var rectangle = new System.Drawing.RectangleF((float)templateImage.Margin.Left, (float)templateImage.Margin.Top, (float)templateImage.Width, (float)templateImage.Height);
            return rectangle.Contains(point);
        }
    }
}
