/*
 * Keeps a set of named string attributes as the attributes of a single "root" element inside a
 * private XmlDocument. FromXPath replaces the set with the attributes of an XPath node, and
 * CreateXPathIterator hands them back as an XPath node set, so values can move between XPath code
 * and plain name lookups.
 */
using System.Collections;
using System.Xml;
using System.Xml.XPath;


namespace ZalmeLin.Framework.HtmlEditorService
{
    public class XsltAttributeCollection : IHtmlAttributeCollection
    {
        /// <summary>
        /// The document's only element is the "root" element created in the constructor; every
        /// attribute in the collection is stored on it.
        /// </summary>
        XmlDocument attributeFactory = new XmlDocument();

        public XsltAttributeCollection()
        {
            attributeFactory.AppendChild(attributeFactory.CreateElement("root"));
        }

        public XmlElement AttributeElement
        {
            get
            {
                return attributeFactory.DocumentElement;
            }
        }

        public void Clear()
        {
            AttributeElement.RemoveAll();
        }


        /// <summary>
        /// Returns false and leaves the existing attributes untouched when the iterator has no
        /// current node; otherwise it returns true, even when the node has no attributes and the
        /// collection ends up empty.
        /// </summary>
        public bool FromXPath(XPathNodeIterator attributes)
        {
            if (attributes.Current == null)
            {
                return false;
            }

            Clear();

            // Works on a clone so that moving onto the attributes does not shift the caller's
            // iterator position.
            XPathNavigator current = attributes.Current.Clone();

            if (current.MoveToFirstAttribute())
            do
            {
                // SetAttribute overwrites an earlier value with the same name, so a repeated name
                // keeps its last value.
                AttributeElement.SetAttribute(current.Name, current.Value);
            }
            while (current.MoveToNextAttribute());

            return true;
        }

        public XPathNodeIterator CreateXPathIterator()
        {
            return attributeFactory.CreateNavigator().Select("/root/@*");
        }


        public bool Contains(string attributeName)
        {
            return AttributeElement.HasAttribute(attributeName);
        }

        public string this[string attributeName]
        {
            get
            {
                // XmlElement.GetAttribute returns an empty string for a missing name, so use
                // Contains to tell a missing attribute from an empty value.
                return AttributeElement.GetAttribute(attributeName);
            }
            set
            {
                AttributeElement.SetAttribute(attributeName, value);
            }
        }

        public ICollection Names
        {
            get
            {
                ArrayList result = new ArrayList();

                foreach (XmlAttribute attr in AttributeElement.Attributes)
                {
                    result.Add(attr.Name);
                }

                return result;
            }
        }
    }
}
