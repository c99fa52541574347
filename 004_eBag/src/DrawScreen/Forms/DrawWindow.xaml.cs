/*
 * Runs a drawing overlay window with a draggable toolbar, freehand ink, a point eraser, a "mouse"
 * mode and a set of shape tools. The pen color, pen width, eraser radius and the current
 * InputState are held in fields. Changing one rebuilds the InkCanvas's DefaultDrawingAttributes or
 * its EditingMode, and updates which toolbar buttons look pressed. Freehand ink and erasing are
 * left to the InkCanvas itself. Shapes are built as point lists in InkCanvas_MouseMove, and during
 * a drag the last stroke is rewritten so the shape follows the pointer. Saving captures the
 * desktop to a JPEG and sends its path over the shared websocket.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Shapes;
using eBag.Dialog;
using eBag.Forms;
using eBag.Helper;
using eBag.Sockets;
using eBag.SyncScreen;
using eBag.LineStreaming.ViewModel;
using eBagShare;
using Point = System.Windows.Point;

namespace eBag.DrawScreen.Forms
{
    public partial class DrawWindow : Window
    {
        /// <summary>
        /// Last pointer position, in window coordinates, seen while the toolbar is dragged. Each
        /// MouseMove measures its offset from this value and then overwrites it, so every step
        /// moves the panel by an increment and not by the total drag distance.
        /// </summary>
        private Point pos { get; set; }

        /// <summary>
        /// Stroke width and height in device-independent units, copied into
        /// DefaultDrawingAttributes by ReloadDrawingAttributes. DrawWindow_Loaded sets it to 2 or 4
        /// before the first ReloadDrawingAttributes call. The width buttons set it to 2, 4, 7 or
        /// 10.
        /// </summary>
        private double _penWidth;

        /// <summary>
        /// True only between a left-button press on a toolbar image and its release.
        /// Element_MouseMove ignores movement while it is false.
        /// </summary>
        private bool _isDragDropInEffect;
        /// <summary>
        /// False at the start of each shape drag. The first MouseMove of a drag adds a new stroke
        /// and sets it to true. Later moves then rewrite that stroke instead of adding more, and
        /// InkCanvas_MouseUp clears it for the next drag.
        /// </summary>
        private bool _isDrawingLine;
        private Color _penColor = Colors.Red;
        private double _eraserRadius = 45;
        /// <summary>
        /// ARGB brush with an alpha of 1, nearly invisible. It serves as the window background in
        /// pen, eraser and shape modes, and as the "not pressed" background for toolbar buttons.
        /// UseMouse switches the window to Brushes.Transparent instead.
        /// </summary>
        private readonly SolidColorBrush _controlableColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#01FFFFFF"));
        /// <summary>
        /// Background that SetPress gives to the one button it marks as pressed.
        /// </summary>
        private readonly SolidColorBrush _buttonPressedColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFBEC3C7"));
        private InputState _inputState = InputState.Pen;

        /// <summary>
        /// Every assignment also swaps the line-tool button icon through SetLineToolStat. Pen and
        /// Eraser fall to that method's default case, which shows the straight-line icon.
        /// </summary>
        private InputState InputingState
        {
            get { return _inputState; }
            set
            {
                _inputState = value;
                SetLineToolStat(value);
            }
        }
        /// <summary>
        /// Canvas-relative points of the current shape drag. startPoint is captured on left-button
        /// down and endPoint on each move; the shape generators build their geometry from the two.
        /// </summary>
        private Point startPoint { get; set; }
        private Point endPoint { get; set; }

        public DrawWindow()
        {
            InitializeComponent();
            DataContext = this;
            Loaded += DrawWindow_Loaded;
        }

        /// <summary>
        /// Lays out the toolbar, preselects the pen, a width and the middle eraser size, and
        /// applies the attributes. It then hooks up every button, so none of the click handlers are
        /// attached before the window has loaded.
        /// </summary>
        private void DrawWindow_Loaded(object sender, RoutedEventArgs e)
        {

            // The height of the primary screen that lies outside the work area. For a 1080-high
            // screen with a 1040-high work area this is 40, so the toolbar starts 30 from the
            // right edge and 70 from the bottom.
            var subWindowStartingPointHeight = SystemParameters.PrimaryScreenHeight - SystemParameters.WorkArea.Height;
            var thinknessValue = new Thickness(0d, 0d, 30d, subWindowStartingPointHeight + 30d);
            panelControl.Margin = thinknessValue;

            //默认设置（画笔，红色）
            SetPress(btnPen, btnErase, btnMouse, btnLineTool);

            // When StreamingState is Unlink, width 4 (btnPenWidth1) is preselected; in any other
            // state width 2 (btnPenWidth0). This keeps _penWidth and the pressed button in step
            // before ReloadDrawingAttributes reads the width.
            if (StudentDataViewModel.StreamingState == StramingState.Unlink)
            {
                SetPress(btnPenWidth1, btnPenWidth2, btnPenWidth3, btnPenWidth0);
                _penWidth = 4;
            }
            else
            {
                SetPress(btnPenWidth0, btnPenWidth1, btnPenWidth2, btnPenWidth3);
                _penWidth = 2;
            }

            // The middle size matches the initial _eraserRadius of 45.
            SetPress(btnEraserMiddle, btnEraserSmall, btnEraserBig);
            // Must run after panelControl.Margin is set, because every popup margin is computed
            // from the panel's margin.
            ResetPopupPos();

            //其他初始化
            DoPanelRemovablePrepare();
            inkCanvas.UseCustomCursor = true;
            inkCanvas.Cursor = Cursors.Pen;
            // Creates the first DefaultDrawingAttributes from the red color and the width chosen
            // above. ReflashBtnColor then paints the color previews to match.
            ReloadDrawingAttributes();
            ReflashBtnColor();

            //注册事件
            RegistEvent();
        }

        /// <summary>
        /// Makes the toolbar movable. Only Image children of panelBtnList get the
        /// press/move/release handlers, so dragging starts from the images and not from the
        /// buttons.
        /// </summary>
        private void DoPanelRemovablePrepare()
        {
            foreach (UIElement element in panelBtnList.Children)
            {
                if (element is Image)
                {
                    element.MouseLeftButtonDown += Element_MouseLeftButtonDown;
                    element.MouseMove += Element_MouseMove;
                    element.MouseLeftButtonUp += Element_MouseLeftButtonUp;
                }
            }
        }

        /// <summary>
        /// Every button handler is attached here, once, from DrawWindow_Loaded.
        /// </summary>
        private void RegistEvent()
        {
            //用笔画画
            inkCanvas.StrokeCollected += InkCanvas_StrokeCollected;
            inkCanvas.StrokeErasing += InkCanvas_StrokeErasing;
            btnMouse.Click += BtnMouse_Click;

            btnPenSetting.Click += BtnPenSetting_Click;
            btnPen.Click += BtnPen_Click;
            btnPenColorPurple.Click += BtnPenColorPurple_Click;
            btnPenColorBlue.Click += BtnPenColorBlue_Click;
            btnPenColorGreen.Click += BtnPenColorGreen_Click;
            btnPenColorOrange.Click += BtnPenColorYellow_Click;
            btnPenColorRed.Click += BtnPenColorRed_Click;
            btnPenWidth0.Click += BtnPenWidth0_Click;
            btnPenWidth1.Click += BtnPenWidth1_Click;
            btnPenWidth2.Click += BtnPenWidth2_Click;
            btnPenWidth3.Click += BtnPenWidth3_Click;
            btnErase.Click += BtnEraser_Click;
            btnEraserSmall.Click += BtnEraser_small_Click;
            btnEraserMiddle.Click += BtnEraserMiddle_Click;
            btnEraserBig.Click += BtnEraser_big_Click;
            btnClear.Click += BtnClear_Click;
            btnSave.Click += BtnSave_Click;
            btnClose.Click += BtnExit_Click;

            btnLineTool.Click += BtnLineTool_Click;
            btnLineSharp.Click += BtnLineSharp_Click;
            btnArrowLine.Click += BtnArrowLine_Click;
            btnRoundRectangle.Click += BtnRoundRectangle_Click;
            btnRectangleSharp.Click += BtnRectangleSharp_Click;
            btnSquareSharp.Click += BtnSquareSharp_Click;
            btnCircleSharp.Click += BtnCircleSharp_Click;
            btnEllipseSharp.Click += BtnEllipseSharp_Click;
        }


        #region 拖拽panel相关事件
        /// <summary>
        /// Starts a toolbar drag. Open popups are hidden first because their margins go stale while
        /// the panel moves.
        /// </summary>
        private void Element_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            FrameworkElement element = sender as FrameworkElement;
            _isDragDropInEffect = true;
            pos = e.GetPosition(null);
            // Capturing the mouse keeps MouseMove and MouseLeftButtonUp arriving at this image
            // even when the pointer leaves it during a fast drag.
            element.CaptureMouse();
            element.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The panel is anchored by its Right and Bottom margins, so pointer movement is applied to
        /// those two margins with the sign flipped.
        /// </summary>
        private void Element_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragDropInEffect)
            {
                // Example: the pointer moves from X 500 to X 510, so deltaX is -10 and a Right
                // margin of 30 becomes 20, shifting the panel 10 units right.
                double deltaX = -(e.GetPosition(null).X - pos.X);
                double deltaY = -(e.GetPosition(null).Y - pos.Y);
                double deltaXR = panelControl.Margin.Right + deltaX;
                double deltaXB = panelControl.Margin.Bottom + deltaY;
                panelControl.Margin = new Thickness(0d, 0d, deltaXR, deltaXB);
                // Resets the reference point so the next move applies only its own increment.
                pos = e.GetPosition(null);
            }
        }

        /// <summary>
        /// Ends the drag, releases the capture, and recomputes popup positions relative to where
        /// the panel now sits.
        /// </summary>
        private void Element_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_isDragDropInEffect)
            {
                FrameworkElement element = sender as FrameworkElement;
                _isDragDropInEffect = false;
                element.ReleaseMouseCapture();
                ResetPopupPos();
            }
        }

        #endregion


        /// <summary>
        /// Any new ink stroke or erase action closes whatever popup is open.
        /// </summary>
        private void InkCanvas_StrokeCollected(object sender, InkCanvasStrokeCollectedEventArgs e)
        {
            SetPopupState(PopupState.HideAll);
        }

        private void InkCanvas_StrokeErasing(object sender, InkCanvasStrokeErasingEventArgs e)
        {
            SetPopupState(PopupState.HideAll);
        }

        private void BtnMouse_Click(object sender, RoutedEventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            UseMouse();
            SetPress(btnMouse, btnPen, btnErase, btnLineTool);
        }

        /// <summary>
        /// Acts as a toggle: a click while the pen settings panel is visible hides every popup;
        /// otherwise it shows this panel alone.
        /// </summary>
        private void BtnPenSetting_Click(object sender, EventArgs e)
        {
            if (pnlPenSetting.IsVisible)
            {
                SetPopupState(PopupState.HideAll);
            }
            else
            {
                SetPopupState(PopupState.ShowPenSetting);
            }
        }

        /// <summary>
        /// Toggles the shape list in the same way as the pen settings button. The tool in use
        /// changes only when a shape is picked.
        /// </summary>
        private void BtnLineTool_Click(object sender, RoutedEventArgs e)
        {
            if (pnlLineTool.IsVisible)
            {
                SetPopupState(PopupState.HideAll);
            }
            else
            {
                SetPopupState(PopupState.ShowLineTool);
            }
        }

        /// <summary>
        /// Switches to freehand ink and marks the pen as the pressed mode button.
        /// </summary>
        private void BtnPen_Click(object sender, RoutedEventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            Background = _controlableColor;
            UsePen();
            SetPress(btnPen, btnErase, btnMouse, btnLineTool);
        }

        /// <summary>
        /// Each color button follows the same order: store the color, rebuild the default
        /// attributes so the next stroke uses it, then repaint the preview ellipses. Strokes
        /// already drawn keep their color.
        /// </summary>
        private void BtnPenColorPurple_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penColor = Color.FromRgb((byte)240, (byte)0, (byte)245);
            ReloadDrawingAttributes();
            ReflashBtnColor();
        }

        private void BtnPenColorBlue_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penColor = Color.FromRgb((byte)0, (byte)230, (byte)250);
            ReloadDrawingAttributes();
            ReflashBtnColor();
        }

        private void BtnPenColorGreen_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penColor = Colors.Lime;
            ReloadDrawingAttributes();
            ReflashBtnColor();
        }

        private void BtnPenColorYellow_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penColor = Color.FromRgb((byte)245, (byte)140, (byte)0);
            ReloadDrawingAttributes();
            ReflashBtnColor();
        }

        private void BtnPenColorRed_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penColor = Colors.Red;
            ReloadDrawingAttributes();
            ReflashBtnColor();
        }

        /// <summary>
        /// Each width button pairs a stroke width with a preview dot size: 2/7, 4/10, 7/14 and
        /// 10/20. It presses its own button and releases the other three.
        /// </summary>
        private void BtnPenWidth0_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penWidth = 2;
            ReloadDrawingAttributes();
            EllipseColor4.Width = 7;
            EllipseColor4.Height = 7;
            SetPress(btnPenWidth0, btnPenWidth1, btnPenWidth2, btnPenWidth3);
        }

        private void BtnPenWidth1_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penWidth = 4;
            ReloadDrawingAttributes();
            EllipseColor4.Width = 10;
            EllipseColor4.Height = 10;
            SetPress(btnPenWidth1, btnPenWidth2, btnPenWidth0, btnPenWidth3);
        }

        private void BtnPenWidth2_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penWidth = 7;
            ReloadDrawingAttributes();
            EllipseColor4.Width = 14;
            EllipseColor4.Height = 14;
            SetPress(btnPenWidth2, btnPenWidth1, btnPenWidth0, btnPenWidth3);
        }

        private void BtnPenWidth3_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _penWidth = 10;
            ReloadDrawingAttributes();
            EllipseColor4.Width = 20;
            EllipseColor4.Height = 20;
            SetPress(btnPenWidth3, btnPenWidth2, btnPenWidth0, btnPenWidth1);
        }

        /// <summary>
        /// The first click opens the size popup and switches to the eraser at the middle radius of
        /// 45; a second click only closes the popup. In both cases the eraser is shown as the
        /// pressed mode button.
        /// </summary>
        private void BtnEraser_Click(object sender, RoutedEventArgs e)
        {
            if (pnlEraser.IsVisible)
            {
                SetPopupState(PopupState.HideAll);
            }
            else
            {
                SetPopupState(PopupState.ShowEraserWidth);
                _eraserRadius = 45;
                UseEraser();
            }
            SetPress(btnErase, btnPen, btnMouse, btnLineTool);
        }

        /// <summary>
        /// The size buttons choose radii of 30, 45 or 60. UseEraser turns each into an ellipse of
        /// twice that size, 60, 90 or 120 units across.
        /// </summary>
        private void BtnEraser_small_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _eraserRadius = 30;
            UseEraser();
            SetPress(btnEraserSmall, btnEraserMiddle, btnEraserBig);
        }

        private void BtnEraserMiddle_Click(object sender, RoutedEventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _eraserRadius = 45;
            UseEraser();
            SetPress(btnEraserMiddle, btnEraserSmall, btnEraserBig);
        }

        private void BtnEraser_big_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            _eraserRadius = 60;
            UseEraser();
            SetPress(btnEraserBig, btnEraserMiddle, btnEraserSmall);
        }

        /// <summary>
        /// Removes every stroke on the canvas, both freehand ink and shapes.
        /// </summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            inkCanvas.Strokes.Clear();
        }

        /// <summary>
        /// Saving is allowed only while MainWindow._isLessonStart is true; otherwise a message is
        /// shown and nothing is captured.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            SetPopupState(PopupState.HideAll);
            if (!MainWindow._isLessonStart)
            {
                DialogHelper.Show("当前未上课");
                return;
            }
            // SavePrintScreen catches and logs its own errors, so the saving dialog below is shown
            // whether or not the capture succeeded.
            SavePrintScreen();
            DoShowDialog("正在保存到课堂记录...");
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each shape button clears ink editing, selects its InputState, which also swaps the tool
        /// icon, and marks the line-tool button as pressed. The drawing itself happens in the
        /// canvas mouse handlers.
        /// </summary>
        private void BtnLineSharp_Click(object sender, RoutedEventArgs e)
        {
            UseLine();
            InputingState = InputState.Line;
            SetPress(btnLineTool, btnPen, btnErase, btnMouse);
        }

        private void BtnDottedLine_Click(object sender, RoutedEventArgs e)
        {
            UseLine();
            InputingState = InputState.DottedLine;
            SetPress(btnLineTool, btnPen, btnErase, btnMouse);
        }

        private void BtnArrowLine_Click(object sender, RoutedEventArgs e)
        {
            UseLine();
            InputingState = InputState.DrawArrow;
            SetPress(btnLineTool, btnPen, btnErase, btnMouse);
        }

        private void BtnRoundRectangle_Click(object sender, RoutedEventArgs e)
        {
            UseLine();
            InputingState = InputState.RoundedRectangle;
            SetPress(btnLineTool, btnPen, btnErase, btnMouse);
        }

        private void BtnRectangleSharp_Click(object sender, RoutedEventArgs e)
        {
            UseLine();
            InputingState = InputState.Rectangle;
            SetPress(btnLineTool, btnPen, btnErase, btnMouse);
        }

        private void BtnSquareSharp_Click(object sender, RoutedEventArgs e)
        {
            UseLine();
            InputingState = InputState.Square;
            SetPress(btnLineTool, btnPen, btnErase, btnMouse);
        }

        private void BtnCircleSharp_Click(object sender, RoutedEventArgs e)
        {
            UseLine();
            InputingState = InputState.Circle;
            SetPress(btnLineTool, btnPen, btnErase, btnMouse);
        }

        private void BtnEllipseSharp_Click(object sender, RoutedEventArgs e)
        {
            UseLine();
            InputingState = InputState.Ellipse;
            SetPress(btnLineTool, btnPen, btnErase, btnMouse);
        }

        /// <summary>
        /// 将一个按钮设置为按下状态，其他的设置为弹起状态
        /// </summary>
        private void SetPress(Button buttonPressed, params Button[] buttonsUp)
        {
            // Accepts any number of buttons to release. Buttons not passed in keep whatever
            // background they already have.
            buttonPressed.Background = _buttonPressedColor;
            foreach (var item in buttonsUp)
            {
                item.Background = _controlableColor;
            }
        }
        /// <summary>
        /// 设置直线工具栏的样式
        /// </summary>
        /// <param name="inputState"></param>
        private void SetLineToolStat(InputState inputState)
        {
            // Maps the selected shape to a DrawingImage resource shown on the line-tool button.
            // Any state without its own icon, including Pen and Eraser, gets the straight-line
            // icon.
            switch (inputState)
            {
                case InputState.Line:
                    LineToolImage.Source = (DrawingImage)FindResource("LineSharp");
                    break;
                case InputState.DottedLine:
                    LineToolImage.Source = (DrawingImage)FindResource("DottedLine");
                    break;
                case InputState.DrawArrow:
                    LineToolImage.Source = (DrawingImage)FindResource("ArrowLine");
                    break;
                case InputState.Rectangle:
                    LineToolImage.Source = (DrawingImage)FindResource("RectangleSharp");
                    break;
                case InputState.RoundedRectangle:
                    LineToolImage.Source = (DrawingImage)FindResource("RoundRectangle");
                    break;
                case InputState.Square:
                    LineToolImage.Source = (DrawingImage)FindResource("SquareSharp");
                    break;
                case InputState.Circle:
                    LineToolImage.Source = (DrawingImage)FindResource("CircleSharp");
                    break;
                case InputState.Ellipse:
                    LineToolImage.Source = (DrawingImage)FindResource("EllipseSharp");
                    break;
                default:
                    LineToolImage.Source = (DrawingImage)FindResource("LineSharp");
                    break;
            }
        }

        /// <summary>
        /// At most one of the three popups is visible at a time; HideAll closes them all.
        /// </summary>
        private enum PopupState
        {
            ShowPenSetting,
            ShowEraserWidth,
            ShowLineTool,
            HideAll,
        }
        /// <summary>
        /// 设置画笔设置栏等Popup的状态
        /// </summary>
        /// <param name="state"></param>
        private void SetPopupState(PopupState state)
        {
            // Each case sets all three panels explicitly, so the result does not depend on which
            // popup was open before. Hidden, not Collapsed, keeps each panel's layout size, which
            // ResetPopupPos reads.
            switch (state)
            {
                case PopupState.ShowPenSetting:
                    pnlPenSetting.Visibility = Visibility.Visible;
                    pnlEraser.Visibility = Visibility.Hidden;
                    pnlLineTool.Visibility = Visibility.Hidden;
                    break;
                case PopupState.ShowEraserWidth:
                    pnlPenSetting.Visibility = Visibility.Hidden;
                    pnlEraser.Visibility = Visibility.Visible;
                    pnlLineTool.Visibility = Visibility.Hidden;
                    break;
                case PopupState.ShowLineTool:
                    pnlPenSetting.Visibility = Visibility.Hidden;
                    pnlEraser.Visibility = Visibility.Hidden;
                    pnlLineTool.Visibility = Visibility.Visible;
                    break;
                case PopupState.HideAll:
                    pnlPenSetting.Visibility = Visibility.Hidden;
                    pnlEraser.Visibility = Visibility.Hidden;
                    pnlLineTool.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Freehand mode. Attributes are rebuilt before switching to Ink so the next stroke uses
        /// the current color and width.
        /// </summary>
        private void UsePen()
        {
            Background = _controlableColor;
            ReloadDrawingAttributes();
            inkCanvas.EditingMode = InkCanvasEditingMode.Ink;
            inkCanvas.UseCustomCursor = true;
            inkCanvas.Cursor = Cursors.Pen;
            InputingState = InputState.Pen;
        }

        /// <summary>
        /// Point-erase mode, with an elliptical eraser whose size is twice _eraserRadius.
        /// </summary>
        private void UseEraser()
        {
            Background = _controlableColor;
            Cursor = Cursors.Arrow;
            inkCanvas.UseCustomCursor = false;
            // Passing EditingMode through None before assigning the new EraserShape means the
            // switch back to EraseByPoint is a real mode change, which makes the canvas pick up
            // the new shape.
            inkCanvas.EditingMode = InkCanvasEditingMode.None;
            inkCanvas.EraserShape = new EllipseStylusShape(2.0 * _eraserRadius, 2.0 * _eraserRadius);
            inkCanvas.EditingMode = InkCanvasEditingMode.EraseByPoint;
            InputingState = InputState.Eraser;
        }

        /// <summary>
        /// Turns off canvas editing and gives the window a fully transparent background.
        /// InputingState and its icon are left as they were.
        /// </summary>
        private void UseMouse()
        {
            inkCanvas.EditingMode = InkCanvasEditingMode.None;
            Background = Brushes.Transparent;
            inkCanvas.UseCustomCursor = true;
            inkCanvas.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Prepares shape mode: the InkCanvas stops collecting ink itself (EditingMode None), so
        /// only InkCanvas_MouseMove adds strokes, built from generated points.
        /// </summary>
        private void UseLine()
        {
            inkCanvas.EditingMode = InkCanvasEditingMode.None;
            Background = _controlableColor;
            inkCanvas.UseCustomCursor = true;
            inkCanvas.Cursor = Cursors.Arrow;
            SetPopupState(PopupState.HideAll);
        }

        /// <summary>
        /// Captures the whole desktop, which includes this overlay and its ink, and writes it as a
        /// JPEG to a fixed file name under Configuration.SaveTmpPath. It then sends a JSON message
        /// with that path through the websocket singleton. Any exception along the way is logged
        /// and swallowed.
        /// </summary>
        private void SavePrintScreen()
        {
            try
            {
                CaptureUtil util = new CaptureUtil();
                // The capture is a System.Drawing bitmap (GDI+), which is why the JPEG encoder
                // comes from System.Drawing.Imaging and not from WPF.
                System.Drawing.Bitmap imgCapture = util.CaptureDesktop();
                string filePath = Configuration.SaveTmpPath + "\\画笔.jpg";

                //截图保存
                if (!Directory.Exists(Configuration.SaveTmpPath))
                {
                    Directory.CreateDirectory(Configuration.SaveTmpPath);
                }
                // Each save reuses the same file name, so the previous capture is removed before
                // the new one is written.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                imgCapture.Save(filePath, ImageFormat.Jpeg);

                //发送到学生端
                WebSocketInstance.GetInstance().Send(JsonHelper.MakeSendDrawScreenInfoJson(filePath));
            }
            catch (Exception ex)
            {
                // The exception text goes to the log only; the user is given no sign of the
                // failure here.
                AppEn.Log("save pic failed:" + ex);
            }
        }

        /// <summary>
        /// Builds a fresh DrawingAttributes object on each call rather than editing the existing
        /// one. Equal width and height with an ellipse tip give a round nib; pressure is honored
        /// and curve fitting is off. Shape strokes clone this object, so the color and width also
        /// apply to shapes.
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
        /// Places the three popups relative to the toolbar, each shifted left by its own fixed
        /// amount (365, 290 and 237 added to the Right margin).
        /// </summary>
        private void ResetPopupPos()
        {
            var margin = panelControl.Margin;
            // The test asks whether there are more than 300 units between the top of the screen
            // and the panel's bottom edge. Example: screen 1080 and Bottom 70 leave 1010, so each
            // popup's Bottom becomes 145, placing it above the panel.
            if (SystemParameters.PrimaryScreenHeight - margin.Bottom > 300)
            {
                margin = panelControl.Margin;
                margin.Right += 365;
                margin.Bottom += 75;
                pnlPenSetting.Margin = margin;

                margin = panelControl.Margin;
                margin.Right += 290;
                margin.Bottom += 75;
                pnlLineTool.Margin = margin;

                margin = panelControl.Margin;
                margin.Right += 237;
                margin.Bottom += 75;
                pnlEraser.Margin = margin;
            }
            else
            {
                // Near the top of the screen the popups open below the panel instead. Their Bottom
                // margin is lowered by their own height plus 3, so their top edge sits 3 units
                // below the panel's bottom.
                margin = panelControl.Margin;
                margin.Right += 365;
                margin.Bottom += -pnlPenSetting.Height - 3;
                pnlPenSetting.Margin = margin;

                margin = panelControl.Margin;
                margin.Right += 290;
                margin.Bottom += -pnlLineTool.Height - 3;
                pnlLineTool.Margin = margin;

                margin = panelControl.Margin;
                margin.Right += 237;
                margin.Bottom += -pnlEraser.Height - 3;
                pnlEraser.Margin = margin;
            }

        }
        /// <summary>
        /// One brush is shared by all five preview ellipses, so they always show the same color as
        /// _penColor.
        /// </summary>
        private void ReflashBtnColor()
        {
            SolidColorBrush brush = new SolidColorBrush(_penColor);
            EllipseColor0.Fill = brush;
            EllipseColor1.Fill = brush;
            EllipseColor2.Fill = brush;
            EllipseColor3.Fill = brush;
            EllipseColor4.Fill = brush;
        }


        /// <summary>
        /// Delegate type used only to pass DialogShow to Dispatcher.Invoke.
        /// </summary>
        private delegate void ShowDialog(string message);

        /// <summary>
        /// Dispatcher.Invoke runs DialogShow synchronously on the window's UI thread and waits for
        /// it to return.
        /// </summary>
        private void DoShowDialog(string message)
        {
            Dispatcher.Invoke(new ShowDialog(DialogShow), new object[] { message });
        }

        private void DialogShow(string message)
        {
            DialogHelper.ShowSaveDialog(message);
        }
        /// <summary>
        /// 直线
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        private List<Point> GenerateLineGeometry(Point st, Point ed)
        {
            // A straight line is just the two drag endpoints; the stroke draws the segment between
            // them.
            List<Point> points = new List<Point> {
                st,
                ed
            };
            return points;
        }
        /// <summary>
        /// Builds an arrow as a single stroke. The path runs tip, first barb, tip, second barb,
        /// tip, then back to the start point, so one polyline draws both barbs and the shaft.
        /// </summary>
        private List<Point> GenerateArrowSharpGeometry(Point st, Point ed)
        {
            // 箭头夹角，单位：弧度
            double arrowAngle = _penWidth * 6.0 / 180 * Math.PI;
            //箭头长度
            double arrowLength = 25;
            //箭头始末节点间偏转角度
            double arrowAngleTan = Math.Atan2(ed.Y - st.Y, ed.X - st.X);

            // Each barb is 25 units long and turned by arrowAngle from the shaft direction. That
            // angle grows with the pen width at 6 degrees per unit: 12 degrees at width 2, 60
            // degrees at width 10. The barb ends are computed from the endPoint property, which
            // InkCanvas_MouseMove sets to the same value it passes as ed.
            List<Point> points = new List<Point> {
                ed,
                new Point(endPoint.X-arrowLength * Math.Cos(arrowAngleTan + arrowAngle),endPoint.Y- arrowLength * Math.Sin(arrowAngleTan+ arrowAngle)),
                ed,
                new Point(endPoint.X-arrowLength * Math.Cos(arrowAngleTan - arrowAngle),endPoint.Y- arrowLength * Math.Sin(arrowAngleTan- arrowAngle)),
                ed,
                st
            };
            return points;
        }
        /// <summary>
        /// 点线
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        private List<Point> GenerateDottedLineGeometry(Point st, Point ed)
        {
            List<Point> points = new List<Point>
            {
                st,
                ed
            };
            return points;
        }
        /// <summary>
        /// 椭圆
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        private List<Point> GenerateEclipseGeometry(Point st, Point ed)
        {
            // The drag box is the ellipse's bounding box. The center is the midpoint of st and ed,
            // and a and b are half the box width and height; they can be negative, which only
            // reverses the drawing direction.
            var a = 0.5 * (ed.X - st.X);
            var b = 0.5 * (ed.Y - st.Y);
            List<Point> points = new List<Point>();
            // Steps through the angle in 0.01-radian increments from 0 up to 2π, about 629 points.
            // Example: st (0,0) and ed (100,50) give center (50,25), a 50 and b 25.
            for (double r = 0; r <= 2 * Math.PI; r += 0.01)
            {
                Point point = new Point(
                    0.5 * (st.X + ed.X) + a * Math.Cos(r),
                    0.5 * (st.Y + ed.Y) + b * Math.Sin(r)
                );
                points.Add(point);
            }
            return points;
        }
        /// <summary>
        /// 圆形
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        private List<Point> GenerateCircleGeometry(Point st, Point ed)
        {
            // Unlike the ellipse, the circle is centered on the start point, with the drag
            // distance as its radius. Example: st (0,0) and ed (30,40) give radius 50.
            var a = new Vector(ed.X - st.X, ed.Y - st.Y).Length;
            List<Point> points = new List<Point>();
            for (double r = 0; r <= 2 * Math.PI; r += 0.01)
            {
                Point point = new Point(
                    st.X + a * Math.Cos(r),
                    st.Y + a * Math.Sin(r)
                );
                points.Add(point);
            }
            return points;
        }
        /// <summary>
        /// 矩形
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        private List<Point> GenerateRectangleGeometry(Point st, Point ed)
        {
            // Five points trace the corners st, (st.X, ed.Y), ed, (ed.X, st.Y) and back to st, so
            // the outline closes in any drag direction.
            List<Point> points = new List<Point>
            {
                new Point(st.X,st.Y),
                new Point(st.X,ed.Y),
                new Point(ed.X,ed.Y),
                new Point(ed.X,st.Y),
                new Point(st.X,st.Y),
            };
            return points;
        }
        /// <summary>
        /// 圆角矩形
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        private List<Point> GenerateRoundedRectangleGeometry(Point st, Point ed)
        {
            // 圆角半径:不大于长宽最小值的一半
            double arcRadius = Math.Min(Math.Abs(st.X - ed.X), Math.Abs(st.Y - ed.Y));
            // smooth is the corner radius used below. It is 4 × pen width while 8 × pen width is
            // less than the shorter side; otherwise it is half the shorter side. Example: pen
            // width 4 on a 100×60 box gives 16, while on a 100×20 box 32 is not less than 20, so
            // the radius is 10.
            double smooth = 8 * _penWidth < arcRadius ? 4 * _penWidth : arcRadius / 2;

            bool isLeftUp = st.X < ed.X;//起点是否在左
            bool isTopUp = st.Y < ed.Y;//起点是否在上
            // isCross is true when the drag runs top-left to bottom-right or bottom-right to
            // top-left. A drag mirrored on only one axis reverses the path's turning direction, so
            // GetRadian uses this value to reverse each arc.
            bool isCross = isLeftUp == isTopUp;//用来判断绘图轨迹始末和方向

            // The path starts on the start-side vertical edge, inset by smooth at both ends. It
            // then alternates corner arcs and straight edges: the ed.Y edge, the ed.X edge, the
            // st.Y edge, and finally the start corner.
            List<Point> points = new List<Point>
            {
                new Point(st.X,isTopUp?st.Y+smooth:st.Y-smooth),
                new Point(st.X,isTopUp?ed.Y-smooth:ed.Y+smooth)
            };

            double radianFrom, radianTo;

            // Each corner's quadrant is chosen from which side of the box it lies on. The first
            // corner sits at st.X and ed.Y, so it passes isLeftUp and isTopUp unchanged; the later
            // calls negate one or both to name the other corners.
            GetRadian(isCross, isLeftUp, isTopUp, out radianFrom, out radianTo);
            points.AddRange(GetArc(new Point(isLeftUp ? st.X + smooth : st.X - smooth, isTopUp ? ed.Y - smooth : ed.Y + smooth), smooth, radianFrom, radianTo));

            points.Add(new Point(isLeftUp ? st.X + smooth : st.X - smooth, ed.Y));
            points.Add(new Point(isLeftUp ? ed.X - smooth : ed.X + smooth, ed.Y));

            GetRadian(isCross, !isLeftUp, isTopUp, out radianFrom, out radianTo);
            points.AddRange(GetArc(new Point(isLeftUp ? ed.X - smooth : ed.X + smooth, isTopUp ? ed.Y - smooth : ed.Y + smooth), smooth, radianFrom, radianTo));

            points.Add(new Point(ed.X, isTopUp ? ed.Y - smooth : ed.Y + smooth));
            points.Add(new Point(ed.X, isTopUp ? st.Y + smooth : st.Y - smooth));

            GetRadian(isCross, !isLeftUp, !isTopUp, out radianFrom, out radianTo);
            points.AddRange(GetArc(new Point(isLeftUp ? ed.X - smooth : ed.X + smooth, isTopUp ? st.Y + smooth : st.Y - smooth), smooth, radianFrom, radianTo));

            points.Add(new Point(isLeftUp ? ed.X - smooth : ed.X + smooth, st.Y));
            points.Add(new Point(isLeftUp ? st.X + smooth : st.X - smooth, st.Y));

            GetRadian(isCross, isLeftUp, !isTopUp, out radianFrom, out radianTo);
            points.AddRange(GetArc(new Point(isLeftUp ? st.X + smooth : st.X - smooth, isTopUp ? st.Y + smooth : st.Y - smooth), smooth, radianFrom, radianTo));

            return points;
        }
        /// <summary>
        /// Returns the quarter-circle span for one corner, measured as in GetArc where a positive
        /// sine moves upward on screen. A corner on the left and top side gives π to 3π/2. Left and
        /// bottom gives π/2 to π, right and top gives 3π/2 to 2π, and right and bottom gives 0 to
        /// π/2.
        /// </summary>
        private void GetRadian(bool isLeftUp, bool stAtLeft, bool stAtTop, out double radianFrom, out double radianTo)
        {
            if (stAtLeft)
            {
                if (stAtTop)
                {
                    radianFrom = Math.PI;
                    radianTo = Math.PI * 3 / 2;
                }
                else
                {
                    radianFrom = Math.PI / 2;
                    radianTo = Math.PI;
                }
            }
            else
            {
                if (stAtTop)
                {
                    radianFrom = Math.PI * 3 / 2;
                    radianTo = Math.PI * 2;
                }
                else
                {
                    radianFrom = 0;
                    radianTo = Math.PI / 2;
                }
            }

            // The first parameter receives the caller's isCross. When it is false the span is
            // swapped, so GetArc walks the quadrant backwards and the arc's first point meets the
            // end of the edge drawn just before it.
            if (!isLeftUp)
            {
                var radianTmp = radianFrom;
                radianFrom = radianTo;
                radianTo = radianTmp;
            }
        }

        /// <summary>
        /// Samples a circular arc from radianFrom to radianTo in 0.01-radian steps. The y
        /// coordinate is center.Y minus the sine term because screen Y grows downward. A quarter
        /// circle yields about 158 points.
        /// </summary>
        private List<Point> GetArc(Point center, double radius, double radianFrom, double radianTo)
        {
            // The loop continues while the current angle lies between the two bounds in either
            // order, which lets the same test end both ascending and descending walks.
            bool GoOn(double rNow, double rFrom, double rTo) => (rFrom <= rNow && rNow <= rTo) || (rTo <= rNow && rNow <= rFrom);
            List<Point> points = new List<Point>();
            // The step sign follows the direction of the span, so a swapped span from GetRadian is
            // walked from high to low.
            double step = radianFrom < radianTo ? 0.01 : -0.01;
            for (double r = radianFrom; GoOn(r, radianFrom, radianTo); r += step)
            {
                Point point = new Point(
                    center.X + radius * Math.Cos(r),
                    center.Y - radius * Math.Sin(r)
                );
                points.Add(point);
            }
            return points;
        }

        /// <summary>
        /// 正方形
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        private List<Point> GenerateSquareGeometry(Point st, Point ed)
        {
            // Side length is the larger of the two drag extents, extended in the drag's direction
            // on each axis. Example: st (10,10) and ed (40,20) give a side of 30 and corners
            // (10,10), (10,40), (40,40), (40,10). A zero extent counts as negative and extends
            // left or up.
            var a = Math.Max(Math.Abs(ed.X - st.X), Math.Abs(ed.Y - st.Y));
            List<Point> points = new List<Point> {
                new Point(st.X, st.Y),
                new Point(st.X, ed.Y - st.Y <= 0 ? st.Y - a : st.Y + a),
                new Point(ed.X - st.X <= 0 ? st.X - a : st.X + a, ed.Y - st.Y <= 0 ? st.Y - a : st.Y + a),
                new Point(ed.X - st.X <= 0 ? st.X - a : st.X + a, st.Y),
                new Point(st.X, st.Y),
            };
            return points;
        }
        #region ink菜单拖拽线
        /// <summary>
        /// Records where a shape drag begins, in canvas coordinates, only for a left-button press.
        /// </summary>
        private void InkCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                startPoint = e.GetPosition(inkCanvas);
            }
        }

        /// <summary>
        /// While the left button is held, regenerates the whole shape from startPoint to the
        /// current pointer on every move.
        /// </summary>
        private void InkCanvas_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                endPoint = e.GetPosition(inkCanvas);
                List<Point> points = new List<Point>();
                // The default attributes are cloned so the rectangle tip set for rectangles and
                // squares, which keeps their corners square, does not change the attributes used
                // by freehand ink.
                DrawingAttributes attribute = inkCanvas.DefaultDrawingAttributes.Clone();
                switch (InputingState)
                {
                    case InputState.Line:
                        points = GenerateLineGeometry(startPoint, endPoint);
                        break;
                    case InputState.DottedLine:
                        break;
                    case InputState.DrawArrow:
                        points = GenerateArrowSharpGeometry(startPoint, endPoint);
                        break;
                    case InputState.Rectangle:
                        points = GenerateRectangleGeometry(startPoint, endPoint);
                        attribute.StylusTip = StylusTip.Rectangle;
                        break;
                    case InputState.RoundedRectangle:
                        points = GenerateRoundedRectangleGeometry(startPoint, endPoint);
                        break;
                    case InputState.Square:
                        points = GenerateSquareGeometry(startPoint, endPoint);
                        attribute.StylusTip = StylusTip.Rectangle;
                        break;
                    case InputState.Circle:
                        points = GenerateCircleGeometry(startPoint, endPoint);
                        break;
                    case InputState.Ellipse:
                        points = GenerateEclipseGeometry(startPoint, endPoint);
                        break;
                    // Pen, Eraser and any non-shape state return here without touching the
                    // strokes, so freehand ink and erasing stay with the InkCanvas.
                    default:
                        return;
                }
                Stroke s;
                // On later moves of the same drag, the most recently added stroke is taken to be
                // this drag's shape and its points are replaced, so the shape resizes in place
                // rather than leaving a trail.
                if (_isDrawingLine)
                {
                    s = inkCanvas.Strokes[inkCanvas.Strokes.Count - 1];
                    s.StylusPoints = new StylusPointCollection(points);
                }
                else
                {
                    s = new Stroke(new StylusPointCollection(points)) { DrawingAttributes = attribute };
                    inkCanvas.Strokes.Add(s);
                }
                _isDrawingLine = true;
            }
        }

        /// <summary>
        /// Ends the shape drag, so the next drag starts a new stroke instead of rewriting this one.
        /// </summary>
        private void InkCanvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            _isDrawingLine = false;
        }

        /// <summary>
        /// Pen and Eraser are set by UsePen and UseEraser. The shape members are set by the shape
        /// buttons and choose a generator in InkCanvas_MouseMove.
        /// </summary>
        private enum InputState
        {
            Arrow,
            Pen,
            Eraser,
            Line,
            DottedLine,
            DrawArrow,
            Rectangle,
            RoundedRectangle,
            Square,
            Circle,
            Ellipse,
        }
        #endregion
    }
}
