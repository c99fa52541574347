/*
 * Window switcher overlay that lists windows through a SwitcherViewModel and draws a live DWM
 * thumbnail of each one over its item's "Thumbnail" rectangle. On Loaded it lifts the list above
 * the area outside the work area and registers one thumbnail per item, keeping the handles in
 * _intPtrs. A size change of the list unregisters all of them and registers them again. Clicking
 * an item activates its window and clicking the outside element does not, but both paths
 * unregister every thumbnail before closing.
 */
using eBag.Forms.WindowSwitch;
using eBag.Helper;
using eBagShare;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Rectangle = System.Windows.Shapes.Rectangle;
using UserControl = System.Windows.Controls.UserControl;
using Window = System.Windows.Window;

namespace eBag.Forms
{
    /// <summary>
    /// SwitchWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SwitchWindow : Window
    {
        /// <summary>
        /// Handles returned by DwmRegisterThumbnail for the current items; each is unregistered
        /// before the window closes or the thumbnails are rebuilt.
        /// </summary>
        private readonly List<IntPtr> _intPtrs = new List<IntPtr>();

        static SwitchWindow()
        {
            // A class handler fires for every ListBoxItem in the application; it is registered
            // once and forwards only clicks on items inside a SwitchWindow to that window.
            EventManager.RegisterClassHandler(typeof (ListBoxItem), MouseLeftButtonDownEvent,
                new RoutedEventHandler(OnListBoxItemMouseLeftButtonDown));
        }

        private static void OnListBoxItemMouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            var item = sender as DependencyObject;
            var window = item == null ? null : Window.GetWindow(item) as SwitchWindow;
            if (window != null)
                window.MouseLeftButtonDownRoutedEvent(sender, e);
        }

        public SwitchWindow()
        {
            InitializeComponent();
            this.DataContext = new SwitcherViewModel(new WindowSwitcher());
            this.Loaded += SwitchWindow_Loaded;
        }

