/*
 * Holds one text selection's X and Y, text, line number, character index and length as an
 * immutable value: the constructor sets each field once, and each property only reads it back.
 */
namespace CommonControls
{
    public class TextSelectionInfo
    {
        private int _x;
        private int _y;
        private string _text;
        private int _lineNumber;
        private int _charIndex;
        private int _textLength;

        /// <summary>
        /// Arguments are stored as given, with no range or null checks.
        /// </summary>
        public TextSelectionInfo(int x, int y, string text, int lineNumber, int charIndex, int textLength)
        {
            _x = x;
            _y = y;
            _text = text;
            _lineNumber = lineNumber;
            _charIndex = charIndex;
            _textLength = textLength;
        }

        public int X
        {
            get { return _x; }
        }

        public int Y
        {
            get { return _y; }
        }

        public string Text
        {
            get { return _text; }
        }

        public int LineNumber
        {
            get { return _lineNumber; }
        }

        public int CharIndex
        {
            get { return _charIndex; }
        }

        public int TextLength
        {
            get { return _textLength; }
        }
    }
}
