using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using eBag.BlackBoard.DragHelper;
using eBag.BlackBoard.Toolbox;
using eBag.Extensions;
using eBag.Helper;
using eBag.Sockets;
using eBagShare;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using DrawingAttributes = System.Windows.Ink.DrawingAttributes;
using Graphics = System.Drawing.Graphics;
using SmoothingMode = System.Drawing.Drawing2D.SmoothingMode;
using CompositingQuality = System.Drawing.Drawing2D.CompositingQuality;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using Point = System.Windows.Point;
using RectangleStylusShape = System.Windows.Ink.RectangleStylusShape;
using StrokeCollection = System.Windows.Ink.StrokeCollection;
using StylusShape = System.Windows.Ink.StylusShape;
using StylusTip = System.Windows.Ink.StylusTip;

namespace eBag.BlackBoard
{
    /// <summary>
    /// 黑板窗口
    /// </summary>
    public partial class BlackboardWindow
    {
        public event EventHandler OnSendBalckboard;

        /// <summary>
        /// 每块黑板最多页数
        /// </summary>
        private const int PAGE_LIMIT = 15;

        private readonly bool _isLessonStart;

        #region 定义对象

        /// <summary>
        /// 黑板内部的页
        /// 每页是一个黑板（inkCanvas.Strokes）
        /// </summary>
        private readonly List<StrokeCollection> _myStrokes = new List<StrokeCollection>();

        /// <summary>
        /// 黑板背板画布中的元素对应的页数记录
        /// </summary>
        private readonly Dictionary<UIElement, int> _canvasPage = new Dictionary<UIElement, int>();

        /// <summary>
        /// 临时存储每个页面的背板背景，使切换页面可改变背景
        /// </summary>
        private readonly List<Brush> _canvasBackground = new List<Brush>();

        /// <summary>
        /// 笔颜色 默认红色
        /// </summary>
        private Color _penColor = Colors.Red;

        /// <summary>
        /// 墨迹宽度 默认4像素
        /// </summary>
        private double _penWidth = 4;

        /// <summary>
        /// 橡皮擦宽度 默认48
        /// </summary>
        private double _eraserWidth = 48;

        /// <summary>
        /// 橡皮擦高度 默认32像素
        /// </summary>
        private double _eraserHeight = 32;

        /// <summary>
        /// 黑板页码 默认第1页
        /// <blockquote>页码从1开始</blockquote>
        /// </summary>
        private int _pageNum = 1;

        /// <summary>
        /// 用于确定是否可拖动的相应
        /// 背景色透明示例
        /// </summary>
        private readonly SolidColorBrush _controlableColor = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#01FFFFFF"));

        /// <summary>
        /// 右键菜单状态
        /// </summary>
        private enum PopupMenu
        {
            PenColor,
            PenWidth,
            Eraser,
            Toolbox,
            HideAll
        }

        /// <summary>
        /// 工具类型
        /// </summary>
        private enum ToolType
        {
            TianChineseHome,
            PinyinHome,
            PinyinHomeWithDottedLine,
            None
        }

        /// <summary>
        /// 默认使用笔
        /// </summary>
        private ToolType _toolType = ToolType.None;

        /// <summary>
        /// 合成的工具（注：该项可能在鼠标事件后发生变化，不应该将该变量视为字段获取值）
        /// </summary>
        private Grid _tempGrid;

        /// <summary>
        /// 是否处于工具编辑状态
        /// </summary>
        private bool _isToolEditing;

        #endregion 定义对象

        public BlackboardWindow(bool isLessionStart)
        {
            InitializeComponent();
            _isLessonStart = isLessionStart;
            Loaded += BlackboardWindow_Loaded;
        }

        /// <summary>
        /// 黑板加载
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void BlackboardWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Size and position are adjusted first, before the pen and pages are set up.
            this.AutoResizeAndCenter();
            //默认使用钢笔
            UsePen(true);
            //添加第一页
            _myStrokes.Add(inkCanvas.Strokes);
            // The first entries are added together so that stroke and background lists start
            // index-aligned.
            _canvasBackground.Add(toolsBackground.Background);
            //刷新页码
            RefreshPageNum();
            //初始化画布页数记录字典
            foreach (UIElement child in toolsBackground.Children)
            {
                // Elements already on the canvas at load time are assigned to page 1. _pageNum is
                // still 1 here.
                _canvasPage.Add(child, _pageNum);
            }

            #region 隐藏右键菜单

            SetPopupState(PopupMenu.HideAll);

            #endregion 隐藏右键菜单
            //事件
            RegistEvent();
        }