        void WindowsList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateThumbnail();
        }

        private void SwitchWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The gap between the primary screen height and the work-area height is the space
            // outside the work area, such as a bottom taskbar: with 1080 and 1040, the bottom
            // margin becomes 40 + 15 = 55.
            var x = System.Windows.SystemParameters.PrimaryScreenHeight - SystemParameters.WorkArea.Height;
            Thickness thickness = new Thickness(0, 0, 0, x+15);
            ListPanel.Margin = thickness;
            RegistEvent();
            // Thumbnails are drawn here because the item containers and this window's handle both
            // exist once the window has loaded.
            DrawThumbnail();
        }

        private void RegistEvent()
        {
            this.outside.MouseDown += Outside_MouseDown;
            WindowsList.SizeChanged += WindowsList_SizeChanged;
        }

        void MouseLeftButtonDownRoutedEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                // Expects the item to be a ListViewItem whose Content is an IWindow. The clicked
                // model becomes the view model's SelectedWindow before Activate runs with the
                // item. Any exception is logged and the window stays open.
                var lv = sender as ListViewItem;
                var model = lv.Content as IWindow;
                (DataContext as SwitcherViewModel).SelectedWindow = model;
                (DataContext as SwitcherViewModel).Activate.Execute(lv);
                foreach (IntPtr ptr in _intPtrs)
                {
                    DWMApi.DwmUnregisterThumbnail(ptr);
                }
                _intPtrs.Clear();
                Close();
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }

        void Outside_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            foreach (IntPtr ptr in _intPtrs) 
            {
                DWMApi.DwmUnregisterThumbnail(ptr);
            }
            _intPtrs.Clear();
            Close();
        }

        void DrawThumbnail()
        {
            foreach (var t in WindowsList.Items)
            {
                // Finds the item's container, then the ContentPresenter inside it, then the
                // template element named Thumbnail, whose position and size decide where the
                // thumbnail is drawn.
                var listBoxItem = (ListBoxItem)WindowsList.ItemContainerGenerator.ContainerFromItem(t);
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(listBoxItem);
                Rectangle thumbnailRect = (Rectangle)contentPresenter.ContentTemplate.FindName("Thumbnail", contentPresenter);
                // The offset is relative to this window, as in UpdateThumbnail.
                Point drawOffset = thumbnailRect.TransformToAncestor(this).Transform(new Point(0, 0));
                IntPtr thumb;
                thumb = default(IntPtr);
                var windowHandle = (t as IWindow).WindowHandle;

                // DWM draws the source window into this window. The call returns an HRESULT, and
                // the handle is kept only on 0 (S_OK).
                var result = DWMApi.DwmRegisterThumbnail(new WindowInteropHelper(this).Handle, new IntPtr(windowHandle), out thumb);
                if (result == 0)
                {
                    _intPtrs.Add(thumb);
                    // The rectangle is multiplied by PrimaryScreen.Scale because DWM destination
                    // rectangles are in pixels of the host window, not WPF units.
                    UpdateThumb(thumb, new Rect(drawOffset.X * PrimaryScreen.Scale, drawOffset.Y * PrimaryScreen.Scale, thumbnailRect.Width * PrimaryScreen.Scale, thumbnailRect.Height * PrimaryScreen.Scale));
                }
            }
        }

        void UpdateThumbnail()
        {
            // Old registrations are dropped first, so each rebuild leaves one thumbnail per item
            // at the new positions.
            foreach (IntPtr ptr in _intPtrs) 
            {
                DWMApi.DwmUnregisterThumbnail(ptr);
            }
            _intPtrs.Clear();
            foreach (var t in WindowsList.Items)
            {
                var listBoxItem =
                    (ListBoxItem)WindowsList.ItemContainerGenerator.ContainerFromItem(t);
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(listBoxItem);
                Rectangle thumbnailRect =
                    (Rectangle)contentPresenter.ContentTemplate.FindName("Thumbnail", contentPresenter);
                Point drawOffset = thumbnailRect.TransformToAncestor(this).Transform(new Point(0, 0));
                IntPtr thumb;
                thumb = default(IntPtr);
                var windowHandle = (t as IWindow).WindowHandle;

                var result = DWMApi.DwmRegisterThumbnail(new WindowInteropHelper(this).Handle, new IntPtr(windowHandle),
                    out thumb);
                if (result == 0)
                {
                    _intPtrs.Add(thumb);
                    UpdateThumb(thumb,
                        new Rect(drawOffset.X*PrimaryScreen.Scale, drawOffset.Y*PrimaryScreen.Scale,
                            thumbnailRect.Width*PrimaryScreen.Scale, thumbnailRect.Height*PrimaryScreen.Scale));
                }
            }
        }

        /// <summary>
        /// Depth-first search of the visual tree. It returns the first descendant of type
        /// childItem, checking each child before that child's own children, or null when none
        /// matches.
        /// </summary>
        private childItem FindVisualChild<childItem>(DependencyObject obj)
            where childItem : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is childItem)
                {
                    return (childItem)child;
                }
                else
                {
                    var childOfChild = FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }

            }

            return default(childItem);
        }


        private void UpdateThumb(IntPtr thumb, Rect image)
        {
            if (thumb != IntPtr.Zero)
            {
                DWMApi.PSIZE thumbImage;
                DWMApi.DwmQueryThumbnailSourceSize(thumb, out thumbImage);
                // Height-to-width ratio of the source window, used to fit its thumbnail inside the
                // target rectangle without distortion.
                double ratio = (thumbImage.y + 0.0) / thumbImage.x;
                // dwFlags tells DWM which fields to apply: visibility, destination rectangle and
                // opacity; an opacity of 255 is fully opaque.
                DWMApi.DWM_THUMBNAIL_PROPERTIES properties = new DWMApi.DWM_THUMBNAIL_PROPERTIES()
                {
                    fVisible = true,
                    dwFlags = DWMApi.DWM_TNP_VISIBLE | DWMApi.DWM_TNP_RECTDESTINATION | DWMApi.DWM_TNP_OPACITY,
                    opacity = 255
                };
                double scale;
                // When the target is wider for its height than the source, the height fits and the
                // thumbnail is centered horizontally.
                if (image.Height / image.Width < ratio)
                {
                    scale = image.Height / thumbImage.y;
                    properties.rcDestination = new DWMApi.Rect(image.Left + (image.Width - thumbImage.x * scale) / 2, image.Top, image.Left + (image.Width + thumbImage.x * scale) / 2, image.Bottom);
                }
                else if (image.Height / image.Width > ratio)
                {
                    // Example: a 1600x900 source (ratio 0.5625) in a 200x150 target (ratio 0.75)
                    // gets scale 200/1600 = 0.125 and height 112.5, so it starts 18.75 below the
                    // top and ends 18.75 above the bottom.
                    scale = image.Width / thumbImage.x;
                    properties.rcDestination = new DWMApi.Rect(image.Left, image.Top + (image.Height - thumbImage.y * scale) / 2, image.Right, image.Top + (image.Height + thumbImage.y * scale) / 2);
                }
                else
                    properties.rcDestination = new DWMApi.Rect(image.Left, image.Top, image.Right, image.Bottom);
                DWMApi.DwmUpdateThumbnailProperties(thumb, ref properties);
            }
        }
    }
}
