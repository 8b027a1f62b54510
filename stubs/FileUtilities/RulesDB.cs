// Replacement for the maker's FileUtilities library (not available): the rules store, kept in
// one XML file whose path the host gives, with the current user's access rights.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GenericUtilities;

namespace FileUtilities
{
    public class RulesUser
    {
        private HashSet<string> _rights;

        public RulesUser(IEnumerable<string> rights)
        {
            _rights = new HashSet<string>(rights ?? new string[0]);
        }

        /// <summary>
        /// True when the host gave the user that right; the flag is the maker's and changes
        /// nothing here.
        /// </summary>
        public bool HasAccessRight(string right, bool flag)
        {
            return _rights.Contains(right);
        }
    }

    public class RulesDB
    {
        private string _fileName;
        private List<string> _errors = new List<string>();

        public RulesDB(string fileName, params string[] rights)
        {
            _fileName = fileName;
            CurrentUser = new RulesUser(rights);
        }

        public RulesUser CurrentUser { get; private set; }

        /// <summary>
        /// Why the last call failed.
        /// </summary>
        public List<string> Errors
        {
            get { return _errors; }
        }

        public bool SaveNewFolder(GenericItem folder)
        {
            return _save("folder", folder, true);
        }

        public bool SaveFolder(GenericItem folder)
        {
            return _save("folder", folder, false);
        }

        public bool SaveRule(RuleDetail rule)
        {
            return _save("rule", rule, false);
        }

        /// <summary>
        /// Records the system status in the file.
        /// </summary>
        public bool UpdateSystemStatus(string status)
        {
            return _change(doc => doc.DocumentElement.SetAttribute("status", status));
        }

        /// <summary>
        /// Deletes the entry of a removed item; else inserts or updates it, refusing a second entry
        /// of the same kind and name under the same parent.
        /// </summary>
        private bool _save(string kind, GenericItem item, bool insertOnly)
        {
            return _change(doc =>
            {
                XmlElement entry = (XmlElement)doc.DocumentElement.ChildNodes.Cast<XmlNode>()
                    .FirstOrDefault(n => n is XmlElement && ((XmlElement)n).GetAttribute("id") == item.ItemID);
                if (item.Removed)
                {
                    if (entry != null)
                        doc.DocumentElement.RemoveChild(entry);
                    return;
                }
                if (entry != null && insertOnly)
                    throw new InvalidOperationException(string.Format("{0} [{1}] is already stored", item.TypeName, item.ItemName));
                foreach (XmlElement other in doc.DocumentElement.GetElementsByTagName(kind))
                    if (other != entry && other.GetAttribute("parent") == (item.ParentID ?? "") && other.GetAttribute("name") == item.ItemName)
                        throw new InvalidOperationException(string.Format("{0} named [{1}] already exists in this folder", item.TypeName, item.ItemName));
                if (entry == null)
                    entry = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(kind));
                entry.SetAttribute("id", item.ItemID);
                entry.SetAttribute("root", item.RootID);
                entry.SetAttribute("parent", item.ParentID ?? "");
                entry.SetAttribute("name", item.ItemName);
                entry.SetAttribute("description", item.Description);
                RuleDetail rule = item as RuleDetail;
                if (rule != null)
                    entry.InnerText = rule.Script;
            });
        }

        private bool _change(Action<XmlDocument> change)
        {
            _errors.Clear();
            try
            {
                XmlDocument doc = new XmlDocument();
                if (File.Exists(_fileName))
                    doc.Load(_fileName);
                else
                    doc.AppendChild(doc.CreateElement("rules"));
                change(doc);
                doc.Save(_fileName);
                return true;
            }
            catch (Exception ex)
            {
                _errors.Add(ex.Message);
                return false;
            }
        }
    }
}
