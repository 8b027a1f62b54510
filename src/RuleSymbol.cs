namespace CommonControls
{
    /// <summary>
    /// A named value handed between the debugger and its dialogs: a row of the results grid (Name
    /// is the column, Value the text) or an input symbol of a rule (Name is the symbol, Value its
    /// typed value, ExternalSourceName the file that supplies it instead).
    /// </summary>
    public class RuleSymbol
    {
        private string _id;
        private string _name;
        private string _value;
        private string _externalSourceName = string.Empty;

        public RuleSymbol(string id, string name, string value)
        {
            _id = id;
            _name = name;
            _value = value;
        }

        public string ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Empty unless a file supplies the value.
        /// </summary>
        public string ExternalSourceName
        {
            get { return _externalSourceName; }
            set { _externalSourceName = value ?? string.Empty; }
        }
    }
}
