// Replacement for the maker's GenericUtilities library (not available): splits a text into
// pieces.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GenericUtilities
{
    public class TokenString
    {
        private string _text;
        private List<string> _items = new List<string>();

        /// <summary>
        /// The flags of the maker's tokenizer are accepted as its callers pass them; splitting by
        /// line needs none of them.
        /// </summary>
        public TokenString(string text, params bool[] flags)
        {
            _text = text ?? string.Empty;
        }

        public bool CaseSensitive { get; set; }

        public List<string> Items
        {
            get { return _items; }
        }

        public string this[int index]
        {
            get { return _items[index]; }
        }

        /// <summary>
        /// Splits at \r\n or \n, keeping empty lines so indexes match line numbers; returns the
        /// count.
        /// </summary>
        public int SplitByLine()
        {
            _items = new List<string>(Regex.Split(_text, "\r?\n"));
            return _items.Count;
        }
    }
}
