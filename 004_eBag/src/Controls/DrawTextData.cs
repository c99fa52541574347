/*
 * Mutable holder for one piece of text to draw, with its font and target rectangle. The
 * parameterless constructor leaves every field at its default, and the three-argument one fills
 * all fields except the completion flag.
 */
namespace eBag.Controls
{
    using System.Drawing;

    public class DrawTextData
    {
        private string _text;
        private Font _font;
        private Rectangle _textRect;
        /// <summary>
        /// Neither constructor sets this, so it starts false until the setter is used.
        /// </summary>
        private bool _completed;

        public DrawTextData()
        {
        }

        public DrawTextData(string text, Font font, Rectangle textRect)
        {
            _text = text;
            _font = font;
            _textRect = textRect;
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public Rectangle TextRect
        {
            get { return _textRect; }
            set { _textRect = value; }
        }

        public bool Completed
        {
            get { return _completed; }
            set { _completed = value; }
        }
    }
}
