/*
 * Shows a draggable window whose image is a QR code encoding the address passed to the
 * constructor. The constructor sizes and centres the window, then renders the code once into the
 * QRCode image. It also hooks mouse movement so that holding the left button drags the window. The
 * close button simply closes it.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using eBag.Extensions;
using ZXing;
using ZXing.Common;
using ZXing.Presentation;
using ZXing.QrCode.Internal;
using BarcodeWriter = ZXing.Presentation.BarcodeWriter;

namespace eBag.LineStreaming
{
    /// <summary>
    /// LiveSharedWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LiveSharedWindow : Window
    {
        public LiveSharedWindow(string liveAddr)
        {
            InitializeComponent();
            this.AutoResizeAndCenter();
            QRCode.Source = GetQRCode(liveAddr);
            MouseMove += LiveSharedWindow_MouseMove;
        }
        #region 拖拽移动窗口
        private void LiveSharedWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed) { DragMove(); }
        }
        #endregion

        #region 获取连麦地址的二维码
        private WriteableBitmap GetQRCode(string addr)
        {
            // A null or empty address returns null, which leaves the image with no source.
            if (!string.IsNullOrEmpty(addr))
            {
                // This produces a fixed 422×422 square bitmap, and Margin 0 asks the writer to add
                // no quiet border around the code.
                BarcodeWriter writer = new BarcodeWriter
                {
                    Format = BarcodeFormat.QR_CODE,
                    Options = new EncodingOptions
                    {
                        Width = 422,
                        Height = 422,
                        Margin = 0
                    }
                };
                // The UTF-8 hint lets non-ASCII characters in the address encode as UTF-8 bytes.
                // Level H is the highest QR error-correction level.
                writer.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
                writer.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);
                return writer.Write(addr);
            }

            return null;
        }
        #endregion

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