        #region 事件

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegistEvent()
        {
            btnPrePage.Click += PrePage;
            btnNextPage.Click += NextPage;
            btnNewPage.Click += NewPage;
            btnSelectColor.Click += SelectPenColor;
            btnSelectEraser.Click += SelectEraser;
            btnSendScreen.Click += SendScreen;
            btnClearScreen.Click += ClearScreen;
            btnSelectWidth.Click += SelectPenWidth;
            btnOpenToolbox.Click += OpenToolbox;
            btnClose.Click += CloseBlackboard;
            btnColorRed.Click += PenColorChange_Red;
            btnColorGreen.Click += PenColorChange_Green;
            btnColorBlue.Click += PenColorChange_Blue;
            btnColorOrange.Click += PenColorChange_Orange;
            btnColorBlack.Click += PenColorChange_Black;
            btnEraserBig.Click += EraserWidthChange_48;
            btnEraserSmall.Click += EraserWidthChange_32;
            btnPenWidth12.Click += PenWidthChange_12;
            btnPenWidth8.Click += PenWidthChange_8;
            btnPenWidth4.Click += PenWidthChange_4;
            btnToolbox1.Click += ToolboxItemUse_1;
            btnToolbox2.Click += ToolboxItemUse_2;
            btnToolbox3.Click += ToolboxItemUse_3;
            btnToolbox4.Click += ToolboxItemUse_4;
            toolsBackground.MouseEnter += ToolsBackground_MouseEnter;
            toolsBackground.MouseMove += ToolsBackground_MouseMove;
            toolsBackground.MouseLeave += ToolsBackground_MouseLeave;
            toolsBackground.MouseLeftButtonUp += ToolsBackground_MouseLeftButtonUp;
            toolsBackground.MouseRightButtonUp += ToolsBackground_MouseRightButtonUp;
            inkCanvas.StrokeCollected += InkCanvas_StrokeCollected;
            inkCanvas.StrokeErasing += InkCanvas_StrokeErasing;
            saveAsTemplate.Click += SaveAsTemplate_Click;
        }

        /// <summary>
        /// 当绘图提交后隐藏弹出菜单
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="InkCanvasStrokeCollectedEventArgs"/> instance containing the event data.</param>
        private void InkCanvas_StrokeCollected(object sender, InkCanvasStrokeCollectedEventArgs e)
        {
            SetPopupState(PopupMenu.HideAll);
        }

        /// <summary>
        /// 当绘图擦除时隐藏弹出菜单
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="InkCanvasStrokeErasingEventArgs"/> instance containing the event data.</param>
        private void InkCanvas_StrokeErasing(object sender, InkCanvasStrokeErasingEventArgs e)
        {
            SetPopupState(PopupMenu.HideAll);
        }

