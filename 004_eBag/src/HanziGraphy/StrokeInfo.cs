using System.Drawing;

namespace eBag.HanziGraphy
{
    /// <summary>
    /// One stroke of a character as HanziGraphyWpf.getStroke reads it from a stroke record.
    /// </summary>
    public class StrokeInfo
    {
        /// <summary>
        /// Stroke number of the record; 30 is read as 28.
        /// </summary>
        public int serialNumber;

        /// <summary>
        /// Raw first byte of the record; names the sound file &lt;StrokeSoundPath&gt;&lt;strokeIndex&gt;.mp3.
        /// </summary>
        public int strokeIndex;

        /// <summary>
        /// Points of the stroke in glyph units (one byte each for x and y).
        /// </summary>
        public Point[] points;
    }
}
