using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using GenericUtilities;

namespace CommonControls
{
    /// <summary>
    /// Grid of the name/value rows of one watched symbol (properties of an object, items of an
    /// array, or public properties of a .NET value).
    /// </summary>
    public partial class SymbolWatcher : UserControl
    {
        private string _symbolName = string.Empty;

        public SymbolWatcher()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Name of the watched symbol; "" while the watcher is empty.
        /// </summary>
        public string SymbolName
        {
            get { return _symbolName; }
        }

        /// <summary>
        /// Shows the values of a symbol, one row per entry, sorted by key. Keys of the form "[n]"
        /// (array items) sort by their number, before other keys.
        /// </summary>
        public void UpdateSymbols(string symbolName, Hashtable values)
        {
            _symbolName = symbolName ?? string.Empty;
            gridValues.Rows.Clear();
            if (values == null) return;

            List<string> keys = new List<string>();
            foreach (object key in values.Keys)
                keys.Add((string)key);
            keys.Sort(_compareKeys);

            foreach (string key in keys)
            {
                int rowIndex = gridValues.Rows.Add();
                gridValues.Rows[rowIndex].Cells["gridColName"].Value = key;
                gridValues.Rows[rowIndex].Cells["gridColValue"].Value = Convert.ToString(values[key]);
            }
        }

        /// <summary>
        /// Empties the rows and the symbol name. closeAll is kept for the callers; both values
        /// clear the same way, as there is nothing else to close.
        /// </summary>
        public void Clear(bool closeAll)
        {
            _symbolName = string.Empty;
            gridValues.Rows.Clear();
        }

        private static int _compareKeys(string a, string b)
        {
            long na = _arrayIndex(a);
            long nb = _arrayIndex(b);
            if (na >= 0 && nb >= 0) return na.CompareTo(nb);
            if (na >= 0) return -1;
            if (nb >= 0) return 1;
            return string.CompareOrdinal(a, b);
        }

        /// <summary>
        /// The number n of a key "[n]", or -1 for any other key.
        /// </summary>
        private static long _arrayIndex(string key)
        {
            long n;
            if (key.Length > 2 && key[0] == '[' && key[key.Length - 1] == ']'
                && long.TryParse(key.Substring(1, key.Length - 2), out n) && n >= 0)
                return n;
            return -1;
        }

        private void SymbolWatcher_Load(object sender, EventArgs e)
        {
            Utilities.SetGridColors(gridValues, Utilities.GetUserSymbol("RS_GridSelectionColor"));
        }
    }
}