        #region 换页

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PrePage(object sender, RoutedEventArgs e)
        {
            if (_myStrokes.Count <= 1)//只有一页时不可翻页
            {
                return;
            }
            //临时保存当前页
            _myStrokes[_pageNum - 1] = inkCanvas.Strokes;
            // 显示上一页时需隐藏相应元素
            if (_pageNum == 1)//当前为第一页时，上一页为最后一页
            {
                // From page 1, going back wraps to the last page. Paging only ever hides elements
                // on one page and shows them on the other.
                _pageNum = _myStrokes.Count;
                // In this branch the old page is 1 and the new page is the last page.
                SetCanvasPagesVisibility(1, _pageNum);
            }
            else
            {
                _pageNum--;
                SetCanvasPagesVisibility(_pageNum + 1, _pageNum);
            }
            //读取上一页
            inkCanvas.Strokes = _myStrokes[_pageNum - 1];
            toolsBackground.Background = _canvasBackground[_pageNum - 1];
            //修改页码
            RefreshPageNum();
            UsePen();
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void NextPage(object sender, RoutedEventArgs e)
        {
            if (_myStrokes.Count <= 1)//只有一页时不可翻页
            {
                return;
            }
            _myStrokes[_pageNum - 1] = inkCanvas.Strokes;
            // 显示下一页时需隐藏相应元素
            if (_pageNum == _myStrokes.Count) //当前为最后一页，点击后应为第一页
            {
                // Visibility is set before _pageNum changes because the old page number is still
                // needed here.
                SetCanvasPagesVisibility(_pageNum, 1);
                _pageNum = 1;
            }
            else
            {
                SetCanvasPagesVisibility(_pageNum, _pageNum + 1);
                _pageNum++;
            }
            inkCanvas.Strokes = _myStrokes[_pageNum - 1];
            toolsBackground.Background = _canvasBackground[_pageNum - 1];
            //修改页码
            RefreshPageNum();
            UsePen();
        }

        /// <summary>
        /// 新建页
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void NewPage(object sender, RoutedEventArgs e)
        {
            // PAGE_LIMIT caps the list at 15 pages. Extra clicks are ignored.
            if (_myStrokes.Count >= PAGE_LIMIT)
            {
                return;
            }
            //临时保存页面
            _myStrokes[_pageNum - 1] = inkCanvas.Strokes;
            // 新增页时需隐藏相应元素
            SetCanvasPagesVisibility(_pageNum);
            //新增一页
            _myStrokes.Add(new StrokeCollection());
            // Each page gets its own background entry. _canvasBackground must stay index-aligned
            // with _myStrokes, since both are indexed by _pageNum - 1.
            _canvasBackground.Add(new SolidColorBrush(Colors.Transparent));
            //自动跳转到新增页
            _pageNum = _myStrokes.Count;
            inkCanvas.Strokes = _myStrokes[_pageNum - 1];
            toolsBackground.Background = _canvasBackground[_pageNum - 1];
            //修改页码
            RefreshPageNum();
            UsePen();
        }

        #endregion 换页

        #region 右侧工具条

        /// <summary>
        /// 选择墨迹颜色
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectPenColor(object sender, RoutedEventArgs e)
        {
            if (penColorGrid.Visibility == Visibility.Visible)
            {
                SetPopupState(PopupMenu.HideAll);
            }
            else
            {
                SetPopupState(PopupMenu.PenColor);
            }
            UsePen(false);
        }

        /// <summary>
        /// 选择橡皮擦宽度
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectEraser(object sender, RoutedEventArgs e)
        {
            if (eraserGrid.Visibility == Visibility.Visible)
            {
                SetPopupState(PopupMenu.HideAll);
            }
            else
            {
                SetPopupState(PopupMenu.Eraser);
            }
            UseEraser(false);
        }

        /// <summary>
        /// 发送黑板截图
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SendScreen(object sender, RoutedEventArgs e)
        {
            //缓存整个黑板的截图到指定位置
            CacheBitmap();
            //发送截图内容
            SendBlacboardPicAndClose();
        }

        /// <summary>
        /// 清空屏幕
        /// <para>设置当前inkCanvas为默认画布，同时移除用户拖入的组件。</para>
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ClearScreen(object sender, RoutedEventArgs e)
        {
            // The collection is cleared in place, so the same object still held in _myStrokes is
            // emptied. The reassignment that follows keeps the two consistent.
            inkCanvas.Strokes.Clear();
            _myStrokes[_pageNum - 1] = inkCanvas.Strokes;
            ClearToolsBackground();
            //设置模板背景为透明色
            SetTemplateBackgroundBrush(new SolidColorBrush(Colors.Transparent));
            UsePen();
        }

        /// <summary>
        /// 选择笔粗细
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectPenWidth(object sender, RoutedEventArgs e)
        {
            if (penWidthGrid.Visibility == Visibility.Visible)
            {
                SetPopupState(PopupMenu.HideAll);
            }
            else
            {
                SetPopupState(PopupMenu.PenWidth);
            }
            UsePen(false);
        }

        /// <summary>
        /// 选择模板、常用工具
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OpenToolbox(object sender, RoutedEventArgs e)
        {
            //使用模板工具
            UseTool();
            //结束模板工具编辑
            ToolsBackground_MouseRightButtonUp(null, null);
            //判断工具是否打开
            if (toolboxGrid.Visibility == Visibility.Visible)
            {
                SetPopupState(PopupMenu.HideAll);
            }
            else
            {
                SetPopupState(PopupMenu.Toolbox);
            }
        }

        /// <summary>
        /// 关闭黑板
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void CloseBlackboard(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        #endregion 右侧工具条

        #region 颜色选择窗体

        /// <summary>
        /// 选择红色
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PenColorChange_Red(object sender, RoutedEventArgs e)
        {
            //切换画笔为红色
            _penColor = Colors.Red;
            UsePen();
        }

        /// <summary>
        /// 选择绿色
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PenColorChange_Green(object sender, RoutedEventArgs e)
        {
            //切换画笔为草绿色
            _penColor = Colors.Lime;
            UsePen();
        }

        /// <summary>
        /// 选择蓝色
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PenColorChange_Blue(object sender, RoutedEventArgs e)
        {
            //切换画笔为蓝色
            _penColor = Color.FromRgb(0, 230, 250);
            UsePen();
        }

        /// <summary>
        /// 选择橙色
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PenColorChange_Orange(object sender, RoutedEventArgs e)
        {
            //切换画笔为橙色
            _penColor = Color.FromRgb(245, 140, 0);
            UsePen();
        }

        /// <summary>
        /// 选择黑色
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PenColorChange_Black(object sender, RoutedEventArgs e)
        {
            //切换画笔为黑色
            _penColor = Colors.Black;
            UsePen();
        }

        #endregion 颜色选择窗体

        #region 笔、橡皮擦宽度窗体

        /// <summary>
        /// 细笔触
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PenWidthChange_4(object sender, RoutedEventArgs e)
        {
            _penWidth = 4;
            UsePen();
        }

        /// <summary>
        /// 中等笔触
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PenWidthChange_8(object sender, RoutedEventArgs e)
        {
            _penWidth = 8;
            UsePen();
        }

        /// <summary>
        /// 粗笔触
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PenWidthChange_12(object sender, RoutedEventArgs e)
        {
            _penWidth = 12;
            UsePen();
        }

        /// <summary>
        /// 切换小号橡皮
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void EraserWidthChange_32(object sender, RoutedEventArgs e)
        {
            _eraserWidth = 32;
            _eraserHeight = 20;
            UseEraser();
        }

        /// <summary>
        /// 切换大号橡皮
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void EraserWidthChange_48(object sender, RoutedEventArgs e)
        {
            _eraserWidth = 48;
            _eraserHeight = 32;
            UseEraser();
        }

        #endregion 笔、橡皮擦宽度窗体

        #region 模板工具条

        /// <summary>
        /// 选择汉字田字格（编辑模板时调用的方法）
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ToolboxItemUse_1(object sender, RoutedEventArgs e)
        {
            _isToolEditing = false;
            SetPopupState(PopupMenu.HideAll);
            _toolType = ToolType.TianChineseHome;
        }

        /// <summary>
        /// 选择拼音田字格（编辑模板时调用的方法）
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ToolboxItemUse_2(object sender, RoutedEventArgs e)
        {
            _isToolEditing = false;
            SetPopupState(PopupMenu.HideAll);
            _toolType = ToolType.PinyinHome;
        }

        /// <summary>
        /// 选择拼音虚线田字格（编辑模板时调用的方法）
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ToolboxItemUse_3(object sender, RoutedEventArgs e)
        {
            _isToolEditing = false;
            SetPopupState(PopupMenu.HideAll);
            _toolType = ToolType.PinyinHomeWithDottedLine;
        }

        /// <summary>
        /// 打开模板窗口
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ToolboxItemUse_4(object sender, RoutedEventArgs e)
        {
            SetPopupState(PopupMenu.HideAll);
            _isToolEditing = true;
            //创建一个模板选择窗体
            TemplatesWindow windows = new TemplatesWindow(this, TemplatesWindow.TemplateWindowState.Open);
            windows.ShowDialog();
        }

        /// <summary>
        /// 保存为模板
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SaveAsTemplate_Click(object sender, RoutedEventArgs e)
        {
            SetPopupState(PopupMenu.HideAll);
            //创建一个模板选择窗体
            if (_canvasPage.ContainsValue(_pageNum))
            {
                TemplatesWindow windows = new TemplatesWindow(this, TemplatesWindow.TemplateWindowState.Save);
                windows.ShowDialog();
                saveAsTemplate.Visibility = Visibility.Collapsed;
            }
        }

        #endregion 模板工具条

        #region 画布 - 鼠标右键菜单

        /// <summary>
        /// 画布-鼠标进入
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void ToolsBackground_MouseEnter(object sender, MouseEventArgs e)
        {
            if (_toolType != ToolType.None)
            {
                if (!_isToolEditing)
                {
                    // This is a non-interactive preview grid that follows the mouse. A real,
                    // clickable grid is created on left button up.
                    _tempGrid = GetNewToolGrid(_toolType, true);
                    toolsBackground.Children.Add(_tempGrid);
                }
            }
        }

        /// <summary>
        /// 画布-鼠标移动
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void ToolsBackground_MouseMove(object sender, MouseEventArgs e)
        {
            if (_tempGrid != null && !_isToolEditing && _toolType != ToolType.None)
            {
                Point postion = e.GetPosition(toolsBackground);
                // The preview is 100 x 100 and is centred on the cursor by subtracting 50, then
                // clamped inside the canvas. For example, on an 1800-wide canvas X=1790 gives
                // Left=1700. A position of exactly 50 falls through to the far-edge branch.
                if (postion.X > 50 && postion.X < toolsBackground.ActualWidth - 50)
                {
                    _tempGrid.SetValue(Canvas.LeftProperty, postion.X - 50);
                }
                else if (postion.X < 50)
                {
                    _tempGrid.SetValue(Canvas.LeftProperty, (double)0);
                }
                else
                {
                    _tempGrid.SetValue(Canvas.LeftProperty, toolsBackground.ActualWidth - 100);
                }
                if (postion.Y > 50 && postion.Y < toolsBackground.ActualHeight - 50)
                {
                    _tempGrid.SetValue(Canvas.TopProperty, postion.Y - 50);
                }
                else if (postion.Y < 50)
                {
                    _tempGrid.SetValue(Canvas.TopProperty, (double)0);
                }
                else
                {
                    _tempGrid.SetValue(Canvas.TopProperty, toolsBackground.ActualHeight - 100);
                }
            }
        }

        /// <summary>
        /// 画布-鼠标离开
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void ToolsBackground_MouseLeave(object sender, MouseEventArgs e)
        {
            //如果不在编辑状态，则移出正在拖动的工具
            if (!_isToolEditing && _tempGrid != null)
            {
                toolsBackground.Children.Remove(_tempGrid);
            }
        }

        /// <summary>
        /// 画布左键松开,在模板上新建一个工具
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ToolsBackground_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SetPopupState(PopupMenu.HideAll);
            //不在编辑状态下松开左键，则创建一个工具，并把该工具加入白板
            if (!_isToolEditing && _tempGrid != null)
            {
                //创建可响应鼠标的工具用于添加到白板
                Grid grid = GetNewToolGrid(_toolType);
                // The placed grid takes its position from the preview, so the drop lands where the
                // preview was drawn.
                grid.SetValue(Canvas.LeftProperty, _tempGrid.GetValue(Canvas.LeftProperty));
                grid.SetValue(Canvas.TopProperty, _tempGrid.GetValue(Canvas.TopProperty));
                toolsBackground.Children.Add(grid);
                //保留每个工具所在的页数，用于隐藏和增删
                _canvasPage.Add(grid, _pageNum);
            }
        }

        /// <summary>
        /// 画布 - 右键点击
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ToolsBackground_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            DoEditing();
        }

