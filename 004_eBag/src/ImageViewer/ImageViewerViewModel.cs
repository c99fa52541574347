/*
 * Backs one WPF window that shows images opened from file paths, either one at a time with
 * rotation and ink notes or in grids of two, four or nine, and draws strokes that arrive as text
 * messages. Static entry points queue work on the UI dispatcher and reach one lazily created
 * instance, which appends each opened path to _imagePaths along with one slot in each per-page
 * list for strokes, canvas size, rotation and pen colour. ChangeShowingState sets which layout is
 * visible and then calls ChangeToPage, which loads bitmaps into backing fields and calls
 * FlushState to raise change notifications and command CanExecute updates. Strokes for the shown
 * page are kept unrotated in tempInkStrokes and remapped into InkStrokes for the displayed angle,
 * using canvas sizes that Image_SizeChanged records at angle 0. Closing the window clears the
 * per-page state, so the next open starts from an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using eBag.Extensions.ViewModelBase;
using eBag.RemoteServerWpf.Messages;

namespace eBag.ImageViewer
{
    public class ImageViewerViewModel : Extensions.ViewModelBase.ViewModelBase
    {
        /// <summary>
        /// One shared instance serves the static entry points; the Lazy built with
        /// ExecutionAndPublication runs the public constructor once, on first use, even when
        /// several threads ask for it at the same time.
        /// </summary>
        private static Lazy<ImageViewerViewModel> _instance =
            new Lazy<ImageViewerViewModel>(System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>
        /// Strokes shown on the ink canvas, in displayed coordinates for the current rotation. They
        /// are rebuilt from tempInkStrokes, so a change made only to this collection is lost at the
        /// next page change or resize.
        /// </summary>
        private StrokeCollection inkStrokes = new StrokeCollection();

        /// <summary>
        /// Only one of the front, 2, 4 and 9 visibilities is Visible at a time; ChangeShowingState
        /// sets all four together.
        /// </summary>
        private Visibility _frontImageVisibility;
        private Visibility _imageList4SelectVisibility;
        private Visibility _imageList2SelectVisibility;
        private Visibility _image1SelectVisibility;
        private Visibility _imag2SelectVisibility;
        private Visibility _imageList9SelectVisibility;


        /// <summary>
        /// Pen settings for new strokes. Each stroke takes its own clone, so a colour change
        /// affects only strokes begun afterwards, and ChangeToPage swaps the colour per page in
        /// single view.
        /// </summary>
        private DrawingAttributes inkDrawingAttributes;

        /// <summary>
        /// Single-view bitmap. Code writes the field directly, so the view sees a new value only
        /// once OnPropertyChanged("ShowingImage") is raised afterwards.
        /// </summary>
        private BitmapImage _showingImage;
        /// <summary>
        /// Grid cells 1 to 9, filled in reading order from the first page of the current block;
        /// cells past the last page hold an uninitialised BitmapImage, not null.
        /// </summary>
        private BitmapImage _showingBackGroundImage1;
        private BitmapImage _showingBackGroundImage2;
        private BitmapImage _showingBackGroundImage3;
        private BitmapImage _showingBackGroundImage4;
        private BitmapImage _showingBackGroundImage5;
        private BitmapImage _showingBackGroundImage6;
        private BitmapImage _showingBackGroundImage7;
        private BitmapImage _showingBackGroundImage8;
        private BitmapImage _showingBackGroundImage9;
        /// <summary>
        /// Null while no window is open; the Closed handler resets it, and InkStrokesAdd and
        /// CloseWindow test it.
        /// </summary>
        private ImageViewerWindow _imageViewerWindow;
        /// <summary>
        /// Default colour for each newly opened page slot; the live pen colour is kept in
        /// inkDrawingAttributes.
        /// </summary>
        private Color _penColor = Colors.Red;
        /// <summary>
        /// Per-page stroke collections in unrotated canvas coordinates, indexed like _imagePaths.
        /// After a page loads, its entry is the same object as tempInkStrokes, so new strokes land
        /// here without a copy.
        /// </summary>
        private readonly List<StrokeCollection> myStrokes=new List<StrokeCollection>();
        /// <summary>
        /// Index of the shown page in single view, or of the first page of the shown block in the 4
        /// and 9 layouts.
        /// </summary>
        private int _currentPage;
        /// <summary>
        /// Page last shown in single view, whose strokes tempInkStrokes holds. Strokes, rotation and
        /// pen colour are saved back into this index before the next page loads, so it must be
        /// updated after every single-view page switch; the grid layouts leave it.
        /// </summary>
        private int prePage;
        /// <summary>
        /// Pen diameter, used as both width and height of the elliptical tip.
        /// </summary>
        private double _penWidth = 4.0;
        /// <summary>
        /// The commands must exist before anything calls FlushState, and inkDrawingAttributes
        /// before ChangeToPage reads its colour, so both are built here.
        /// </summary>
        public ImageViewerViewModel()
        {
            InitDelegateCommands();
            InitStroke();
        }

        /// <summary>
        /// One-based position over the page count: _currentPage 4 with 6 pages gives "5/6". In the
        /// grid layouts the number is that of the block's first page.
        /// </summary>
        public string Pages
        {
            get { return $"{_currentPage+1}/{_totalPage}"; }
        }

        public Visibility FrontImageVisibility
        {
            get { return _frontImageVisibility; }
            private set { this.SetProperty(ref _frontImageVisibility, value); }
        }

        public Visibility ImageList4SelectVisibility
        {
            get { return _imageList4SelectVisibility; }
            private set { this.SetProperty(ref _imageList4SelectVisibility, value); }
        }

        public Visibility ImageList2SelectVisibility
        {
            get { return _imageList2SelectVisibility; }
            private set { this.SetProperty(ref _imageList2SelectVisibility, value); }
        }

        public Visibility Image1SelectVisibility
        {
            get { return _image1SelectVisibility; }
            private set { this.SetProperty(ref _image1SelectVisibility, value); }
        }

        public Visibility Image2SelectVisibility
        {
            get { return _imag2SelectVisibility; }
            private set { this.SetProperty(ref _imag2SelectVisibility, value); }
        }

        public Visibility ImageList9SelectVisibility
        {
            get { return _imageList9SelectVisibility; }
            private set { this.SetProperty(ref _imageList9SelectVisibility, value); }
        }

        /// <summary>
        /// The public setter replaces the whole collection and notifies; UpdateInkStroke uses it,
        /// while the other stroke code edits the collection in place.
        /// </summary>
        public StrokeCollection InkStrokes
        {
            get { return inkStrokes; }
            set { this.SetProperty(ref inkStrokes, value); }
        }

        public DrawingAttributes InkDrawingAttributes
        {
            get { return inkDrawingAttributes; }
            set { this.SetProperty(ref inkDrawingAttributes, value); }
        }

        public BitmapImage ShowingImage
        {
            get { return _showingImage; }
            private set { this.SetProperty(ref _showingImage, value); }
        }

        public BitmapImage ShowingBackGroundImage1
        {
            get { return _showingBackGroundImage1; }
            private set { this.SetProperty(ref _showingBackGroundImage1, value); }
        }

        public BitmapImage ShowingBackGroundImage2
        {
            get { return _showingBackGroundImage2; }
            private set { this.SetProperty(ref _showingBackGroundImage2, value); }
        }

        public BitmapImage ShowingBackGroundImage3
        {
            get { return _showingBackGroundImage3; }
            private set { this.SetProperty(ref _showingBackGroundImage3, value); }
        }

        public BitmapImage ShowingBackGroundImage4
        {
            get { return _showingBackGroundImage4; }
            private set { this.SetProperty(ref _showingBackGroundImage4, value); }
        }

        public BitmapImage ShowingBackGroundImage5
        {
            get { return _showingBackGroundImage5; }
            private set { this.SetProperty(ref _showingBackGroundImage5, value); }
        }

        public BitmapImage ShowingBackGroundImage6
        {
            get { return _showingBackGroundImage6; }
            private set { this.SetProperty(ref _showingBackGroundImage6, value); }
        }

        public BitmapImage ShowingBackGroundImage7
        {
            get { return _showingBackGroundImage7; }
            private set { this.SetProperty(ref _showingBackGroundImage7, value); }
        }

        public BitmapImage ShowingBackGroundImage8
        {
            get { return _showingBackGroundImage8; }
            private set { this.SetProperty(ref _showingBackGroundImage8, value); }
        }

        public BitmapImage ShowingBackGroundImage9
        {
            get { return _showingBackGroundImage9; }
            private set { this.SetProperty(ref _showingBackGroundImage9, value); }
        }


        /// <summary>
        /// Paths given to the latest multi-image open. The 2 layout takes its images from this
        /// list, while the 4 and 9 layouts take them from _imagePaths.
        /// </summary>
        private List<string> MultiPath = new List<string>();

        /// <summary>
        /// Bound commands; FlushState refreshes their CanExecute results.
        /// </summary>
        public IDelegateCommand RotateImage { get; protected set; }
        public IDelegateCommand PrePage { get; protected set; }
        public IDelegateCommand ShowPicturesList { get; protected set; }
        public IDelegateCommand NextPage { get; protected set; }

        /// <summary>
        /// Missing files are ignored. The open is queued on the UI dispatcher with InvokeAsync, so
        /// this returns before the image is shown.
        /// </summary>
        public static void OpenImage(string path)
        {
            if (File.Exists(path))
            {
                Application.Current.Dispatcher.InvokeAsync(() => { GetImageViewerViewModel()?.DoOpenImage(path); });
            }
        }

        /// <summary>
        /// More than four paths are refused outright. Existing files are counted first: one
        /// existing file goes to the single-image route, none does nothing, and two or more pass
        /// the list as given to DoOpenImages.
        /// </summary>
        public static void Open4Images(List<string> paths)
        {
            if (paths.Count > 4)
            {
                return;
            }

            // Where is lazy, so File.Exists runs again on each enumeration: once for Count and
            // again for First.
            var existsFile = paths.Where(p => File.Exists(p));
            var file = existsFile.Count();
            if (file == 1)
            {
                OpenImage(existsFile.First());
                return;
            }

            if (file <= 0)
            {
                return;
            }

            // DoOpenImages picks the layout by list length: two paths give the 2 layout, three or
            // four give the 4 layout.
            Application.Current.Dispatcher.InvokeAsync(() => { GetImageViewerViewModel()?.DoOpenImages(paths); });
        }

        /// <summary>
        /// Up to nine paths. With four or fewer existing files only those go to Open4Images; with
        /// five or more the list goes straight to DoOpenImages, where five or six paths pick the 4
        /// layout and seven to nine the 9 layout.
        /// </summary>
        public static void Open9Images(List<string> paths)
        {
            if (paths.Count > 9)
            {
                return;
            }

            var existsFile = paths.Where(p => File.Exists(p));
            var file = existsFile.Count();
            if (file <= 4)
            {
                Open4Images(existsFile.ToList());
                return;
            }

            Application.Current.Dispatcher.InvokeAsync(() => { GetImageViewerViewModel()?.DoOpenImages(paths); });
        }

        private static ImageViewerViewModel GetImageViewerViewModel()
        {
            return _instance.Value;
        }

        /// <summary>
        /// Each value equals the number of images in the layout.
        /// </summary>
        private enum ShowingState
        {
            Showing1Picture = 1,
            Showing2Picture = 2,
            Showing4Picture = 4,
            Showing9Picture = 9,
        }

        /// <summary>
        /// Open pages in order. Its count is the page total, and each per-page list below must keep
        /// the same count and order.
        /// </summary>
        private readonly List<string> _imagePaths = new List<string>();
        private ShowingState _showingState = ShowingState.Showing1Picture;
        /// <summary>
        /// Unrotated strokes of the page shown in single view, in canvas pixels at angle 0;
        /// InkStrokesRotateChange maps them into InkStrokes.
        /// </summary>
        private StrokeCollection tempInkStrokes = new StrokeCollection();
        /// <summary>
        /// Canvas height and width per page, taken from the image's actual size while rotation is
        /// 0. They start at 0 and serve as the reference for percentage input and rotation mapping.
        /// </summary>
        private List<double> inkCanvasHeightInit = new List<double>();
        private List<double> inkCanvasWidthInit = new List<double>();
        /// <summary>
        /// Saved rotation and pen colour per page. ChangeToPage writes them back when it leaves a
        /// page in single view.
        /// </summary>
        private List<int> rotateAngelList = new List<int>();
        private List<Color> penColorList = new List<Color>();

        /// <summary>
        /// Derived from _imagePaths, so it changes as soon as a path is added or removed.
        /// </summary>
        private int _totalPage
        {
            get { return _imagePaths.Count; }
        }


        private int _rotateAngel;

        /// <summary>
        /// A single wrap brings values from -360 to 719 into 0 to 359, which covers the minus-90
        /// steps of rotation: 0 - 90 = -90 becomes 270. Values in 90-degree steps map to the
        /// Rotation enum by dividing by 90.
        /// </summary>
        private int RotateAngel
        {
            set
            {
                _rotateAngel = value;
                if (_rotateAngel >= 360)
                {
                    _rotateAngel -= 360;
                }
                else if (_rotateAngel < 0)
                {
                    _rotateAngel += 360;
                }
            }
            get
            {
                return _rotateAngel;
            }
        }
        
        /// <summary>
        /// The window is created lazily and reused. On close, the per-image lists and the current
        /// page are reset so the next open starts empty. MultiPath is not cleared there.
        /// </summary>
        private void ShowWindow()
        {
            if (_imageViewerWindow == null)
            {
                _imageViewerWindow = new ImageViewerWindow(this);
                // Hooked once per window, so Image_SizeChanged records canvas sizes and redraws
                // strokes each time the image element is laid out at a new size.
                _imageViewerWindow.image.SizeChanged += Image_SizeChanged;
                _imageViewerWindow.Closed += (o, e) =>
                {
                    _imageViewerWindow = null;
                    _imagePaths.Clear();
                    tempInkStrokes.Clear();
                    InkStrokes.Clear();
                    inkCanvasHeightInit.Clear();
                    myStrokes.Clear();
                    inkCanvasWidthInit.Clear();
                    rotateAngelList.Clear();
                    penColorList.Clear();
                    _showingImage = null;
                    _currentPage = 0;
                    prePage = 0;
                };
            }

            // Activate brings an already open window to the front when more images are added.
            _imageViewerWindow.Show();
            _imageViewerWindow.Activate();
        }

        /// <summary>
        /// Layout picked by the latest open; the remote "back" action returns to it.
        /// </summary>
        private ShowingState preState = ShowingState.Showing1Picture;

        /// <summary>
        /// Appends one slot to each per-page list before the path, so ChangeToPage can index them
        /// at the new last page. The switch to single view first reloads the current page, and the
        /// second call then moves to the new page.
        /// </summary>
        private void DoOpenImage(string path)
        {
            myStrokes.Add(new StrokeCollection());
            inkCanvasHeightInit.Add(0);
            inkCanvasWidthInit.Add(0);
            rotateAngelList.Add(0);
            penColorList.Add(_penColor);
            _imagePaths.Add(path);
            ChangeShowingState(ShowingState.Showing1Picture);
            ChangeToPage(_imagePaths.Count - 1);
            preState = _showingState;
            ShowWindow();
        }

        /// <summary>
        /// An empty list does nothing, and one path takes the single-image route. For more, each
        /// path moves to the end of _imagePaths, fresh slots are appended, the layout is picked
        /// from the count, and the change is flushed.
        /// </summary>
        private void DoOpenImages(List<string> paths)
        {
            if (paths.Count == 0)
            {
                return;
            }

            if (paths.Count == 1)
            {
                DoOpenImage(paths[0]);
                return;
            }

            // The moves below shift the page whose strokes tempInkStrokes holds, so prePage follows
            // its path; if that path is opened again, its strokes go with its old slot.
            var prePath = prePage < _imagePaths.Count ? _imagePaths[prePage] : null;
            //反向操作，替换已有的图片，否则新建
            foreach (var p in paths)
            {
                // Remove then Add moves a path that is already open to the end instead of
                // duplicating it. Its old slots go too, as the slot loop below adds one per path.
                var oldIndex = _imagePaths.IndexOf(p);
                if (oldIndex >= 0)
                {
                    myStrokes.RemoveAt(oldIndex);
                    inkCanvasHeightInit.RemoveAt(oldIndex);
                    inkCanvasWidthInit.RemoveAt(oldIndex);
                    rotateAngelList.RemoveAt(oldIndex);
                    penColorList.RemoveAt(oldIndex);
                }
                // Remove does nothing for a path not yet open, so both cases end with the path
                // appended once.
                _imagePaths.Remove(p);
                _imagePaths.Add(p);

            }

            // One fresh slot per path, appended in the same order as the paths now at the end of
            // _imagePaths.
            for (int i = 0; i < paths.Count; i++)
            {
                myStrokes.Add(new StrokeCollection());
                inkCanvasHeightInit.Add(0);
                inkCanvasWidthInit.Add(0);
                rotateAngelList.Add(0);
                penColorList.Add(_penColor);
            }
            // IndexOf returns -1 when prePath is null or absent, and Math.Max turns that into page
            // 0. Example: with pages A, B, C, prePage 2 (C) and A, B opened, the list becomes C,
            // A, B, so prePage becomes 0.
            prePage = Math.Max(0, _imagePaths.IndexOf(prePath));
            // Points tempInkStrokes at that page's slot, so strokes drawn next are stored there.
            tempInkStrokes = myStrokes[prePage];
            // Only the 2 layout reads MultiPath.
            MultiPath.Clear();
            MultiPath.AddRange(paths);
            // Two paths pick the 2 layout; longer lists pick 4 or 9 by count.
            if (paths.Count <= 2)
            {
                ChangeShowingState(ShowingState.Showing2Picture);
            }
            else if (paths.Count <= 6)
            {
                // The 4-grid opens on the block that holds the first of the opened images.
                _currentPage = _imagePaths.Count - paths.Count;
                ChangeShowingState(ShowingState.Showing4Picture);
            }
            else
            {
                // Seven or more paths. _currentPage is kept, so the block of nine shown is the one
                // holding the current page.
                ChangeShowingState(ShowingState.Showing9Picture);
            }
            preState = _showingState;
            ShowWindow();
            FlushState();
        }

        /// <summary>
        /// Indexes outside 0 to Count-1 are ignored. In single view a missing file leaves the
        /// current page unchanged. In the grid layouts rotation is reset to 0. The 4 and 9 layouts
        /// snap _currentPage to the start of their block of four or nine.
        /// </summary>
        private void ChangeToPage(int i)
        {
            if (0 <= i && i < _imagePaths.Count)
            {
                // Each branch writes bitmaps into backing fields without notifying; FlushState at
                // the end raises the properties of the active layout.
                switch (_showingState)
                {
                    case ShowingState.Showing1Picture:
                        if (File.Exists(_imagePaths[i]))
                        {
                            _currentPage = i;
                            // The outgoing page's strokes, rotation and pen colour are saved into
                            // prePage before the new page's values load; done the other way round,
                            // the new page's values would be copied over the old page's.
                            myStrokes[prePage] = tempInkStrokes;
                            rotateAngelList[prePage] = RotateAngel;
                            penColorList[prePage] = inkDrawingAttributes.Color;
                            RotateAngel = rotateAngelList[_currentPage];
                            inkDrawingAttributes.Color = penColorList[_currentPage];
                            // The file bytes are read into memory and decoded with OnLoad, so the
                            // stream can be disposed after EndInit and the file is not held open.
                            // Freeze makes the bitmap read-only before it is handed to the view.
                            _showingImage = new BitmapImage();
                            using (var ms = new MemoryStream(File.ReadAllBytes(_imagePaths[i])))
                            {
                                _showingImage.BeginInit();
                                _showingImage.CacheOption = BitmapCacheOption.OnLoad;
                                // The angle in quarter turns picks the Rotation value: 270 / 90 =
                                // 3 gives Rotate270.
                                _showingImage.Rotation = (Rotation)(RotateAngel / 90);
                                _showingImage.StreamSource = ms;
                                _showingImage.EndInit();
                                _showingImage.Freeze();
                            }

                            // From here tempInkStrokes is the new page's own collection, so
                            // strokes added later go into myStrokes without copying.
                            tempInkStrokes = myStrokes[_currentPage];
                            prePage = _currentPage;
                            // An image of the same size raises no SizeChanged, so the shown strokes
                            // are rebuilt for the new page here.
                            InkStrokesRotateChange();
                        }
                        break;
                    // The two cells come from MultiPath, not from _currentPage, and rotation is
                    // reset for the grid.
                    case ShowingState.Showing2Picture:
                        if (0 < MultiPath.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage1, MultiPath[0]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage1, null);
                        }

                        if (1 < MultiPath.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage2, MultiPath[1]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage2, null);
                        }
                        RotateAngel = 0;
                        break;
                    case ShowingState.Showing4Picture:
                        // Rounds down to the start of a block of four pages, like the 9 layout.
                        int index = i - i % 4;

                        // Example: i = 6 gives index 4, so the cells show pages 4 to 7, and cells
                        // past the last page are emptied.
                        if (index < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage1, _imagePaths[index]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage1, null);
                        }
                        if (index + 1 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage2, _imagePaths[index + 1]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage2, null);

                        }
                        if (index + 2 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage3, _imagePaths[index + 2]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage3, null);

                        }
                        if (index + 3 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage4, _imagePaths[index + 3]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage4, null);

                        }

                        // Storing the block start keeps Pages and the page commands in line with
                        // the shown block.
                        _currentPage = index;
                        RotateAngel = 0;
                        break;
                    // Same scheme in blocks of nine: i = 11 gives index1 = 9, so pages 9 to 17 are
                    // shown as far as they exist.
                    case ShowingState.Showing9Picture:
                        int index1 = i - i % 9;// 获取目前的页面
                        if (index1 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage1, _imagePaths[index1]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage1, null);
                        }
                        if (index1 + 1 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage2, _imagePaths[index1 + 1]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage2, null);

                        }
                        if (index1 + 2 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage3, _imagePaths[index1 + 2]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage3, null);

                        }
                        if (index1 + 3 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage4, _imagePaths[index1 + 3]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage4, null);

                        }
                        if (index1 + 4 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage5, _imagePaths[index1 + 4]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage5, null);
                        }
                        if (index1 + 5 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage6, _imagePaths[index1 + 5]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage6, null);

                        }
                        if (index1 + 6 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage7, _imagePaths[index1 + 6]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage7, null);

                        }
                        if (index1 + 7 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage8, _imagePaths[index1 + 7]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage8, null);

                        }
                        if (index1 + 8 < _imagePaths.Count)
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage9, _imagePaths[index1 + 8]);
                        }
                        else
                        {
                            ChangeBitmapResource(ref _showingBackGroundImage9, null);

                        }

                        _currentPage = index1;
                        RotateAngel = 0;
                        break;
                }

                // Reached only for an index in range; an index out of range changes nothing and
                // raises nothing.
                FlushState();
            }
        }

        /// <summary>
        /// Raises only the image properties the active layout binds, then Pages and the CanExecute
        /// of the four commands, since page count and layout decide whether each command can run.
        /// </summary>
        private void FlushState()
        {
            switch (_showingState)
            {
                case ShowingState.Showing1Picture:
                {
                    OnPropertyChanged("ShowingImage");
                }
                    break;
                case ShowingState.Showing2Picture:
                {
                    OnPropertyChanged("ShowingBackGroundImage1");
                    OnPropertyChanged("ShowingBackGroundImage2");
                }
                    break;
                case ShowingState.Showing4Picture:
                {
                    OnPropertyChanged("ShowingBackGroundImage1");
                    OnPropertyChanged("ShowingBackGroundImage2");
                    OnPropertyChanged("ShowingBackGroundImage3");
                    OnPropertyChanged("ShowingBackGroundImage4");
                }
                    break;
                case ShowingState.Showing9Picture:
                {
                    OnPropertyChanged("ShowingBackGroundImage1");
                    OnPropertyChanged("ShowingBackGroundImage2");
                    OnPropertyChanged("ShowingBackGroundImage3");
                    OnPropertyChanged("ShowingBackGroundImage4");
                    OnPropertyChanged("ShowingBackGroundImage5");
                    OnPropertyChanged("ShowingBackGroundImage6");
                    OnPropertyChanged("ShowingBackGroundImage7");
                    OnPropertyChanged("ShowingBackGroundImage8");
                    OnPropertyChanged("ShowingBackGroundImage9");
                }
                    break;
            }

            OnPropertyChanged("Pages");
            RotateImage.RaiseCanExecuteChanged();
            PrePage.RaiseCanExecuteChanged();
            ShowPicturesList.RaiseCanExecuteChanged();
            NextPage.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Visibilities are set before the images load, then the current page is reloaded for the
        /// new layout, where ChangeToPage snaps _currentPage to a block in the 4 and 9 layouts.
        /// </summary>
        private void ChangeShowingState(ShowingState state)
        {
            _showingState = state;
            switch (_showingState)
            {
                case ShowingState.Showing1Picture:
                {
                    FrontImageVisibility = Visibility.Visible;
                    ImageList2SelectVisibility = Visibility.Collapsed;
                    ImageList4SelectVisibility = Visibility.Collapsed;
                    ImageList9SelectVisibility = Visibility.Collapsed;
                }
                    break;
                case ShowingState.Showing2Picture:
                {
                    FrontImageVisibility = Visibility.Collapsed;
                    ImageList2SelectVisibility = Visibility.Visible;
                    ImageList4SelectVisibility = Visibility.Collapsed;
                    ImageList9SelectVisibility = Visibility.Collapsed;
                }
                    break;
                case ShowingState.Showing4Picture:
                {
                    FrontImageVisibility = Visibility.Collapsed;
                    ImageList2SelectVisibility = Visibility.Collapsed;
                    ImageList4SelectVisibility = Visibility.Visible;
                    ImageList9SelectVisibility = Visibility.Collapsed;
                }
                    break;
                case ShowingState.Showing9Picture:
                {
                    FrontImageVisibility = Visibility.Collapsed;
                    ImageList2SelectVisibility = Visibility.Collapsed;
                    ImageList4SelectVisibility = Visibility.Collapsed;
                    ImageList9SelectVisibility = Visibility.Visible;
                }
                    break;
            }

            // With no pages ChangeToPage does nothing, so only FlushState runs.
            ChangeToPage(_currentPage);
            FlushState();
        }

        /// <summary>
        /// Always replaces the target with a new bitmap; a null, empty or missing path leaves it
        /// uninitialised, which empties that cell. The ref writes the backing field directly, so
        /// the caller must raise the property change, as FlushState does.
        /// </summary>
        private void ChangeBitmapResource(ref BitmapImage targetBitmap, string imagePath)
        {
            targetBitmap = new BitmapImage();
            if (string.IsNullOrEmpty(imagePath) == false && File.Exists(imagePath))
            {
                using (var ms = new MemoryStream(File.ReadAllBytes(imagePath)))
                {
                    targetBitmap.BeginInit();
                    targetBitmap.CacheOption = BitmapCacheOption.OnLoad;
                    targetBitmap.StreamSource = ms;
                    targetBitmap.EndInit();
                    targetBitmap.Freeze();
                }
            }
        }

        private void InitDelegateCommands()
        {
            // Turns the single-view image a quarter turn per run, 0 then 270, 180, 90 and back to
            // 0, by reloading the file with the new Rotation. Strokes are not remapped here;
            // Image_SizeChanged remaps them when the image element's size changes.
            RotateImage = new DelegateCommand((Object param) =>
            {
                if (ShowingImage != null)
                {
                    RotateAngel = RotateAngel - 90;
                    _showingImage = new BitmapImage();
                    using (var ms = new MemoryStream(File.ReadAllBytes(_imagePaths[_currentPage])))
                    {
                        _showingImage.BeginInit();
                        _showingImage.CacheOption = BitmapCacheOption.OnLoad;
                        _showingImage.Rotation = (Rotation)(RotateAngel / 90);
                        _showingImage.StreamSource = ms;
                        _showingImage.EndInit();
                        _showingImage.Freeze();
                    }
                    OnPropertyChanged("ShowingImage");
                }
            }, (Object param) => ShowingImage != null && _showingState == ShowingState.Showing1Picture);

            // Steps back one page or one block and wraps to the last page below 0; ChangeToPage
            // then snaps a grid to its block. With 6 pages in the 4 layout, 0 - 4 = -4 wraps to 5
            // and snaps to 4. The 2 layout has no case and just reloads its pair.
            PrePage = new DelegateCommand((Object param) =>
            {
                switch (_showingState)
                {
                    case ShowingState.Showing1Picture:
                        _currentPage--;
                        if (_currentPage < 0)
                        {
                            _currentPage = _totalPage - 1;
                        }
                        break;
                    case ShowingState.Showing4Picture:
                        _currentPage = _currentPage - 4;
                        if (_currentPage < 0)
                        {
                            _currentPage = _totalPage - 1;
                        }
                        break;
                    case ShowingState.Showing9Picture:
                        _currentPage = _currentPage - 9;
                        if (_currentPage < 0)
                        {
                            _currentPage = _totalPage - 1;
                        }
                        break;
                }
                ChangeToPage(_currentPage);
            }, (Object param) => _totalPage > 1);

            // Cycles layouts: single view goes to the 4 grid with more than two pages; the 4 grid
            // goes to the 9 grid from seven pages, else back to single view; the 9 grid returns to
            // single view. The 2 layout has no case and stays.
            ShowPicturesList = new DelegateCommand((Object param) =>
            {
                switch (_showingState)
                {
                    case ShowingState.Showing1Picture:
                        if (_totalPage > 2)
                        {
                            ChangeShowingState(ShowingState.Showing4Picture);
                        }
                        break;
                    case ShowingState.Showing4Picture:
                        if (_totalPage >= 7)
                        {
                            ChangeShowingState(ShowingState.Showing9Picture);
                        }
                        else
                        {
                            ChangeShowingState(ShowingState.Showing1Picture);
                        }
                        break;
                    case ShowingState.Showing9Picture:
                        ChangeShowingState(ShowingState.Showing1Picture);
                        break;
                }
            }, (Object param) => _totalPage > 1);

            // Steps forward one page or one block and wraps to 0 at or past the end. With 6 pages
            // in the 4 layout, 4 + 4 = 8 wraps to 0.
            NextPage = new DelegateCommand((Object param) =>
            {
                switch (_showingState)
                {
                    case ShowingState.Showing1Picture:
                        _currentPage++;
                        if (_currentPage >= _totalPage)
                        {
                            _currentPage = 0;
                        }
                        break;
                    case ShowingState.Showing4Picture:
                        _currentPage = _currentPage + 4;
                        if (_currentPage >= _totalPage)
                        {
                            _currentPage = 0;
                        }
                        break;
                    case ShowingState.Showing9Picture:
                        _currentPage = _currentPage + 9;
                        if (_currentPage >= _totalPage)
                        {
                            _currentPage = 0;
                        }
                        break;
                }
                ChangeToPage(_currentPage);
            }, (Object param) => _totalPage > 1);

        }

        /// <summary>
        /// Built once; ChangeToPage and UpdateDrawColor afterwards change only its Color.
        /// </summary>
        private void InitStroke()
        {
            inkDrawingAttributes = new DrawingAttributes()
            {
                Color = _penColor,
                Width = _penWidth,
                Height = _penWidth,
                FitToCurve = false,
                IgnorePressure = false,
                StylusTip = StylusTip.Ellipse,

            };
        }

        /// <summary>
        /// Runs synchronously on the UI dispatcher with Invoke, so the caller waits until the
        /// message has been applied.
        /// </summary>
        public static void HandleMessage(string param)
        {
            Application.Current.Dispatcher.Invoke(() => { GetImageViewerViewModel()?.ParseMessage(param); });
        }

        private void ParseMessage(string param)
        {
            // Messages are slash-separated and the first token names the kind. Pointer kinds pass
            // the whole message to Constants.ParseMouseDownMessage, while "action" and "color"
            // read the second token; unknown kinds are ignored.
            string[] values = param.Split(new char[] { '/' });
            if (values != null && values.Length > 0 )
            {
                switch (values[0])
                {
                    // "d" starts a new stroke with status 0, while "m" and "u" both append a point
                    // to the newest stroke.
                    case "u":
                        {
                            var pointup = Constants.ParseMouseDownMessage(param);
                            InkStrokesAdd(pointup, 1);
                        }
                        break;
                    case "d":
                        {
                            var pointdown = Constants.ParseMouseDownMessage(param);
                            InkStrokesAdd(pointdown, 0);

                        }break;
                    case "m":
                        {
                            var pointmove = Constants.ParseMouseDownMessage(param);
                            InkStrokesAdd(pointmove, 1);
                        }break;

                    // Example: "action/rotate" rotates and "color/Blue" sets the pen colour. A
                    // message of either kind without a second token makes values[1] throw
                    // IndexOutOfRangeException.
                    case "action": UpdateAction(values[1]); break;
                    case "color": UpdateDrawColor(values[1]); break;
                }
            }
        }
        /// <summary>
        /// Named actions are matched first, and any other text is read as a page index for single
        /// view: "3" shows the fourth page, while text that is not an integer makes int.Parse throw
        /// a FormatException.
        /// </summary>
        private void UpdateAction(string action)
        {
            switch (action)
            {
                case "rotate":
                    Roate();
                    break;
                // Restores the layout picked by the last open and reloads the current page in it.
                case "back":
                    ChangeShowingState(preState);
                    break;
                // Closing runs the window's Closed handler, which clears every page.
                case "finish":
                    CloseWindow();
                    break;
                case "cancel":
                    {
                        //撤销上次标注
                        if (InkStrokes.Count >= 1 && tempInkStrokes.Count >= 1)
                        {
                            // Both collections hold the newest stroke last, so removing the last
                            // of each keeps the displayed and stored strokes paired.
                            InkStrokes.RemoveAt(InkStrokes.Count - 1);
                            tempInkStrokes.RemoveAt(tempInkStrokes.Count - 1);
                        }
                    }
                    break;
                case "clear":
                    {
                        //清空标注
                        InkStrokes.Clear();
                        // The stored strokes are cleared too, so the page stays empty after the
                        // next remap.
                        tempInkStrokes.Clear();
                    }
                    break;
                case "save":
                    break;
                default:
                    {
                        // Switching to single view first makes the page change load one image and
                        // its strokes; an index out of range leaves the page chosen by the switch.
                        ChangeShowingState(ShowingState.Showing1Picture);
                        ChangeToPage(int.Parse(action));
                    }
                    break;
            }
        }

        private void CloseWindow()
        {
            if (_imageViewerWindow != null)
                _imageViewerWindow.Close();
        }

        /// <summary>
        /// Ink图层更改角度
        /// </summary>
        private void InkStrokesRotateChange()
        {
     
            // Rebuilds InkStrokes from the unrotated strokes for the current angle. Stored points
            // use the canvas size at angle 0 from inkCanvasWidthInit and inkCanvasHeightInit, and
            // quarter turns are scaled to the image's present actual size.
            if (tempInkStrokes == null) return;
            InkStrokes.Clear();
            var pointList = new List<Point>();
            foreach (Stroke stroke in tempInkStrokes)
            {
                foreach (StylusPoint stylusPoint in stroke.StylusPoints)
                {
                    // A half turn mirrors both axes within the stored size: on an 800 by 600
                    // canvas, (200, 150) becomes (600, 450).
                    if (RotateAngel == 180)
                    {
                        double x = inkCanvasWidthInit[_currentPage] - stylusPoint.X;
                        double y = inkCanvasHeightInit[_currentPage] - stylusPoint.Y;
                        pointList.Add(new Point(x, y));
                    }
                    else if (RotateAngel == 270)
                    {
                        // 270 swaps the axes: x comes from the stored y, and y from the mirrored
                        // stored x, each scaled by the new size over the stored one.
                        double x = stylusPoint.Y * (_imageViewerWindow.image.ActualWidth / inkCanvasHeightInit[_currentPage]);
                        double y = (inkCanvasWidthInit[_currentPage] - stylusPoint.X) * (_imageViewerWindow.image.ActualHeight / inkCanvasWidthInit[_currentPage]);
                        pointList.Add(new Point(x, y));
                    }
                    else if (RotateAngel == 90)
                    {
                        // The other quarter turn: on an 800 by 600 canvas now shown 450 wide and
                        // 600 high, (200, 150) maps to x = (600 - 150) * 450 / 600 = 337.5 and y =
                        // 200 * 600 / 800 = 150.
                        double x = (inkCanvasHeightInit[_currentPage] - stylusPoint.Y) * (_imageViewerWindow.image.ActualWidth / inkCanvasHeightInit[_currentPage]);
                        double y = stylusPoint.X * (_imageViewerWindow.image.ActualHeight / inkCanvasWidthInit[_currentPage]);
                        pointList.Add(new Point(x, y));
                    }
                    else
                    {
                        pointList.Add(new Point(stylusPoint.X, stylusPoint.Y));
                    }

                }
                // Each stroke keeps its own attributes, so per-stroke colours survive the remap;
                // the point list is reused and cleared after each stroke.
                UpdateInkStrokes(pointList, stroke.DrawingAttributes);
                pointList.Clear();
            }
        }

        private void UpdateInkStrokes(List<Point> pointList, DrawingAttributes attributes)
        {
            // A stroke needs at least one point, so an empty list is skipped.
            if (pointList.Count < 1) return;

            //添加Ink图层
            var stroke = new Stroke(new StylusPointCollection(pointList)) { DrawingAttributes = attributes.Clone() };
            // The stroke holds its own StylusPointCollection built from the points, which is why
            // the caller can clear its list afterwards.
            InkStrokes.Add(stroke);
            OnPropertyChanged("InkStrokes");
        }

        /// <summary>
        /// Matrix-based remap: rotates the stored strokes about the stored canvas centre and, for
        /// quarter turns, scales both axes by the smaller of the two size ratios to keep the shape.
        /// It assigns a transformed clone through the property, so tempInkStrokes stays unchanged.
        /// </summary>
        private void UpdateInkStroke()
        {
            Matrix matrix = new Matrix();
            if (RotateAngel == 90 || RotateAngel == 270)
            {
                double scaleX = _imageViewerWindow.image.ActualWidth / inkCanvasHeightInit[_currentPage];
                double scaleY = _imageViewerWindow.image.ActualHeight / inkCanvasWidthInit[_currentPage];
                matrix.RotateAt(RotateAngel, inkCanvasWidthInit[_currentPage] / 2, inkCanvasHeightInit[_currentPage] / 2);
                matrix.Scale(Math.Min(scaleX, scaleY), Math.Min(scaleX, scaleY));
            }
            else
            {
                matrix.RotateAt(RotateAngel, inkCanvasWidthInit[_currentPage] / 2, inkCanvasHeightInit[_currentPage] / 2);
            }
            InkStrokes = tempInkStrokes.Clone();
            // The second argument false leaves the stylus tip shape untransformed.
            InkStrokes.Transform(matrix, false);
        }

        private void InkStrokesAdd(Point point, int status)
        {
            // Remote points are percentages of the canvas. For example, X = 50 on an 800 wide
            // canvas gives 400. x1 and y1 stay unrotated for tempInkStrokes, while x and y are
            // mapped to the displayed angle. Points that come while no image is open have no
            // page slot and are dropped.
            if (_imageViewerWindow == null) return;
            double x1 = point.X * inkCanvasWidthInit[_currentPage] / 100;
            double y1 = point.Y * inkCanvasHeightInit[_currentPage] / 100;
            double x = x1;
            double y = y1;
            // The angle mapping matches InkStrokesRotateChange, so a point drawn now lands where a
            // later remap of the stored point would put it.
            if (RotateAngel == 180)
            {
                x = inkCanvasWidthInit[_currentPage] - x1;
                y = inkCanvasHeightInit[_currentPage] - y1;
            }
            else if (RotateAngel == 270)
            {
                x = y1 * (_imageViewerWindow.image.ActualWidth / inkCanvasHeightInit[_currentPage]);
                y = (inkCanvasWidthInit[_currentPage] - x1) * (_imageViewerWindow.image.ActualHeight / inkCanvasWidthInit[_currentPage]);
            }
            else if (RotateAngel == 90)
            {
                x = (inkCanvasHeightInit[_currentPage] - y1) * (_imageViewerWindow.image.ActualWidth / inkCanvasHeightInit[_currentPage]);
                y = x1 * (_imageViewerWindow.image.ActualHeight / inkCanvasWidthInit[_currentPage]);
            }

            // Status 0 begins a stroke in both collections, each with its own clone of the current
            // pen, so both carry the colour in effect when the stroke began.
            if (status == 0)
            {
                StylusPointCollection inkStylusPoints = new StylusPointCollection();
                inkStylusPoints.Add(new StylusPoint(x, y));
                Stroke inkStroke = new Stroke(inkStylusPoints) { DrawingAttributes = inkDrawingAttributes.Clone() };
                InkStrokes.Add(inkStroke);

                StylusPointCollection stylusPoints = new StylusPointCollection();
                stylusPoints.Add(new StylusPoint(x1, y1));
                Stroke stroke = new Stroke(stylusPoints) { DrawingAttributes = inkDrawingAttributes.Clone() };
                tempInkStrokes.Add(stroke);

            }
            else
            {
                // Any other status extends the newest stroke of each collection, keeping the
                // displayed and stored copies in step for "cancel".
                InkStrokes.LastOrDefault().StylusPoints.Add(new StylusPoint(x, y));
                tempInkStrokes.LastOrDefault().StylusPoints.Add(new StylusPoint(x1, y1));
            }
        }

        /// <summary>
        /// Remote twin of the RotateImage command, with the same quarter-turn reload but without
        /// the single-view test in that command's CanExecute.
        /// </summary>
        private void Roate()
        {
            if (ShowingImage != null)
            {
                RotateAngel = RotateAngel - 90;
                _showingImage = new BitmapImage();
                using (var ms = new MemoryStream(File.ReadAllBytes(_imagePaths[_currentPage])))
                {
                    _showingImage.BeginInit();
                    _showingImage.CacheOption = BitmapCacheOption.OnLoad;
                    _showingImage.Rotation = (Rotation)(RotateAngel / 90);
                    _showingImage.StreamSource = ms;
                    _showingImage.EndInit();
                    _showingImage.Freeze();
                }
                OnPropertyChanged("ShowingImage");
            }
        }

        private void UpdateDrawColor(string color)
        {
            // ColorConverter takes colour names and hex forms such as "#FF0000". Only strokes
            // begun afterwards take the new colour, and it is saved to the page slot on the next
            // single-view page change.
            inkDrawingAttributes.Color = (Color)ColorConverter.ConvertFromString(color);
        }
        #region Image event
        /// <summary>
        /// Redraws strokes with the sizes recorded so far, then records the new size only at angle
        /// 0, so the stored size is that of the unrotated image. At angle 0 the remap copies points
        /// unchanged, so redrawing before the sizes are stored gives the same result.
        /// </summary>
        private void Image_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            InkStrokesRotateChange();
            if (_imageViewerWindow != null && _rotateAngel == 0)
            {
                inkCanvasHeightInit[_currentPage] = _imageViewerWindow.image.ActualHeight;
                inkCanvasWidthInit[_currentPage] = _imageViewerWindow.image.ActualWidth;
            }
        }

        #endregion

    }
}
