// Replacement for the maker's GenericUtilities library (not available): the rows a
// CustomPropertyGrid shows.
using System.Collections.Generic;

namespace GenericUtilities
{
    public class CustomProperty
    {
        public CustomProperty(string name, object value, bool readOnly)
        {
            Name = name;
            Value = value;
            ReadOnly = readOnly;
        }

        public string Name { get; set; }
        public object Value { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class PropertyHelper
    {
        private List<CustomProperty> _items = new List<CustomProperty>();

        public List<CustomProperty> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// False while the grid loads its rows.
        /// </summary>
        public bool Ready { get; set; }

        public CustomProperty this[string name]
        {
            get { return _items.Find(p => p.Name == name); }
        }
    }
}