        /// <summary>
        /// StackPanel编辑状态
        /// </summary>
        internal void DoEditing()
        {
            // If editing is already on and there is no preview, there is nothing to remove.
            // Otherwise the preview is removed, and Remove(null) is ignored.
            if (_isToolEditing && _tempGrid == null)
            {
                return;
            }
            //移除临时工具
            toolsBackground.Children.Remove(_tempGrid);
            //标记为编辑状态
            _isToolEditing = true;
            // Clearing _tempGrid stops the mouse handlers from moving or placing the old preview.
            _tempGrid = null;
        }

        #endregion 画布 - 鼠标右键菜单

        #endregion 事件

        #region 工具条辅助方法

        /// <summary>
        /// 移除背板上当前页的工具
        /// </summary>
        private void ClearToolsBackground()
        {
            // The grids are collected first and removed afterwards, because removing children
            // while enumerating the collection would throw. Grids of other pages stay.
            List<Grid> grids = new List<Grid>();
            foreach (var child in toolsBackground.Children)
            {
                if (child is Grid control && (!_canvasPage.ContainsKey(control) || _canvasPage[control] == _pageNum))
                {
                    grids.Add(control);
                }
            }
            foreach (Grid grid in grids)
            {
                DeleteGrid(grid);
            }
        }

