/*
 * Static helpers for building, loading, serialising and querying System.Xml documents, plus a
 * pipeline that turns loose HTML into well-formed XHTML. CreateXHtml wraps the HTML in an html
 * root and parses it with SgmlReader against the bundled HTML DTD under a lock. It then rewrites
 * the result through XHtmlTextWriter and loads it; PrepareHtml and FindElementsBySpecificAttribute
 * build on it. Detached elements are created in the shared factoryDoc and imported into the target
 * document when appended. The loaders turn off XmlResolver, and WriteDocTo is the one serialiser
 * behind the save and to-string helpers.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using NLog;
using Sgml;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils.Cash;
using ZalmeLin.Framework.CommonUtils.Exceptions;
using ZalmeLin.Framework.CommonUtils.Xslt;

namespace ZalmeLin.Framework.CommonUtils {
    public static class XmlUtils {
        /// <summary>
        /// Numeric character references for a non-breaking space and an apostrophe, for use in
        /// markup strings.
        /// </summary>
        public static readonly string Nbsp = "&#160;";
        public static readonly string Apostrophe = "&#39;";
        private const string DATA_TAG = "_encryptedData";
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(XmlUtils));
        /// <summary>
        /// Owner of the nodes made by CreateTextElement, CreateElement(string) and
        /// CreateCDataSection; such nodes must be imported before joining another document, which
        /// AppendElement and AppendNode do.
        /// </summary>
        private static XmlDocument factoryDoc = CreateDocument();
        /// <summary>
        /// Shared default exposed and replaceable through HtmlOwnerForPublish.
        /// </summary>
        private static IHtmlOwner htmlOwnerForPublish = new ZalmeLin.Framework.HtmlEditorService.DefaultHtmlOwner();
        /// <summary>
        /// Shared by the cached DTD and every SgmlReader; all use of it goes through the lock in
        /// CreateXhtmlStrictly(string).
        /// </summary>
        private static NameTable htmlNameTable = new NameTable();
        private static SgmlDtd htmlDtd = null;
        private static XmlDocument CreateDocument() {
            XmlDocument xmlDoc = new XmlDocument();
            return xmlDoc;
        }

        /// <summary>
        /// Embedded stylesheet that PrepareHtml applies to the XHTML.
        /// </summary>
        private static XslTransform ImageInTextTransformXslt {
            get { return GetXslt("ZalmeLin.Framework.CommonUtils.process-html.xslt"); }
        }

        /// <summary>
        /// Passes the resource name and this class's assembly to XmlDocumentCash.Put, and that
        /// result, under the same name, to XsltTransformCash.Put.
        /// </summary>
        private static XslTransform GetXslt(string fileName) {
            return XsltTransformCash.Put(fileName, XmlDocumentCash.Put(fileName, typeof (XmlUtils).Assembly), null);
        }

        /// <summary>
        /// Any failure in conversion or loading is logged together with the input HTML and rethrown
        /// as HtmlFormatException wrapping the original exception.
        /// </summary>
        public static XmlDocument CreateXHtml(string html) {
            try {
                string content = CreateXhtmlStrictly(html);
                XmlDocument xhtml = new XmlDocument();
                xhtml.LoadXml(content);
                return xhtml;
            }
            catch(Exception ex) {
                Logger.WarnException("CreateXHtml Failed.", ex);
                Logger.Warn("CreateXHtml html is {0}", html);
                throw new HtmlFormatException(ex.Message, ex);
            }
        }

        private static string CreateXhtmlStrictly(string html) {
            // NameTable is not safe for concurrent writes, and the lazy load in HtmlDtd has no
            // guard of its own, so both run under this lock.
            lock (htmlNameTable) {
                return CreateXhtmlStrictly(html, HtmlDtd);
            }
        }

        /// <summary>
        /// The HTML DTD that comes with SgmlReader, read once: naming the doc type alone doesn't load it.
        /// </summary>
        private static SgmlDtd HtmlDtd {
            // Parsed once into htmlDtd using htmlNameTable, so later conversions reuse it.
            get {
                if (htmlDtd == null) {
                    using (StreamReader reader = new StreamReader(typeof (SgmlReader).Assembly.GetManifestResourceStream("Html.dtd"))) {
                        htmlDtd = SgmlDtd.Parse(null, "HTML", reader, null, null, htmlNameTable);
                    }
                }
                return htmlDtd;
            }
        }

        private static string CreateXhtmlStrictly(string html, SgmlDtd dtd) {
            // A single root lets fragments with several top-level nodes or bare text parse as one
            // document; "a<br>b" becomes an html element holding text, a self-closed br and text.
            html = "<html>" + html + "</html>";
            SgmlReader sgmlReader = new SgmlReader(htmlNameTable);
            sgmlReader.Dtd = dtd;
            sgmlReader.DocType = "html";

            StringReader s = new StringReader(html);
            sgmlReader.InputStream = s;
            // Names are lower-cased, which the void-element list in XHtmlTextWriter and tag
            // lookups such as FindElementsBySpecificAttribute depend on.
            sgmlReader.CaseFolding = CaseFolding.ToLower;

            StringWriter sw = new StringWriter();
            XmlWriter writer = new XHtmlTextWriter(sw);

            // The first Read positions the reader; each WriteNode then copies one node or subtree
            // and leaves the reader on the next unwritten node, so the loop ends at EOF.
            sgmlReader.Read();
            while (!sgmlReader.EOF) {
                writer.WriteNode(sgmlReader, true);
            }
            // Closing the writer also closes sw, whose ToString still returns the buffered text.
            writer.Close();
            return sw.ToString();
        }

        /// <summary>
        /// Returns null and appends nothing when text is null, because CreateTextElement then
        /// returns null.
        /// </summary>
        public static XmlElement AppendTextElement(this XmlElement parent, string name, string text) {
            XmlElement textElement = CreateTextElement(name, text);
            return AppendElement(parent, textElement);
        }

        /// <summary>
        /// newChild itself is never moved: a node from the same document is cloned, one from
        /// another document such as factoryDoc is deep-imported, and the appended copy is returned.
        /// </summary>
        public static XmlElement AppendElement(this XmlElement parent, XmlElement newChild) {
            if (newChild == null) return null; 

            XmlElement elementToAdd = parent.OwnerDocument == newChild.OwnerDocument ?
                (XmlElement) newChild.Clone() :
                (XmlElement) parent.OwnerDocument.ImportNode(newChild, true);
            parent.AppendChild(elementToAdd);
            return elementToAdd;
        }

        /// <summary>
        /// Converts the HTML with CreateXHtml, then applies the embedded stylesheet with htmlOwner
        /// reachable from it as an extension object under urn:htmlOwner, writing output through
        /// XHtmlTextWriter. Conversion errors propagate as HtmlFormatException; transform errors
        /// are logged with both the input and the XHTML and rethrown unchanged.
        /// </summary>
        public static string PrepareHtml(string html, IHtmlOwner htmlOwner) {
            XmlDocument xhtml = CreateXHtml(html);
            try {
                XsltTransformer xsltTransformer = new XsltTransformer();
                xsltTransformer.InitializeWriterOutput(typeof (XHtmlTextWriter));

                return xsltTransformer.Trasform(
                    xhtml,
                    ImageInTextTransformXslt,
                    new XsltTransformExtensionObject("urn:htmlOwner", htmlOwner)
                    );
            }
            catch(Exception ex) {
                Logger.WarnException("PrepareHtml Failed.", ex);
                Logger.Warn("html is {0}", html);
                Logger.Warn("xhtml is {0}", DocToString(xhtml));
                throw;
            }
        }

        /// <summary>
        /// Nothing is added when html is empty; otherwise the context's refreshed HTML is stored as
        /// a CDATA section in a new child element, so it is kept as text rather than parsed as
        /// markup.
        /// </summary>
        public static void AppendHtml(this XmlElement parent, string elementName, string html, ICmsGeneratorContext context) {
            if (StringUtils.IsEmpty(html)) {
                return;
            }
            XmlElement node = CreateElement(parent, elementName);
            string preparedHtml = context.RefreshManagedHtmlValues(html);
            node.AppendChild(node.OwnerDocument.CreateCDataSection(preparedHtml));
        }

        /// <summary>
        /// Skips elements that have neither content nor attributes.
        /// </summary>
        public static void AppendNotEmptyElement(XmlElement parent, XmlElement child) {
            if (child.InnerXml.Length > 0 || child.Attributes.Count > 0) {
                AppendElement(parent, child);
            }
        }

        /// <summary>
        /// Same copy rule as AppendElement, for any node type, but the copy is not returned.
        /// </summary>
        public static void AppendNode(XmlElement parent, XmlNode newChild) {
            if (newChild == null) return;

            if (parent.OwnerDocument == newChild.OwnerDocument) {
                parent.AppendChild(newChild.Clone());    
            } else {
                parent.AppendChild(parent.OwnerDocument.ImportNode(newChild, true));    
            }
        }

        /// <summary>
        /// name is an XPath relative to parent; a null parent or no match gives an empty string,
        /// otherwise the first match's text as trimmed by StringUtils.TrimSpace.
        /// </summary>
        public static string ReadTextElement(XmlNode parent, string name) {
            if (parent == null) return "";

            XmlNode node = parent.SelectSingleNode(name);
            string result = node != null ? StringUtils.TrimSpace(node.InnerText) : "";
            return result;
        }

        public static XmlElement CreateTextElement(string elementName, string text) {
            if (text == null) return null;

            XmlElement elem = factoryDoc.CreateElement(elementName);
            elem.AppendChild(factoryDoc.CreateTextNode(text));
            return elem;
        }

        public static XmlElement CreateElement(this XmlNode parent, string tagName) {
            XmlElement element = parent.OwnerDocument.CreateElement(tagName);
            parent.AppendChild(element);
            return element;
        }

        public static XmlElement CreateElement(string tagName) {
            return factoryDoc.CreateElement(tagName);
        }

        /// <summary>
        /// Asks a fresh XmlDocument to create the element and reports false when that throws
        /// XmlException.
        /// </summary>
        public static bool IsValidNodeName(string name) {
            XmlDocument doc = new XmlDocument();
            try {
                doc.CreateElement(name);
                return true;
            } catch (XmlException) {
                return false;
            }
        }

        public static XmlDocument LoadDocument(string fileName) {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops external DTDs and entities from being fetched during loading;
            // StringToDoc and BytesToDoc do the same.
            doc.XmlResolver = null;
            doc.Load(fileName);
            return doc;
        }

        public static XmlDocument StringToDoc(string xml) {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            return doc;
        }

        public static XmlDocument BytesToDoc(byte[] contents) {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            MemoryStream stream = new MemoryStream(contents);
            doc.Load(stream);
            return doc;
        }

        /// <summary>
        /// Overwrites the file as UTF-8; WriteDocTo closes the writer and, with it, the file.
        /// </summary>
        public static void SaveDocument(XmlDocument doc, string fileName) {
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8);
            WriteDocTo(doc, sw);
        }

        public static void SaveDocument(XmlDocument doc, string fileName, string password) {
            XmlDocument encodedDoc = doc;
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8);
            WriteDocTo(encodedDoc, sw);
        }

        public static string DocToString(XmlDocument doc) {
            using (StringWriter sw = new StringWriter()) {
                WriteDocTo(doc, sw);
                return sw.ToString();
            }
        }

        public static string ElementToString(XmlElement elem) {
            return DocToString(ElementToDocument(elem));
        }

        /// <summary>
        /// Writes the document's children without added indentation; closing xmlTextWriter also
        /// closes tw, so tw takes no further writes.
        /// </summary>
        public static void WriteDocTo(XmlDocument doc, TextWriter tw) {
            XmlTextWriter xmlTextWriter = new XmlTextWriter(tw);
            xmlTextWriter.Formatting = Formatting.None;
            doc.WriteContentTo(xmlTextWriter);
            xmlTextWriter.Flush();
            xmlTextWriter.Close();
        }

        /// <summary>
        /// Only the first node matching the XPath is cleared, and RemoveAll drops its attributes as
        /// well as its children.
        /// </summary>
        public static void DeleteNodeChildren(XmlNode parent, string nodeName) {
            XmlNode node = parent.SelectSingleNode(nodeName);
            if (node != null) {
                node.RemoveAll();
            }
        }

        public static XmlDocument CreateDocument(string rootName) {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(rootName));
            return doc;
        }

        /// <summary>
        /// Arguments are name/value pairs, e.g. ("id", "a", "class", "b") sets id="a" and
        /// class="b"; an odd count throws IndexOutOfRangeException when the last value is read.
        /// </summary>
        public static void AddAttributes(this XmlElement element, params string[] attributes) {
            for (int i = 0; i < attributes.Length; i += 2) {
                string name = attributes[i];
                string value = attributes[i + 1];
                element.SetAttribute(name, value);
            }
        }

        /// <summary>
        /// Builds an xml root with one object element per argument. byte, sbyte, short, ushort, int
        /// and uint are typed "integer". long, ulong, decimal, float and double become "float"
        /// after conversion to double and StringUtils.FormatDouble, and DateTime becomes "datetime"
        /// via StringUtils.FormatDateTime. Anything else is a "string" from ToString, so (5, "a")
        /// gives an integer 5 and a string a, and a null argument throws on ToString.
        /// </summary>
        public static string EncodeObjectValues(params object[] objectValues) {
            XmlDocument doc = CreateDocument("xml");
            foreach (object objectValue in objectValues) {
                string value = objectValue.ToString();
                string type = "string";
                if (objectValue is byte || objectValue is sbyte || objectValue is short || objectValue is ushort || objectValue is int || objectValue is uint) {
                    value = "" + objectValue;
                    type = "integer";
                } else if (objectValue is long || objectValue is ulong || objectValue is long || objectValue is ulong || objectValue is decimal || objectValue is float || objectValue is double) {
                    value = StringUtils.FormatDouble(Convert.ToDouble(objectValue));
                    type = "float";
                } else if (objectValue is DateTime) {
                    value = StringUtils.FormatDateTime((DateTime) objectValue);
                    type = "datetime";
                }
                XmlElement elem = AppendTextElement(doc.DocumentElement, "object", value);
                elem.SetAttribute("type", type);
            }
            return DocToString(doc);
        }

        public static string GetAttribute(XmlElement element, string attrName) {
            return GetAttribute(element, attrName, "");
        }

        /// <summary>
        /// A null element or a missing attribute yields defValue.
        /// </summary>
        public static string GetAttribute(XmlElement element, string attrName, string defValue){
            return HasAttribute(element, attrName) ? element.Attributes[attrName].Value : defValue;
        }

        public static bool HasAttribute(XmlElement element, string attrName) {
            return element != null && element.Attributes[attrName] != null;
        }

        public static XmlCDataSection CreateCDataSection(string data) {
            return factoryDoc.CreateCDataSection(data);
        }

        public static void AppendNodes(this XmlElement parent, XmlNodeList nodes) {
            foreach (XmlNode node in nodes) {
                AppendNode(parent, node);
            }
        }

        public static XmlDocument ElementToDocument(XmlElement elem) {
            if (elem == null) return null;

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(elem.Clone(), true));
            return doc;
        }

        /// <summary>
        /// Process-wide: a value set here is seen by every caller.
        /// </summary>
        public static IHtmlOwner HtmlOwnerForPublish {
            get { return htmlOwnerForPublish; }
            set { htmlOwnerForPublish = value; }
        }

        /// <summary>
        /// Only checks for a '&lt;' anywhere, so "a &lt; b" counts as markup.
        /// </summary>
        public static bool IsPlainText(string html) {
            const string xmlTag = "<";
            return html.IndexOf(xmlTag) < 0;
        }

        public static void AppendBoolElement(this XmlElement parent, string name, bool value) {
            AppendTextElement(parent, name, value ? "true" : "false");
        }

        public static void AppendIntElement(this XmlElement parent, string name, int value) {
            AppendTextElement(parent, name, "" + value);
        }

        /// <summary>
        /// Returns null, not an empty array, when nothing matches.
        /// </summary>
        public static XmlElement FindFirstElementBySpecificAttribute(
            string htmlDoc,
            string[] tags,
            string attributeName,
            string attributeValue) {
            XmlElement result = null;
            XmlElement[] foundElements = FindElementsBySpecificAttribute(
                htmlDoc, tags, attributeName, attributeValue, true);
            if (foundElements != null && foundElements.Length > 0) {
                result = foundElements[0];
            }
            return result;
        }

        /// <summary>
        /// Parses htmlDoc with CreateXHtml, then scans tags in the given order and keeps elements
        /// whose attribute contains attributeValue as a substring. Tag names must be lower-case,
        /// since the conversion folds them, and with stopByFirst both loops end at the first hit.
        /// An absent attribute reads as an empty string, so an empty attributeValue matches every
        /// element of the listed tags. The result is an array, empty when nothing matches.
        /// </summary>
        public static XmlElement[] FindElementsBySpecificAttribute(
            string htmlDoc,
            string[] tags,
            string attributeName,
            string attributeValue,
            bool stopByFirst) {
            XmlElement[] elements = new XmlElement[0];
            ArrayList foundElements = new ArrayList();
            XmlDocument doc = CreateXHtml(htmlDoc);
            foreach (string tag in tags) {
                XmlNodeList nodeList = doc.GetElementsByTagName(tag);
                foreach (XmlElement element in nodeList) {
                    string styleValue = element.GetAttribute(attributeName);
                    if (styleValue != null && styleValue.IndexOf(attributeValue) != -1) {
                        foundElements.Add(element);
                        if (stopByFirst) {
                            break;
                        }
                    }
                }
                if (stopByFirst && foundElements.Count > 0) {
                    break;
                }
            }
            if (foundElements.Count > 0) {
                elements = new XmlElement[foundElements.Count];
                foundElements.CopyTo(elements);
            }
            return elements;
        }

        /// <summary>
        /// The element is added even when xml is empty; otherwise xml is parsed as markup into it
        /// and must be well-formed.
        /// </summary>
        public static void AppendXml(XmlElement parent, string elementName, string xml) {
            XmlElement node = CreateElement(parent, elementName);
            if(StringUtils.IsEmpty(xml)) {
                return;
            }
            node.InnerXml = xml;
        }
    }
}
