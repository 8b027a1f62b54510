// Replacement for the maker's GenericUtilities library (not available): reads values and
// attributes relative to a node of an XML document.
using System;
using System.Globalization;
using System.Xml;

namespace GenericUtilities
{
    public class XmlHelper
    {
        private XmlDocument _xml = new XmlDocument();

        public XmlDocument XML
        {
            get { return _xml; }
        }

        public void LoadXml(string text)
        {
            _xml = new XmlDocument();
            _xml.XmlResolver = null;
            _xml.LoadXml(text);
        }

        /// <summary>
        /// The attribute of the node found at path ("" is the node itself); a missing required
        /// one throws, else "" is returned.
        /// </summary>
        public string GetStringAttr(XmlNode node, string path, string attribute, bool required)
        {
            XmlNode target = _find(node, path);
            XmlAttribute attr = target == null || target.Attributes == null ? null : target.Attributes[attribute];
            if (attr == null && required)
                throw new Exception(string.Format("attribute [{0}] is missing at [{1}]", attribute, path));
            return attr == null ? string.Empty : attr.Value;
        }

        public double GetNumericAttr(XmlNode node, string path, string attribute, bool required)
        {
            string text = GetStringAttr(node, path, attribute, required);
            double value;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            if (required)
                throw new Exception(string.Format("attribute [{0}] at [{1}] is not a number", attribute, path));
            return 0;
        }

        public string GetStringValue(XmlNode node, string path, bool required)
        {
            XmlNode target = _find(node, path);
            if (target == null && required)
                throw new Exception(string.Format("value [{0}] is missing", path));
            return target == null ? string.Empty : target.InnerText;
        }

        private static XmlNode _find(XmlNode node, string path)
        {
            return string.IsNullOrEmpty(path) ? node : node.SelectSingleNode(path);
        }
    }
}