        /// <summary>
        /// 设置右键菜单的显示状态
        /// </summary>
        /// <param name="menu">The menu.</param>
        private void SetPopupState(PopupMenu menu)
        {
            penColorGrid.Visibility = Visibility.Collapsed;
            eraserGrid.Visibility = Visibility.Collapsed;
            penWidthGrid.Visibility = Visibility.Collapsed;
            toolboxGrid.Visibility = Visibility.Collapsed;
            switch (menu)
            {
                case PopupMenu.PenColor:
                    penColorGrid.Visibility = Visibility.Visible;
                    break;

                case PopupMenu.Eraser:
                    eraserGrid.Visibility = Visibility.Visible;
                    break;

                case PopupMenu.PenWidth:
                    penWidthGrid.Visibility = Visibility.Visible;
                    break;

                case PopupMenu.Toolbox:
                    toolboxGrid.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// 重新加载画笔属性
        /// </summary>
        private void ReloadDrawingAttributes()
        {
            DrawingAttributes drawingAttributes = new DrawingAttributes
            {
                Color = _penColor,
                Width = _penWidth,
                Height = _penWidth,
                FitToCurve = false,
                IgnorePressure = false,
                StylusTip = StylusTip.Ellipse
            };
            inkCanvas.DefaultDrawingAttributes = drawingAttributes;
        }

        /// <summary>
        /// 启用画笔
        /// </summary>
        /// <param name="isHideAll">if set to <c>true</c> [is hide all].</param>
        private void UsePen(bool isHideAll = true)
        {
            saveAsTemplate.Visibility = Visibility.Collapsed;
            inkCanvas.IsHitTestVisible = true;
            ReloadDrawingAttributes();
            inkCanvas.EditingMode = InkCanvasEditingMode.Ink;
            inkCanvas.UseCustomCursor = true;
            inkCanvas.Cursor = Cursors.Pen;
            if (isHideAll)
            {
                SetPopupState(PopupMenu.HideAll);
            }
            _toolType = ToolType.None;
            _isToolEditing = false;
        }

        /// <summary>
        /// 启用橡皮
        /// </summary>
        /// <param name="isHideAll">if set to <c>true</c> [is hide all].</param>
        private void UseEraser(bool isHideAll = true)
        {
            saveAsTemplate.Visibility = Visibility.Collapsed;
            inkCanvas.IsHitTestVisible = true;
            // This sets the window cursor, not the InkCanvas cursor.
            Cursor = Cursors.Arrow;
            inkCanvas.UseCustomCursor = false;
            // EditingMode is set to None before changing EraserShape, then back to EraseByPoint,
            // so the new eraser shape takes effect. Setting only the shape may leave the old
            // cursor.
            inkCanvas.EditingMode = InkCanvasEditingMode.None;
            inkCanvas.EraserShape = new RectangleStylusShape(_eraserWidth, _eraserHeight);
            inkCanvas.EditingMode = InkCanvasEditingMode.EraseByPoint;
            if (isHideAll)
            {
                SetPopupState(PopupMenu.HideAll);
            }
            _toolType = ToolType.None;
            _isToolEditing = false;
        }

        /// <summary>
        /// 启用工具
        /// </summary>
        private void UseTool()
        {
            saveAsTemplate.Visibility = Visibility.Visible;
            // Ink stops taking hit tests so that mouse events reach toolsBackground underneath,
            // which is needed for placing grids.
            inkCanvas.IsHitTestVisible = false;
            Cursor = Cursors.Arrow;
            inkCanvas.UseCustomCursor = true;
            inkCanvas.EditingMode = InkCanvasEditingMode.None;
            //标记为工具编辑状态
            _isToolEditing = true;
        }

        /// <summary>
        /// 更新黑板页码
        /// </summary>
        private void RefreshPageNum()
        {
            pageNum.Text = $@"{_pageNum}/{_myStrokes.Count}";
        }

        /// <summary>
        /// 缓存整个黑板的截图到指定位置
        /// </summary>
        private void CacheBitmap()
        {
            try
            {
                //缓存路径不存在时创建
                if (!Directory.Exists(Configuration.SaveTmpPath))
                {
                    Directory.CreateDirectory(Configuration.SaveTmpPath);
                }
                else if (File.Exists($"{Configuration.SaveTmpPath}\\黑板.png"))//存在则删除
                {
                    File.Delete($"{Configuration.SaveTmpPath}\\黑板.png");
                }
                //截屏
                using (Bitmap map = new Bitmap((int)inkCanvas.ActualWidth, (int)inkCanvas.ActualHeight, PixelFormat.Format24bppRgb))
                {
                    Point pointToScreen = inkCanvas.PointToScreen(new Point(0, 0));
                    System.Drawing.Point windowsPoint = new System.Drawing.Point((int)pointToScreen.X, (int)pointToScreen.Y);

                    Graphics graphics = Graphics.FromImage(map);
                    //消除锯齿
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.CompositingQuality = CompositingQuality.HighQuality;

                    // The capture copies live screen pixels, so the save button is collapsed first
                    // and restored afterwards; otherwise it would appear in the image sent to
                    // students.
                    FileHelper.PointerKill();
                    Visibility temp = saveAsTemplate.Visibility;
                    saveAsTemplate.Visibility = Visibility.Collapsed;
                    //待所有窗体刷新后使用休眠保证截图时窗体刷新完成
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(200);
                    // CopyFromScreen reads whatever is on screen at the canvas position, so a
                    // window covering the board ends up in the picture. The size is the truncated
                    // ActualWidth and ActualHeight, for example 1800.6 x 1080.4 gives 1800 x 1080.
                    graphics.CopyFromScreen(windowsPoint, System.Drawing.Point.Empty, new System.Drawing.Size((int)inkCanvas.ActualWidth, (int)inkCanvas.ActualHeight));
                    map.Save($"{Configuration.SaveTmpPath}\\黑板.png", ImageFormat.Png);
                    saveAsTemplate.Visibility = temp;
                }
            }
            catch (Exception e)
            {
                // Failures are only logged. SendScreen still goes on to send the path, so the
                // receiver may get a missing or outdated image.
                AppEn.Log("Save blackboard pic failed " + e);
            }
        }

        /// <summary>
        /// 发送黑板截图
        /// </summary>
        private void SendBlacboardPicAndClose()
        {
            // Subscribers are notified before the messages are sent. The event is raised with null
            // event args.
            OnSendBalckboard?.Invoke(this, null);
            //发送截图内容
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSendQuestionJson($"{Configuration.SaveTmpPath}\\黑板.png", "", "1", "", 1));
            AppEn.CurrentQuestionType = 1;
            WebSocketInstance.GetInstance().Send(JsonHelper.GetBrowserType());
        }

        #endregion 工具条辅助方法

        #region 画布工具相关

        /// <summary>
        /// 获取新的工具
        /// </summary>
        /// <param name="toolType">Type of the tool.</param>
        /// <param name="istempGrid">if set to <c>true</c> [istemp grid].</param>
        /// <returns>Grid.</returns>
        private Grid GetNewToolGrid(ToolType toolType, bool istempGrid = false)
        {
            Grid grid = new Grid();
            grid.SetValue(WidthProperty, 100D);
            grid.SetValue(HeightProperty, 100D);
            grid.SetValue(Canvas.LeftProperty, (double)0);
            grid.SetValue(Canvas.TopProperty, (double)0);
            if (istempGrid)
            {
                // The preview must not take hit tests. Otherwise it would sit under the cursor and
                // swallow the mouse events that toolsBackground relies on.
                grid.SetValue(IsHitTestVisibleProperty, false);
            }
            // A nearly transparent brush (alpha 1) is used instead of Transparent so that the
            // empty areas of the grid still receive mouse input for dragging.
            grid.SetValue(BackgroundProperty, _controlableColor);
            grid.SetValue(DragControlHelper.IsEditableProperty, true);
            grid.SetValue(DragControlHelper.IsSelectableProperty, true);
            switch (toolType)
            {
                case ToolType.TianChineseHome:
                    // Only the Tian grid is marked for equal scaling, so it keeps its square
                    // shape.
                    grid.SetValue(DragHelperBase.IsEqualScalingProperty, true);
                    grid.Children.Add(new TIANChineseHome());
                    break;

                case ToolType.PinyinHome:
                    grid.Children.Add(new PinyinHome());
                    break;

                case ToolType.PinyinHomeWithDottedLine:
                    grid.Children.Add(new PinyinHomeWithDottedLine());
                    break;
            }
            return grid;
        }

        /// <summary>
        /// 设置画布工具页码
        /// </summary>
        /// <param name="oldPage">The old page.</param>
        /// <param name="newPage">The new page.</param>
        private void SetCanvasPagesVisibility(int oldPage, int newPage = 0)
        {
            // Elements are hidden by looking up their page number in _canvasPage. Any element on
            // toolsBackground that is not in the dictionary is never hidden when the page changes.
            var elesOld = from g in _canvasPage
                          where g.Value == oldPage
                          select g.Key;
            foreach (UIElement g in elesOld)
            {
                g.Visibility = Visibility.Collapsed;
            }

            // newPage 0 means only hide the old page. NewPage uses this because the new page has
            // no elements yet. Page numbers start at 1, so 0 never matches a real page.
            if (newPage != 0)
            {
                var elesNew = from g in _canvasPage
                              where g.Value == newPage
                              select g.Key;
                foreach (UIElement g in elesNew)
                {
                    // Only Grid elements are made visible again, while the hide pass above
                    // collapses every UIElement on the old page.
                    if (g is Grid grid) grid.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 获取模板的截图位图
        /// </summary>
        /// <returns>System.Nullable&lt;Bitmap&gt;.</returns>
        internal Bitmap GetTemplateBitmap()
        {
            Visibility temp = saveAsTemplate.Visibility;
            saveAsTemplate.Visibility = Visibility.Hidden;
            try
            {
                // The ink layer is collapsed so that only the background and the grids are
                // captured for the template, not the handwriting.
                inkCanvas.Visibility = Visibility.Collapsed;
                //截屏
                using (Bitmap map = new Bitmap((int) toolsBackground.Width, (int) toolsBackground.Height, PixelFormat.Format24bppRgb))
                {
                    Point pointToScreen = toolsBackground.PointToScreen(new Point(0, 0));
                    System.Drawing.Point windowsPoint = new System.Drawing.Point((int) pointToScreen.X, (int) pointToScreen.Y);

                    Graphics graphics = Graphics.FromImage(map);
                    //消除锯齿
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    FileHelper.PointerKill();
                    //待所有窗体刷新后使用休眠保证截图时窗体刷新完成
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(200);
                    graphics.CopyFromScreen(windowsPoint, System.Drawing.Point.Empty,
                        new System.Drawing.Size((int) toolsBackground.Width, (int) toolsBackground.Height));
                    // The returned bitmap is a clone because map is disposed when the using block
                    // ends. The caller owns the clone and is responsible for disposing it.
                    return (Bitmap) map.Clone();
                }
            }
            catch (Exception e)
            {
                AppEn.Log("Save wpf blackboard template failed " + e);
                return null;
            }
            finally
            {
                // The finally block restores ink and button visibility on every path, including
                // the failure path that returns null.
                inkCanvas.Visibility = Visibility.Visible;
                saveAsTemplate.Visibility = temp;
            }
        }

        /// <summary>
        /// 获取模板的数据对象
        /// </summary>
        /// <returns>System.Nullable&lt;UIElementCollection&gt;.</returns>
        internal UIElementCollection GetTemplateData() => toolsBackground.Children;

        #region 画布背板操作

        /// <summary>
        /// 设置当前页模板的显示背景
        /// </summary>
        /// <param name="brush">画布背板画刷</param>
        internal void SetTemplateBackgroundBrush(Brush brush)
        {
            // BeginInit and EndInit group the background change. The brush is stored per page so
            // that paging restores it.
            toolsBackground.BeginInit();
            //在指定画布中保存刷子 - 使用当前页
            _canvasBackground[_pageNum - 1] = brush;
            toolsBackground.Background = _canvasBackground[_pageNum - 1];
            toolsBackground.EndInit();
        }

        /// <summary>
        /// 将保存在数据库中的模板数据显示到背板中
        /// </summary>
        /// <param name="grids">need show grids</param>
        internal void SetTemplateData(List<Grid> grids)
        {
            //1.清空当前的模板背板
            ClearScreen(null, null);
            //添加模板中的工具
            foreach (Grid item in grids)
            {
                toolsBackground.Children.Add(item);
                // Template grids are tied to the current page. A grid that is already in
                // _canvasPage or already parented would throw.
                _canvasPage.Add(item, _pageNum);
            }
        }

        /// <summary>
        /// 当删除模板时，清空背板中模板画刷
        /// </summary>
        /// <param name="imgbrush">the deleted image brush</param>
        internal void CleanTemplateWhileDeleting(ImageBrush imgbrush)
        {
            //如果当前背板模板背景为此模板背景时通过修改背景清空
            // The tile's picture is decoded anew in each templates window, so the pictures are
            // compared by their pixels.
            if (toolsBackground.Background is ImageBrush current && current.ImageSource is BitmapSource shown
                && imgbrush.ImageSource is BitmapSource deleted && GetPixels(shown).SequenceEqual(GetPixels(deleted)))
            {
                toolsBackground.BeginInit();
                toolsBackground.Background = new SolidColorBrush(Colors.Transparent);
                toolsBackground.EndInit();
            }
        }

        private static byte[] GetPixels(BitmapSource bitmap)
        {
            var converted = new FormatConvertedBitmap(bitmap, PixelFormats.Bgra32, null, 0);
            int stride = converted.PixelWidth * 4;
            var pixels = new byte[stride * converted.PixelHeight];
            converted.CopyPixels(pixels, stride, 0);
            return pixels;
        }

        #endregion 画布背板操作

        /// <summary>
        /// 清空当前黑板
        /// </summary>
        internal void CleanBlackboard()
        {
            ClearToolsBackground();
            inkCanvas.Strokes.Clear();
        }

        /// <summary>
        /// 删除工具
        /// </summary>
        internal void DeleteGrid(Grid grid)
        {
            if (grid != null)
            {
                toolsBackground.Children.Remove(grid);
                // The page entry is removed too, so paging no longer touches the deleted grid.
                _canvasPage.Remove(grid);
            }
        }

        #endregion 画布工具相关
    }
}
