using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using GenericUtilities;

namespace CommonControls
{
    /// <summary>
    /// Collects the input symbols of a rule before it runs. Setting CompileResult (the compiler
    /// XML) fills one row per distinct "${...}" symbol of //compiler/symbols/frame/symbol, in
    /// document order. Each row takes a typed value and, optionally, a file that supplies the
    /// value instead. OK builds Symbols from the rows.
    /// </summary>
    public partial class frmSetSymbolValues : Form
    {
        string _compileResult = string.Empty;
        List<RuleSymbol> _symbols = new List<RuleSymbol>();

        public frmSetSymbolValues()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The rows are filled here, so the grid is ready before the form is shown.
        /// </summary>
        public string CompileResult
        {
            get { return _compileResult; }
            set
            {
                _compileResult = value ?? string.Empty;
                _fillSymbols();
            }
        }

        /// <summary>
        /// Built by OK: one symbol per row, ID the row index, Name as in the XML (such as
        /// "${order}"), Value the typed text ("" when empty) and ExternalSourceName the file path
        /// when one was given. Empty until OK.
        /// </summary>
        public List<RuleSymbol> Symbols
        {
            get { return _symbols; }
        }

        /// <summary>
        /// Text that does not parse leaves the grid empty.
        /// </summary>
        private void _fillSymbols()
        {
            gridSymbols.Rows.Clear();
            if (_compileResult.Length == 0)
                return;

            XmlHelper xh = new XmlHelper();
            try
            {
                xh.LoadXml(_compileResult);
            }
            catch (XmlException)
            {
                return;
            }

            HashSet<string> seen = new HashSet<string>();
            foreach (XmlNode symbol in xh.XML.SelectNodes("//compiler/symbols/frame/symbol"))
            {
                string name = xh.GetStringAttr(symbol, "", "name", false);
                if (!name.StartsWith("${") || !seen.Add(name))
                    continue;
                int rowIndex = gridSymbols.Rows.Add();
                gridSymbols.Rows[rowIndex].Cells["gridColSymbolName"].Value = name;
                gridSymbols.Rows[rowIndex].Cells["gridColSymbolValue"].Value = string.Empty;
                gridSymbols.Rows[rowIndex].Cells["gridColSymbolFile"].Value = string.Empty;
            }
        }

        private static string _cellText(DataGridViewRow row, string column)
        {
            return Utilities.GetStringValue(row, column) ?? string.Empty;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited.
            gridSymbols.EndEdit();

            List<RuleSymbol> symbols = new List<RuleSymbol>();
            foreach (DataGridViewRow row in gridSymbols.Rows)
            {
                RuleSymbol symbol = new RuleSymbol(row.Index.ToString(),
                    _cellText(row, "gridColSymbolName"), _cellText(row, "gridColSymbolValue"));
                string file = _cellText(row, "gridColSymbolFile").Trim();
                if (file.Length > 0)
                    symbol.ExternalSourceName = file;
                symbols.Add(symbol);
            }
            _symbols = symbols;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
