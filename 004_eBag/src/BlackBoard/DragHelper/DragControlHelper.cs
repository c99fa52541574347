using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace eBag.BlackBoard.DragHelper
{
    /// <summary>
    /// 放在画布中的拖拽助手：点击可选中的元素时显示拖拽框，点击别处或鼠标离开画布时隐藏；
    /// 选中后按 Delete 键从黑板删除该元素
    /// </summary>
    public class DragControlHelper : DragHelperBase
    {
        /// <summary>
        /// 可编辑：为 true 的元素选中后可移动和改变大小
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty = DependencyProperty.RegisterAttached(
            "IsEditable", typeof(bool), typeof(DragControlHelper), new PropertyMetadata(false));

        /// <summary>
        /// 可选中：为 true 的元素点击后显示拖拽框
        /// </summary>
        public static readonly DependencyProperty IsSelectableProperty = DependencyProperty.RegisterAttached(
            "IsSelectable", typeof(bool), typeof(DragControlHelper), new PropertyMetadata(false));

        public static bool GetIsEditable(DependencyObject element)
        {
            return (bool)element.GetValue(IsEditableProperty);
        }

        public static void SetIsEditable(DependencyObject element, bool value)
        {
            element.SetValue(IsEditableProperty, value);
        }

        public static bool GetIsSelectable(DependencyObject element)
        {
            return (bool)element.GetValue(IsSelectableProperty);
        }

        public static void SetIsSelectable(DependencyObject element, bool value)
        {
            element.SetValue(IsSelectableProperty, value);
        }

        private Panel _canvas;

        public DragControlHelper()
        {
            // Needs focus so Delete reaches OnKeyDown.
            Focusable = true;
            Loaded += DragControlHelper_Loaded;
        }

        private void DragControlHelper_Loaded(object sender, RoutedEventArgs e)
        {
            // Hooks the canvas once, though Loaded fires on every re-entry into the tree. A parent
            // that is not a Panel leaves the helper inert.
            if (_canvas != null || !(Parent is Panel panel))
            {
                return;
            }
            _canvas = panel;
            // Preview sees the click before child elements can handle it.
            _canvas.PreviewMouseLeftButtonDown += Canvas_PreviewMouseLeftButtonDown;
            // Leaving the canvas drops the selection.
            _canvas.MouseLeave += (o, args) => Unselect();
        }

        /// <summary>
        /// 找到被点击的画布子元素，可选中则选中，否则取消选中
        /// </summary>
        private void Canvas_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject element = e.OriginalSource as DependencyObject;
            // Climbs from the clicked visual to the canvas's direct child. A click on the canvas
            // itself climbs to null and unselects.
            while (element != null && VisualTreeHelper.GetParent(element) != _canvas)
            {
                element = VisualTreeHelper.GetParent(element);
            }
            // A click on the drag frame keeps the current selection.
            if (element == this)
            {
                return;
            }
            if (element is FrameworkElement target && GetIsSelectable(target))
            {
                // Releases the previous target first, so only one element carries the Unloaded
                // handler.
                Unselect();
                Attach(target);
                // A selectable but not editable element shows the frame with the helper disabled.
                IsEnabled = GetIsEditable(target);
                target.Unloaded += Target_Unloaded;
                // Focus lets the Delete key reach this helper.
                Focus();
            }
            else
            {
                Unselect();
            }
        }

        private void Unselect()
        {
            if (Target != null)
            {
                // Unhooked before Detach, so this element's later unload cannot clear a newer
                // selection.
                Target.Unloaded -= Target_Unloaded;
                Detach();
            }
        }

        /// <summary>
        /// 元素被移出画布（清屏、删除）时隐藏拖拽框
        /// </summary>
        private void Target_Unloaded(object sender, RoutedEventArgs e)
        {
            Unselect();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Delete removes only Grid targets, through BlackboardWindow; other selections ignore
            // it.
            if (e.Key == Key.Delete && Target is Grid grid)
            {
                (Window.GetWindow(this) as BlackboardWindow)?.DeleteGrid(grid);
                // Marked handled so Delete goes no further.
                e.Handled = true;
            }
        }
    }
}
