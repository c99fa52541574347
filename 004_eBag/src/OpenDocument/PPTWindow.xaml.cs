/*
 * Plays a presentation through PowerPoint COM automation and attaches this window to the running
 * slide show. The constructor creates the automation Application, and Window_Loaded calls PlayPpt.
 * PlayPpt opens the file, starts a show with timed auto-advance, makes this window's HWND a child
 * of the show window, and records the show handle in GlobalUse.pptHandle. The next and previous
 * buttons read the current slide from the first slide-show window and step only within
 * StartingSlide..EndingSlide. Minimizing swaps the show for a MinimizedPPTWindow, and the
 * GlobalUse flags carry that state to other code; closing closes the presentation and deletes the
 * file if it failed to open.
 */
using eBag.Dialog;
using eBag.Helper;
using eBagShare;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace eBag.OpenDocument
{
    /// <summary>
    /// PPTWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PPTWindow : Window
    {
        private delegate void ShowDialog(string message);

        /// <summary>
        /// objPresSet and objSSS are filled by PlayPpt, and the button handlers read them, so those
        /// handlers depend on PlayPpt having run.
        /// </summary>
        private Presentation objPresSet;
        private SlideShowWindows objSSWs;
        private SlideShowTransition objSST;
        private SlideShowSettings objSSS;
        private SlideRange objSldRng;
        /// <summary>
        /// Slide-show window handle taken in PlayPpt; miniBtn_Click passes it to ShowWindow and to
        /// the MinimizedPPTWindow that later restores it.
        /// </summary>
        private IntPtr pptHandle;
        private bool isFileError = false;
        private string _filePath;
        private MinimizedPPTWindow _minimizedPPTWindow;

        public SlideShowView OSlideShowView { get; private set; }

        public Microsoft.Office.Interop.PowerPoint.Application ObjApp { get; private set; }

        public bool isPPTClose = true;//用来标记ppt是否播放完毕。如果为false，给ppt播放的窗口绑定关闭事件，把hasPPTSaving设为true

        public PPTWindow(string filePath)
        {
            InitializeComponent();

            _filePath = filePath;

            if (ObjApp != null)
            {
                return;
            }

            try
            {
                // Creates the COM object for the fixed class ID and casts it to the PowerPoint
                // Application interface; if this fails, ObjApp stays null and the later PlayPpt
                // call in Window_Loaded throws into that handler's catch.
                ObjApp = (Microsoft.Office.Interop.PowerPoint.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B")));
            }
            catch (Exception ex)
            {
                AppEn.Log($"此文件已打开，请关闭打开的ppt");
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The second argument is playTime, so each slide advances on its own after 100
                // seconds.
                PlayPpt(_filePath, 100);
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
                // isFileError makes Window_Closed delete _filePath from disk once this window has
                // closed.
                isFileError = true;
                DoShowDialog($"无法打开此文件！");
                this.Close();
            }
        }

        private void DoShowDialog(string message)
        {
            Dispatcher.Invoke(new ShowDialog(DialogShow), new object[] { message });
        }

        private void DialogShow(string message)
        {
            DialogHelper.Show(message);
        }

        #region Open,Play,Next PreView,Goto,Stop Ppt

        /// <summary>
        /// 下一张ppt
        /// </summary>
        /// <param name="currentIndex">当前索引</param>
        public void NextSlide(int currentIndex)
        {
            if (ObjApp == null)
            {
                return;
            }
            // Slide indexes are 1-based, so from slide 3 this selects slide 4; if Select throws,
            // the catch instead advances the view of the first slide-show window.
            currentIndex += 1;
            try
            {
                objPresSet.Slides[currentIndex].Select();
            }
            catch
            {
                ObjApp.SlideShowWindows[1].View.Next();
            }
        }

        /// <summary>
        /// 上一张ppt
        /// </summary>
        /// <param name="currentIndex">当前索引</param>
        public void PreviousSlide(int currentIndex)
        {
            if (ObjApp == null)
            {
                return;
            }
            // From slide 3 this selects slide 2; if Select throws, the first slide-show window's
            // view steps back instead.
            currentIndex -= 1;
            try
            {
                objPresSet.Slides[currentIndex].Select();
            }
            catch
            {
                 ObjApp.SlideShowWindows[1].View.Previous();
            }
        }

        /// <summary>
        /// 跳转页面
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GoToSlide(int index)
        {
            OSlideShowView.GotoSlide(index, MsoTriState.msoTrue);

            return index;
        }

        /// <summary>
        /// 播放ppt
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="playTime"></param>
        public void PlayPpt(string filePath, int playTime)
        {
            // The file stays open in this PowerPoint instance until Window_Closed calls
            // objPresSet.Close.
            objPresSet = ObjApp.Presentations.Open(filePath, //文件全路径
                                                    Microsoft.Office.Core.MsoTriState.msoFalse, //不以只读方式打开
                                                    Microsoft.Office.Core.MsoTriState.msoFalse, //不以无标题方式打开
                                                    Microsoft.Office.Core.MsoTriState.msoFalse); //不显示窗口

            int count = objPresSet.Slides.Count;//获取文档中幻灯片个数
            // Fills the array with 1..count so the range covers every slide; three slides give {1,
            // 2, 3}.
            int[] arrSliNum = new int[count];//建立一个和幻灯片数相同容量的数组
            for (int i = 0; i < count; i++)
            {
                arrSliNum[i] = i + 1;//第一张幻灯片索引为1，但是第一个数组元素为0
                                     //故arrSliNum里保存的是文档每张幻灯片的播放顺序
            }
            objSldRng = objPresSet.Slides.Range(arrSliNum);//将幻灯片放置Range对象中
            objSST = objSldRng.SlideShowTransition;//设置标准自动切换缺省值
            // Applies to every slide in the range, each advancing by itself after playTime
            // seconds.
            objSST.AdvanceOnTime = Microsoft.Office.Core.MsoTriState.msoCTrue;
            objSST.AdvanceTime = playTime;//以s为单位
            objSSS = objPresSet.SlideShowSettings;//应用幻灯片放映设置
            // StartingSlide and EndingSlide also bound the previous and next buttons, which
            // compare the current SlideIndex against them.
            objSSS.StartingSlide = 1;//指定开始页
            objSSS.EndingSlide = count;//指定终止页
            // Run starts the show and returns its window, whose HWND is read below.
            SlideShowWindow objSSW = objSSS.Run();        //幻灯片放映
            objSSWs = ObjApp.SlideShowWindows;            //创建幻灯片放映窗口实例

            pptHandle = (IntPtr)objSSW.HWND;

            // Looks up the HwndSource hosting Panel; if there is none yet, PlayPpt returns without
            // attaching this window and without setting GlobalUse.pptHandle.
            HwndSource source = PresentationSource.FromDependencyObject(Panel) as HwndSource;

            if (source == null)
            {
                return;
            }

            var panelHandle = source.Handle;

            //将ppt显示在主窗口
            Win32Api.SwitchToThisWindow(pptHandle, true);
            // SetParent takes the child first, so this window's HWND becomes a child of the
            // slide-show window and its controls live inside the show.
            Win32Api.SetParent(panelHandle, pptHandle);
            // Published globally so showPPTWindowMax can switch to the show later;
            // btnOpenOffice_Click resets it to zero.
            GlobalUse.pptHandle = pptHandle;
        }

        #endregion Open,Play,Next PreView,Goto,Stop Ppt

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Deletes the file only after Window_Loaded failed to open it.
                if (isFileError && File.Exists(_filePath))
                {
                    File.Delete(_filePath);
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("删除文件失败:" + ex);
            }

            try
            {
                // Closing the presentation ends the show started by PlayPpt.
                if (objPresSet != null)
                {
                    objPresSet.Close();
                }

                if (_minimizedPPTWindow != null)
                {
                    _minimizedPPTWindow.Close();
                }
            }
            catch (Exception exception)
            {
                AppEn.Log(exception);
                // When closing throws while isPPTClose is false, the failure is recorded in
                // GlobalUse.hasPPTSaving.
                if (!isPPTClose)
                {
                    GlobalUse.hasPPTSaving = true;
                }
            }
        }

        /// <summary>
        /// 下一张ppt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SlideIndex is 1-based; in a 10-slide show on slide 10, curIndex equals
                // EndingSlide and the click does nothing.
                int curIndex = ObjApp.SlideShowWindows[1].View.Slide.SlideIndex;
                if (curIndex < objSSS.EndingSlide) NextSlide(curIndex);
            }
            catch (Exception exception)
            {
                AppEn.Log(exception);
            }
        }

        /// <summary>
        /// 上一张ppt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int curIndex = ObjApp.SlideShowWindows[1].View.Slide.SlideIndex;
                // On slide 1, curIndex equals StartingSlide and the click does nothing.
                if (curIndex > objSSS.StartingSlide) PreviousSlide(curIndex);
            }
            catch (Exception exception)
            {
                AppEn.Log(exception);
            }
        }

        /// <summary>
        /// 关闭ppt窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void miniBtn_Click(object sender, RoutedEventArgs e)
        {
            // Passes 0 to ShowWindow for the show handle and sets isHidePPTWindow, which
            // showPPTWindowMax and MinimizedPPTWindow clear again when they restore it with 3.
            Win32Api.ShowWindow(pptHandle, 0);
            GlobalUse.isHidePPTWindow = true;

            _minimizedPPTWindow = new MinimizedPPTWindow(pptHandle);

            // a is the DPI ratio, and b and c scale the minimized window's position and size by
            // screen resolution relative to 1920x1080, divided by a; a 2880-pixel-wide screen with
            // a = 1.5 gives b = 2880 / 1920 / 1.5 = 1.0, while a 3840-pixel-wide screen with a = 1
            // gives b = 2.
            float a = PrimaryScreen.DpiX / PrimaryScreen.defaultDpiX;

            double b = Configuration.getScreenResolutionRect().Width / 1920d/a;
            double c = Configuration.getScreenResolutionRect().Height / 1080d/a;

            _minimizedPPTWindow.Left *= b;
            _minimizedPPTWindow.Top *= c;
            _minimizedPPTWindow.Width *= b;
            _minimizedPPTWindow.Height *= c;

            _minimizedPPTWindow.Show();
        }

        public void showPPTWindowMax()
        {
            // Any floating minimized window is dropped before the show itself is restored.
            if (_minimizedPPTWindow != null)
            {
                _minimizedPPTWindow.Topmost = false;
                _minimizedPPTWindow.Close();
            }
            if (GlobalUse.isHidePPTWindow)
            {
                Win32Api.ShowWindow(pptHandle, 3);
                GlobalUse.isHidePPTWindow = false;
                AppEn.Log("最大化已打开的ppt");
                // The switch to the show runs one second later on a pool thread, so this method
                // returns without waiting.
                Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(1000);
                    Win32Api.SwitchToThisWindow(GlobalUse.pptHandle, true);
                    AppEn.Log("显示已延时打开的ppt");
                });
                AppEn.Log("最大化已打开的ppt还没有显示ppt");
            }
            else
            {
                // This branch sleeps on the calling thread for one second before switching.
                System.Threading.Thread.Sleep(1000);
                Win32Api.SwitchToThisWindow(GlobalUse.pptHandle, true);
                AppEn.Log("显示已打开的ppt");
            }
        }

        /// <summary>
        /// 打开本机的office来工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenOffice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process p = new Process
                {
                    StartInfo =
                    {
                        FileName = _filePath,
                        Verb = "Open",
                        CreateNoWindow = true
                    }
                };
                // Clears the shared show state, since the show ends once this window closes.
                GlobalUse.pptHandle = IntPtr.Zero;
                GlobalUse.hasPPTSaving = false;
                GlobalUse.isHidePPTWindow = false;

                // Close runs before p.Start, so Window_Closed closes objPresSet in the automation
                // instance before the shell opens the same file; isFileError is false here, so the
                // file is kept.
                this.Dispatcher.Invoke(Close);

                p.Start();
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
                DoShowDialog($"您电脑未安装办公软件，无法打开此文件");
                this.Dispatcher.Invoke(Close);
            }
        }
    }
}
