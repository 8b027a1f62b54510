// Stand-in for the maker's StialRuntime rule engine (not available): reads a snapshot file
// (XML with //object/processInfo) back into a name -> value map.
using System;
using System.Collections;
using System.Xml;

namespace StialRuntime
{
    public class SnapshotTools
    {
        /// <summary>
        /// Returns a Hashtable of the child elements of the snapshot's object element other than
        /// processInfo: a leaf gives its text, an element with child elements a nested map, and a
        /// name seen twice an ArrayList of the values.
        /// </summary>
        public object Restore(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            XmlNode info = doc.SelectSingleNode("//object/processInfo");
            if (info == null) throw new FormatException(string.Format("'{0}' is not a snapshot: //object/processInfo is missing", file));
            return _readMap(info.ParentNode, info);
        }

        private static Hashtable _readMap(XmlNode parent, XmlNode skip)
        {
            Hashtable map = new Hashtable();
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element || child == skip) continue;
                object value = child.SelectSingleNode("*") != null ? (object)_readMap(child, null) : child.InnerText;
                if (!map.ContainsKey(child.Name))
                {
                    map.Add(child.Name, value);
                    continue;
                }
                ArrayList list = map[child.Name] as ArrayList;
                if (list == null)
                {
                    list = new ArrayList();
                    list.Add(map[child.Name]);
                    map[child.Name] = list;
                }
                list.Add(value);
            }
            return map;
        }
    }
}
