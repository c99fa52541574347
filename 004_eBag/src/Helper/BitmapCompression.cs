using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace eBag.Helper
{
    public static class BitmapCompression
    {
        /// <summary>
        /// Saves an image as JPEG at the given quality (0-100)
        /// </summary>
        public static void SaveAsJpeg(Image img, string path, long quality)
        {
            ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                img.Save(path, jpeg, parameters);
            }
        }
    }
}
