using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using eBag.BlackBoard.ViewModel;

namespace eBag.BlackBoard.DragHelper
{
    /// <summary>
    /// 拖拽助手：在画布元素上显示一个带 CustomThumb 的框，拖动中间移动元素，拖动角或边改变大小
    /// </summary>
    public class DragHelperBase : FrameworkElement
    {
        /// <summary>
        /// 等比缩放：为 true 的元素改变大小时保持宽高比
        /// </summary>
        public static readonly DependencyProperty IsEqualScalingProperty = DependencyProperty.RegisterAttached(
            "IsEqualScaling", typeof(bool), typeof(DragHelperBase), new PropertyMetadata(false));

        public static bool GetIsEqualScaling(DependencyObject element)
        {
            return (bool)element.GetValue(IsEqualScalingProperty);
        }

        public static void SetIsEqualScaling(DependencyObject element, bool value)
        {
            element.SetValue(IsEqualScalingProperty, value);
        }

        /// <summary>
        /// 每次拖动后引发，带元素的新位置和大小
        /// </summary>
        public static readonly RoutedEvent DragChangedEvent = EventManager.RegisterRoutedEvent(
            "DragChanged", RoutingStrategy.Bubble, typeof(DragChangedEventHandler), typeof(DragHelperBase));

        public event DragChangedEventHandler DragChanged
        {
            add { AddHandler(DragChangedEvent, value); }
            remove { RemoveHandler(DragChangedEvent, value); }
        }

        /// <summary>
        /// 元素的最小宽高
        /// </summary>
        private const double MinSize = 20;

        private const double ThumbSize = 12;

        private readonly Grid _root = new Grid();

        /// <summary>
        /// 当前拖拽的元素
        /// </summary>
        protected FrameworkElement Target { get; private set; }

        public DragHelperBase()
        {
            Visibility = Visibility.Collapsed;
            Panel.SetZIndex(this, int.MaxValue);
            var frameBrush = new SolidColorBrush(Color.FromRgb(65, 173, 236));
            _root.Children.Add(new Border { BorderBrush = frameBrush, BorderThickness = new Thickness(1) });
            foreach (DragDirection direction in Enum.GetValues(typeof(DragDirection)))
            {
                var thumb = new CustomThumb { DragDirection = direction };
                var rectangle = new FrameworkElementFactory(typeof(Rectangle));
                if (direction == DragDirection.MiddleCenter)
                {
                    // 几乎透明的填充使整个框都能拖动
                    rectangle.SetValue(Shape.FillProperty, new SolidColorBrush(Color.FromArgb(1, 255, 255, 255)));
                    thumb.Cursor = Cursors.SizeAll;
                }
                else
                {
                    rectangle.SetValue(Shape.FillProperty, Brushes.White);
                    rectangle.SetValue(Shape.StrokeProperty, frameBrush);
                    thumb.Width = ThumbSize;
                    thumb.Height = ThumbSize;
                    thumb.HorizontalAlignment = (HorizontalAlignment)((int)direction % 3);
                    thumb.VerticalAlignment = (VerticalAlignment)((int)direction / 3);
                    thumb.Cursor = GetCursor(direction);
                }
                thumb.Template = new ControlTemplate(typeof(Thumb)) { VisualTree = rectangle };
                thumb.DragDelta += Thumb_DragDelta;
                _root.Children.Add(thumb);
            }
            AddVisualChild(_root);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => _root;

        protected override Size MeasureOverride(Size availableSize)
        {
            _root.Measure(availableSize);
            return _root.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _root.Arrange(new Rect(finalSize));
            return finalSize;
        }

        /// <summary>
        /// 将框放到元素上并显示
        /// </summary>
        protected void Attach(FrameworkElement target)
        {
            Target = target;
            PlaceOver(GetBound(target));
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 隐藏框，不再拖拽元素
        /// </summary>
        protected void Detach()
        {
            Target = null;
            Visibility = Visibility.Collapsed;
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Target == null)
            {
                return;
            }
            var direction = ((CustomThumb)sender).DragDirection;
            Rect bound = GetNewBound(GetBound(Target), direction, e.HorizontalChange, e.VerticalChange,
                GetIsEqualScaling(Target));
            Canvas.SetLeft(Target, bound.Left);
            Canvas.SetTop(Target, bound.Top);
            Target.Width = bound.Width;
            Target.Height = bound.Height;
            PlaceOver(bound);
            RaiseEvent(new DragChangedEventArgs(DragChangedEvent, bound, Target));
        }

        /// <summary>
        /// 拖动后的位置和大小：中间移动；角和边移动所在的边，宽高不小于 MinSize；
        /// 等比缩放时，角和左右边以宽为准，上下边以高为准，对边不动
        /// </summary>
        private static Rect GetNewBound(Rect bound, DragDirection direction, double dx, double dy, bool isEqualScaling)
        {
            if (direction == DragDirection.MiddleCenter)
            {
                bound.Offset(dx, dy);
                return bound;
            }
            int column = (int)direction % 3;
            int row = (int)direction / 3;
            double left = bound.Left, top = bound.Top, right = bound.Right, bottom = bound.Bottom;
            if (column == 0) left = Math.Min(left + dx, right - MinSize);
            if (column == 2) right = Math.Max(right + dx, left + MinSize);
            if (row == 0) top = Math.Min(top + dy, bottom - MinSize);
            if (row == 2) bottom = Math.Max(bottom + dy, top + MinSize);
            if (isEqualScaling && bound.Width > 0 && bound.Height > 0)
            {
                double ratio = bound.Width / bound.Height;
                if (column == 1)
                {
                    right = left + (bottom - top) * ratio;
                }
                else
                {
                    double height = (right - left) / ratio;
                    if (row == 0) top = bottom - height;
                    else bottom = top + height;
                }
            }
            return new Rect(left, top, right - left, bottom - top);
        }

        private static Rect GetBound(FrameworkElement element)
        {
            double left = Canvas.GetLeft(element);
            double top = Canvas.GetTop(element);
            return new Rect(double.IsNaN(left) ? 0 : left, double.IsNaN(top) ? 0 : top,
                element.ActualWidth, element.ActualHeight);
        }

        private void PlaceOver(Rect bound)
        {
            Canvas.SetLeft(this, bound.Left);
            Canvas.SetTop(this, bound.Top);
            Width = bound.Width;
            Height = bound.Height;
        }

        private static Cursor GetCursor(DragDirection direction)
        {
            switch (direction)
            {
                case DragDirection.TopLeft:
                case DragDirection.BottomRight:
                    return Cursors.SizeNWSE;
                case DragDirection.TopRight:
                case DragDirection.BottomLeft:
                    return Cursors.SizeNESW;
                case DragDirection.TopCenter:
                case DragDirection.BottomCenter:
                    return Cursors.SizeNS;
                default:
                    return Cursors.SizeWE;
            }
        }
    }
}
