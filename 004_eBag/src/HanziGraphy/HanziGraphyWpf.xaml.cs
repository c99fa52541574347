/*
 * Animates the stroke order of one to four Chinese characters in a draggable window, with a remark
 * panel below. Each character arrives as a hex string that is decoded into strokes of points. A
 * Windows Forms timer then plots those points as small ellipses and plays a sound file for each
 * stroke. The timer moves through the characters in order and highlights the matching label.
 * ShowStrokebin must fill strokebin before StartTimer can run, and StartTimer resets the shared
 * cursor fields that _timer_Tick advances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Newtonsoft.Json;
using eBagShare;
using NAudio.Wave;
using System.IO;
using Point = System.Drawing.Point;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace eBag.HanziGraphy
{
    /// <summary>
    /// HanziGraphyWpf.xaml 的交互逻辑
    /// </summary>
    public partial class HanziGraphyWpf : Window
    {
        /// <summary>
        /// Decoded strokes of the character being drawn, replaced each time the animation moves to
        /// another entry of strokebin.
        /// </summary>
        StrokeInfo[] _strokes;
        string _url;
        /// <summary>
        /// One hex-encoded stroke string per character, in display order; its index matches the
        /// word1..word4 labels.
        /// </summary>
        List<string> strokebin;
        /// <summary>
        /// Index into strokebin of the character being animated, not a stroke index.
        /// </summary>
        int _currentStrokeIndex = 0;    //当前网络读到的笔顺数组的索引
        private int _ox;
        private int _oy;
        private int _offsetX = 0;
        private int _offsetY = 0;
        private int _canvasWidht = 0;
        private int _canvasHeight = 0;
        private string _remark;
        private Bitmap _cavan;
        /// <summary>
        /// Most points plotted in one timer tick; a stroke with more points than this is drawn over
        /// several ticks.
        /// </summary>
        private const int PointSegment = 160;
        /// <summary>
        /// Points of the stroke being drawn; _mCurPointIndex is the next one to plot.
        /// </summary>
        private Point[] _mCurPoint;
        /// <summary>
        /// Index into _strokes of the stroke being drawn; it reaches _strokes.Length once every
        /// stroke is done.
        /// </summary>
        private int _strokeIndex;
        private int _mCurPointIndex;
        /// <summary>
        /// Set once a stroke's sound has started, so each stroke plays its sound only once however
        /// many ticks it takes.
        /// </summary>
        private bool _isSameStroke = false;

        private Color colorDisable = (Color)ColorConverter.ConvertFromString("#FF8C8C8C");
        private Color colorChecked = (Color)ColorConverter.ConvertFromString("#FF191919");
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Cleared by ReviewSelect so that the animation stops after the selected character instead
        /// of going on to the next.
        /// </summary>
        private bool _isContinue = true;

        HanziInfoView infoView = new HanziInfoView();

        Mp3FileReader _rdr;
        WaveOut _waveOut = new WaveOut();
        public HanziGraphyWpf()
        {
            this.InitializeComponent();
            // The offsets centre a 250-unit drawing area with a small shift; for example, a
            // 400-wide canvas gives (400-250)/2-10 = 65.
            _canvasWidht = (int)canvasHz.Width;
            _canvasHeight = (int)canvasHz.Height;
            _offsetX = (_canvasWidht - 250) / 2 - 10;
            _offsetY = (_canvasHeight - 250) / 2 + 10;

        }
        public HanziGraphyWpf(object hanziData, string hanzi, bool isCharacter)
            : this()
        {
            _cavan = new Bitmap((int)canvasHz.Width, (int)canvasHz.Height);

            ShowStrokebin(hanziData, hanzi, isCharacter);
        }

        /// <summary>
        /// Parses hanziData as JSON into strokebin and _remark, then refreshes the remark panel and
        /// labels and restarts the animation, in that order. Character mode reads a strokebin
        /// string array and a remark. Word mode reads F_list, takes the first strokebin string of
        /// each element, and builds the remark from F_pingy, F_explain and F_example.
        /// </summary>
        private void ShowStrokebin(object hanziData, string hanzi, bool isCharacter)
        {
            if (isCharacter)    //一个字
            {
                var obj = new { strokebin = new object(), remark = string.Empty };
                obj = JsonConvert.DeserializeAnonymousType(hanziData.ToString(), obj);

                strokebin = JsonConvert.DeserializeObject<List<string>>(obj.strokebin.ToString());
                _remark = obj.remark;
            }
            else
            {
                var objWord = new { F_list = new object(), F_pingy = string.Empty, F_explain = string.Empty, F_example = string.Empty };
                objWord = JsonConvert.DeserializeAnonymousType(hanziData.ToString(), objWord);
                _remark = string.Format("【读音】: {0}\n【释义】: {1}\n【造句】 : {2}", objWord.F_pingy, objWord.F_explain, objWord.F_example);
                List<object> fs = JsonConvert.DeserializeObject<object[]>(objWord.F_list.ToString()).ToList();

                strokebin = new List<string>();
                var obj = new { strokebin = new object(), remark = string.Empty };

                // The same anonymous template is reused for each list element; only text[0] is
                // kept, so each element adds exactly one character.
                fs.ForEach(o =>
                {
                    obj = JsonConvert.DeserializeAnonymousType(o.ToString(), obj);
                    var text = JsonConvert.DeserializeObject<List<string>>(obj.strokebin.ToString());
                    strokebin.Add(text[0]);

                });



            }

            updateLabelSize(_remark);
            InitHanziMargin(hanzi);
            StartTimer();
        }

        /// <summary>
        /// Shows each character of hanzi in its own label and hides the unused ones. The first
        /// label's left margin shrinks by 42 per extra character: 126, 84, 42, 0. For length 0 or
        /// more than 4 the labels are left as they were.
        /// </summary>
        private void InitHanziMargin(string hanzi)
        {
            switch (hanzi.Length)
            {
                case 1:
                    word1.Content = hanzi;
                    word1.Margin = new Thickness(126, 0, 0, 0);
                    word2.Visibility = Visibility.Hidden;
                    word3.Visibility = Visibility.Hidden;
                    word4.Visibility = Visibility.Hidden;
                    break;
                case 2:
                    word1.Content = hanzi[0];
                    word2.Content = hanzi[1];
                    word1.Margin = new Thickness(84, 0, 0, 0);
                    word2.Visibility = Visibility.Visible;
                    word3.Visibility = Visibility.Hidden;
                    word4.Visibility = Visibility.Hidden;
                    break;
                case 3:
                    word1.Content = hanzi[0];
                    word2.Content = hanzi[1];
                    word3.Content = hanzi[2];
                    word1.Margin = new Thickness(42, 0, 0, 0);
                    word2.Visibility = Visibility.Visible;
                    word3.Visibility = Visibility.Visible;
                    word4.Visibility = Visibility.Hidden;
                    break;
                case 4:
                    word1.Content = hanzi[0];
                    word2.Content = hanzi[1];
                    word3.Content = hanzi[2];
                    word4.Content = hanzi[3];
                    word1.Margin = new Thickness(0, 0, 0, 0);
                    word2.Visibility = Visibility.Visible;
                    word3.Visibility = Visibility.Visible;
                    word4.Visibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores _url and shows remark. No stroke data is parsed here, so StartTimer starts
        /// nothing unless strokebin has been set.
        /// </summary>
        public HanziGraphyWpf(string url, string remark)
            : this()
        {
            _url = url;
            _cavan = new Bitmap((int)canvasHz.Width, (int)canvasHz.Height);
            updateLabelSize(remark);
            StartTimer();

            word1.Margin = new Thickness(126, 0, 0, 0);
            word2.Visibility = Visibility.Hidden;

            Console.WriteLine("HanziGraphyWpf");
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            RegistEvent();
            Console.WriteLine("OnInitialized");
        }

        private void RegistEvent()
        {
            canvasHz.MouseDown += CanvasHz_MouseDown;
            this.MouseLeftButtonDown += HanziGraphyWpf_MouseDown;

        }

        private void HanziGraphyWpf_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// A click on the canvas stops any playing sound and replays the whole animation from the
        /// first character.
        /// </summary>
        private void CanvasHz_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_waveOut != null)
            {
                _waveOut.Stop();
            }
            _isSameStroke = false;
            StartTimer();
        }

        /// <summary>
        /// Reuses the single infoView: the list is cleared and the same control is added again with
        /// the new text, scrolled to the top.
        /// </summary>
        private void updateLabelSize(string str)
        {
            HonorScrollerView.ScrollToTop();

            if (HonorStuContainer.Items.Count > 0)
            {
                HonorStuContainer.Items.Clear();
            }

            infoView.setHonorInfo(str);
            HonorStuContainer.Items.Add(infoView);
        }

        /// <summary>
        /// Restarts from the first character when strokebin has data. ReleaseCurrentResource
        /// replaces the timer first, so the Tick handler below is attached to a fresh timer once
        /// and not stacked on the old one.
        /// </summary>
        private void StartTimer()
        {
            if (strokebin != null && strokebin.Count > 0)
            {
                _currentStrokeIndex = 0;
                _isContinue = true;
                ReleaseCurrentResource();
                _strokes = ReadFile(strokebin[_currentStrokeIndex]);
                _strokeIndex = 0;
                _mCurPointIndex = 0;
                _timer.Tick += _timer_Tick;
                _timer.Interval = 800;
                _mCurPoint = _strokes[_strokeIndex].points;
                _timer.Enabled = true;
            }
        }

        /// <summary>
        /// Runs one animation step. When all strokes of a character are done, it moves to the next
        /// strokebin entry, clears the canvas and waits 1000 ms, or stops after the last entry or
        /// when _isContinue is false. Otherwise it plots up to 160 points at 100 ms per tick. When
        /// a stroke runs out it advances _strokeIndex and returns with an 800 ms pause. A stroke of
        /// 200 points takes two drawing ticks, 160 then 40, and a third tick finds it exhausted.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            UpdateWordColor(_currentStrokeIndex);
            if (_strokeIndex >= _strokes.Length)
            {
                _currentStrokeIndex++;
                if (_currentStrokeIndex >= strokebin.Count || !_isContinue)
                {
                    _timer.Enabled = false;
                    _currentStrokeIndex = 0;
                    return;
                }
#region 处理上次显示完毕的字形

                this.canvasHz.Children.Clear();
#endregion

                _strokes = ReadFile(strokebin[_currentStrokeIndex]);
                _strokeIndex = 0;
                _mCurPointIndex = 0;
                _isSameStroke = false;
                _mCurPoint = _strokes[_strokeIndex].points;
                _timer.Interval = 1000;         //间隔时间
            }
            int x;
            int y;
            // strokeIndex selects the sound file for this stroke, as in StrokeSoundPath +
            // strokeIndex + ".mp3".
            int strokeIndex = _strokes[_strokeIndex].strokeIndex;

            if (!_isSameStroke)
            {
                _isSameStroke = true;
                PlayStrokeSound(strokeIndex);
            }
            for (int i = 0; i < PointSegment; i++)
            {
                if (_mCurPointIndex >= _mCurPoint.Length)
                {
                    _strokeIndex++;
                    _timer.Interval = 800;         //间隔时间
                    if (_strokeIndex < _strokes.Length)
                    {
                        _mCurPoint = _strokes[_strokeIndex].points;
                    }
                    _mCurPointIndex = 0;
                    _isSameStroke = false;
                    return;
                }
                _timer.Interval = 100;         //间隔时间   //达到重画
                x = _mCurPoint[_mCurPointIndex].X;
                y = _mCurPoint[_mCurPointIndex].Y;
                Ellipse ellipse = new Ellipse();
                ellipse.Height = 2;
                ellipse.Width = 2;
                // Points are in the decoded stroke's own coordinates; the margin shifts them by
                // the centring offsets computed in the constructor.
                ellipse.Margin = new Thickness(x + _offsetX, y + _offsetY, 0, 0);
                ellipse.Stroke = new SolidColorBrush(Colors.Black);
                this.canvasHz.Children.Add(ellipse);
                _mCurPointIndex++;
            }
        }

        /// <summary>
        /// Draws the label at index in the checked colour and the other three in the disabled
        /// colour; any other index leaves the colours unchanged.
        /// </summary>
        private void UpdateWordColor(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        word1.Foreground = new SolidColorBrush(colorChecked);
                        word2.Foreground = new SolidColorBrush(colorDisable);
                        word3.Foreground = new SolidColorBrush(colorDisable);
                        word4.Foreground = new SolidColorBrush(colorDisable);

                    }
                    break;
                case 1:
                    {
                        word1.Foreground = new SolidColorBrush(colorDisable);
                        word2.Foreground = new SolidColorBrush(colorChecked);
                        word3.Foreground = new SolidColorBrush(colorDisable);
                        word4.Foreground = new SolidColorBrush(colorDisable);

                    }
                    break;
                case 2:
                    {
                        word1.Foreground = new SolidColorBrush(colorDisable);
                        word2.Foreground = new SolidColorBrush(colorDisable);
                        word3.Foreground = new SolidColorBrush(colorChecked);
                        word4.Foreground = new SolidColorBrush(colorDisable);

                    }
                    break;
                case 3:
                    {
                        word1.Foreground = new SolidColorBrush(colorDisable);
                        word2.Foreground = new SolidColorBrush(colorDisable);
                        word3.Foreground = new SolidColorBrush(colorDisable);
                        word4.Foreground = new SolidColorBrush(colorChecked);
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Clears the drawing and swaps in a new, disabled timer with no Tick handler, so the old
        /// timer can no longer fire.
        /// </summary>
        private void ReleaseCurrentResource()
        {
            this.canvasHz.Children.Clear();
            _timer.Dispose();
            _timer = null;
            _timer = new System.Windows.Forms.Timer();

        }

        /// <summary>
        /// Opens the stroke's mp3 and plays it through _waveOut, creating a new one if
        /// StopPlaySound had disposed it. The work runs through Action.BeginInvoke, so the try
        /// block here only covers starting that call.
        /// </summary>
        private void PlayStrokeSound(int strokeIndex)
        {
            try
            {
                new Action(() =>
                {
                    FileStream fs = System.IO.File.OpenRead(Configuration.StrokeSoundPath + strokeIndex + ".mp3");
                    _rdr = new Mp3FileReader(fs);

                    if (_waveOut == null)
                    {
                        _waveOut = new WaveOut();
                    }
                    _waveOut.Init(_rdr);
                    _waveOut.Play();
                }).BeginInvoke(null, null);
            }
            catch (Exception ex)
            {
                AppEn.Log("play stroke error:" + ex);
            }
        }

        /// <summary>
        /// Disposes the output device and the reader and nulls both, so later calls see null and
        /// create new ones.
        /// </summary>
        private void StopPlaySound()
        {
            if (_waveOut != null)
            {
                _waveOut.Stop();
                _waveOut.Dispose();
                _waveOut = null;
            }
            if (_rdr != null)
            {
                _rdr.Dispose();
                _rdr = null;
            }
        }

        private void DrawPath(Graphics g)
        {
            if (_cavan == null || _strokes == null || _strokes.Length == 0)
                return;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.CompositingQuality = CompositingQuality.HighQuality;

            if (_cavan != null)
                g.DrawImage(_cavan, 0, 0);
        }

        /// <summary>
        /// 16进制文本转byte数组
        /// </summary>
        private byte[] StrToToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";

            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        /// <summary>
        /// Decodes one strokebin entry. The hex bytes are passed through
        /// HzBihuaBack.GetNewBiHuaByteBack. The stroke count is read as 4 little-endian bytes at
        /// offset 16, and stroke records start at offset 24. Each record takes pointNum*2+6 bytes,
        /// so a 3-point stroke moves the offset on by 12.
        /// </summary>
        private StrokeInfo[] ReadFile(string str)
        {
            byte[] buff = StrToToHexByte(str);
            byte[] returnBuff = HzBihuaBack.GetNewBiHuaByteBack(buff);

            int readOffset = 24;
            int strokeNum = ReadBufferToNum(returnBuff, 16, 4);
            StrokeInfo[] strokeInfo = new StrokeInfo[strokeNum];
            // A one-element array lets getStroke hand back the point count it read, which the loop
            // needs to find the next record.
            int[] pointNumCnt = new int[1];
            for (int i = 0; i < strokeNum; i++)
            {
                strokeInfo[i] = getStroke(returnBuff, readOffset, pointNumCnt);
                readOffset += (pointNumCnt[0] * 2 + 6);
            }
            return strokeInfo;

        }

        /// <summary>
        /// Reads one stroke record at offset. It holds a one-byte serial number, also kept as
        /// strokeIndex, then a 2-byte point count at offset+1. From offset+4 come one byte of x and
        /// one byte of y per point, so each coordinate is 0-255.
        /// </summary>
        private StrokeInfo getStroke(byte[] strokesBuf, int offset, int[] pointNumCnt)
        {
            StrokeInfo strokeInfo = new StrokeInfo();
            strokeInfo.serialNumber = ReadBufferToNum(strokesBuf, offset, 1);
            strokeInfo.strokeIndex = (int)strokesBuf[offset] & 0xFF;

            // Only serialNumber is remapped; strokeIndex keeps the raw byte.
            if (strokeInfo.serialNumber == 30)
            {
                strokeInfo.serialNumber = 28;
            }

            int pointNum = ReadBufferToNum(strokesBuf, offset + 1, 2);
            strokeInfo.points = new Point[pointNum];
            for (int i = 0; i < pointNum; i++)
            {
                strokeInfo.points[i] =
                    new Point(ReadBufferToNum(strokesBuf, offset + 4 + i * 2, 1),
                              ReadBufferToNum(strokesBuf, offset + 4 + i * 2 + 1, 1));
            }
            pointNumCnt[0] = pointNum;
            return strokeInfo;
        }
        /// <summary>
        /// Stops and disposes the timer and the audio objects when the window closes, so no tick or
        /// sound runs afterwards.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {

            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
            }
            StopPlaySound();

            base.OnClosed(e);
        }
        /**
	 * 把n字节数组转成整数
	 * 
	 * 会修正v的字节顺序
	 */
        public static int ReadBufferToNum(byte[] buff, int off, int n)
        {
            int v = 0;
            int i = off + (n - 1);
            for (; n-- > 0; --i)
            {
                v <<= 8;
                v += buff[i] & 0xff;
            }
            return v;
        }

        /**
	 * 把n字节数组转成整数
	 * 
	 * 会修正v的字节顺序
	 */
        public int ByteToNum(byte[] buff, int off, int n)
        {
            int v = 0;
            int i = off + (n - 1);
            for (; n-- > 0; --i)
            {
                v <<= 8;
                v += buff[i] & 0xff;
            }
            return v;
        }

        /// <summary>
        /// Stops the timer and sound and clears the canvas before closing; OnClosed then disposes
        /// the new timer and the audio.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            _timer.Enabled = false;
            if (_waveOut != null)
            {
                _waveOut.Stop();
            }
            ReleaseCurrentResource();
            this.Close();
        }

        private void Word1MouseDown(object sender, MouseButtonEventArgs e)
        {
            ReviewSelect(0);
        }

        private void Word2MouseDown(object sender, MouseButtonEventArgs e)
        {
            ReviewSelect(1);
        }

        private void Word3MouseDown(object sender, MouseButtonEventArgs e)
        {
            ReviewSelect(2);
        }


        private void Word4MouseDown(object sender, MouseButtonEventArgs e)
        {
            ReviewSelect(3);
        }

        /// <summary>
        /// Replays only the clicked character. Clearing _isContinue makes _timer_Tick stop once
        /// this character is done. An index at or beyond strokebin.Count is not checked here.
        /// </summary>
        private void ReviewSelect(int index)
        {
            _isContinue = false;
            _timer.Enabled = false;
            _currentStrokeIndex = index;
            this.canvasHz.Children.Clear();
            _strokes = ReadFile(strokebin[_currentStrokeIndex]);
            _strokeIndex = 0;
            _mCurPointIndex = 0;
            _mCurPoint = _strokes[_strokeIndex].points;
            _timer.Enabled = true;


        }

        /// <summary>
        /// Replaces the content of an open window; ShowStrokebin restarts the animation with the
        /// new data.
        /// </summary>
        internal void UpdateCharacter(object hanziData, string hanzi, bool isCharacter)
        {
            ShowStrokebin(hanziData, hanzi,isCharacter);
        }
    }
}
