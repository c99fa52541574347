using System.Drawing;

namespace Eden.Share.Extensions
{
   /// <summary>
   /// Extensions that work with images
   /// </summary>
   public static class ImageExtension
   {
      /// <summary>
      /// Copies the region (x, y, width, height) of an image into a new bitmap
      /// </summary>
      public static Image Cut(this Image image, int x, int y, int width, int height)
      {
         var result = new Bitmap(width, height);
         using (Graphics g = Graphics.FromImage(result))
         {
            g.DrawImage(image, new Rectangle(0, 0, width, height), new Rectangle(x, y, width, height), GraphicsUnit.Pixel);
         }
         return result;
      }
   }
}
