// Replacement for the maker's GenericUtilities library (not available): name/value preferences
// kept in a file, one "name=value" line each.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GenericUtilities
{
    public class UserPreferences
    {
        private string _fileName;
        private Dictionary<string, string> _values = new Dictionary<string, string>();

        public UserPreferences(string fileName)
        {
            _fileName = fileName;
            if (!File.Exists(fileName))
                return;
            foreach (string line in File.ReadAllLines(fileName))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    _values[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }

        /// <summary>
        /// Null for a missing name.
        /// </summary>
        public string this[string name]
        {
            get { string value; return _values.TryGetValue(name, out value) ? value : null; }
            set { _values[name] = value; }
        }

        public void Save()
        {
            File.WriteAllLines(_fileName, _values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
