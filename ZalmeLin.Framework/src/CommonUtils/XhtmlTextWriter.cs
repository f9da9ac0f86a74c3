/*
 * Adapts XmlTextWriter to write XHTML-style markup. Calls are forwarded to an indented inner
 * XmlTextWriter, but namespace prefixes are stripped from element, attribute and qualified names,
 * and doctype and processing instructions are dropped. A stack of open element names is pushed in
 * WriteStartElement and popped on either end call. It lets the writer close void HTML elements
 * such as br or img in short form and every other element with a full end tag, so an empty p still
 * becomes <p></p>. WriteNode and WriteAttributes copy a reader's content by calling these
 * overrides, so the same rules apply to copied nodes.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace ZalmeLin.Framework.CommonUtils
{
	public class XHtmlTextWriter : XmlWriter {
		private XmlTextWriter impl;
		/// <summary>
		/// Void HTML elements, the only ones closed in the short empty-element form; lookups are
		/// case-sensitive, so names must arrive lower-case to match.
		/// </summary>
		private static string[] EmptyElementsNames = new string[]{"area", "base", "basefont", "br", "img", "col", "frame", "hr", "input", "isindex", "link", "meta", "param"};
		private static IDictionary singleElementsNamesDictionary = null;
		/// <summary>
		/// Built on first use from EmptyElementsNames; only the keys are used, and every value is
		/// an empty string.
		/// </summary>
		private static IDictionary SingleElementsNamesDictionary {
			get {
				if (singleElementsNamesDictionary == null) {
					singleElementsNamesDictionary = new SortedList();
					foreach (string name in EmptyElementsNames)
						singleElementsNamesDictionary.Add(name, string.Empty);
				}
				return singleElementsNamesDictionary;
			}
		}
		/// <summary>
		/// Drops everything up to and including the last colon, e.g. "x:td" gives "td"; a name
		/// without a colon is returned unchanged.
		/// </summary>
		private static string NormalizeName(string name){
			int sepPos = name.LastIndexOf(':');
			return sepPos >= 0 ? name.Substring(sepPos + 1) : name;
		}

		public XHtmlTextWriter(TextWriter writer) : this(new XmlTextWriter(writer)){}

		public XHtmlTextWriter(Stream stream, System.Text.Encoding e) : this(new XmlTextWriter(stream, e)){}

		/// <summary>
		/// Names of the currently open elements, innermost on top; each WriteStartElement pushes
		/// one and each end call pops one, so starts and ends must be balanced.
		/// </summary>
		private Stack elementNames = new Stack();


		private XHtmlTextWriter(XmlTextWriter impl){
			this.impl = impl;
			impl.Formatting = Formatting.Indented;
		}

		/// <summary>
		/// True when the innermost open element is a void element; false when no element is open.
		/// </summary>
		private bool IsCurrentElementEmpty{
			get{
				return elementNames.Count > 0 && SingleElementsNamesDictionary.Contains(elementNames.Peek());
			}
		}

		public override WriteState WriteState {
			get {return impl.WriteState;}
		}

		public override XmlSpace XmlSpace {
			get {return impl.XmlSpace;}
		}

		public override string XmlLang {
			get {return impl.XmlLang;}
		}

		public override void WriteStartDocument() {
			impl.WriteStartDocument();
		}

		public override void WriteStartDocument(bool standalone) {
			impl.WriteStartDocument(standalone);
		}

		public override void WriteEndDocument() {
			impl.WriteEndDocument();
		}

		/// <summary>
		/// DOCTYPE nodes, including those WriteNode passes in, produce no output.
		/// </summary>
		public override void WriteDocType(string name, string pubid, string sysid, string subset) {}

		/// <summary>
		/// The prefix and namespace arguments are ignored, so every element is written without a
		/// namespace.
		/// </summary>
		public override void WriteStartElement(string prefix, string localName, string ns) {
			string normalizedName = NormalizeName(localName);
			impl.WriteStartElement(normalizedName);
			elementNames.Push(normalizedName);
		}

		/// <summary>
		/// XmlTextWriter.WriteEndElement writes the short form such as &lt;br /&gt; when the
		/// element has no content, while WriteFullEndElement always writes a separate end tag. The
		/// choice here depends only on the element name, not on which end method the caller used.
		/// </summary>
		private void SmartWriteEndElement(){
			if (IsCurrentElementEmpty) {
				impl.WriteEndElement();
			} else {
				impl.WriteFullEndElement();
			}
			elementNames.Pop();
		}

		public override void WriteEndElement() {
			SmartWriteEndElement();
		}

		public override void WriteFullEndElement() {
			SmartWriteEndElement();
		}

		/// <summary>
		/// The prefix is dropped and the namespace passed as null, so an attribute such as xml:lang
		/// is written as plain lang.
		/// </summary>
		public override void WriteStartAttribute(string prefix, string localName, string ns) {
			impl.WriteStartAttribute(NormalizeName(localName), null);
		}

		public override void WriteEndAttribute() {
			impl.WriteEndAttribute();
		}

		public override void WriteCData(string text) {
			impl.WriteCData(text);
		}

		public override void WriteComment(string text) {
			impl.WriteComment(text);
		}

		/// <summary>
		/// Processing instructions, and the XML declaration that WriteNode routes here, are
		/// dropped.
		/// </summary>
		public override void WriteProcessingInstruction(string name, string text) {}

		public override void WriteEntityRef(string name) {
			impl.WriteEntityRef(name);
		}

		public override void WriteCharEntity(char ch) {
			impl.WriteCharEntity(ch);
		}

		public override void WriteWhitespace(string ws) {
			impl.WriteWhitespace(ws);
		}

		public override void WriteString(string text) {
			impl.WriteString(text);
		}

		public override void WriteSurrogateCharEntity(char lowChar, char highChar) {
			impl.WriteSurrogateCharEntity(lowChar, highChar);
		}

		public override void WriteChars(char[] buffer, int index, int count) {
			impl.WriteChars(buffer, index, count);
		}

		public override void WriteRaw(char[] buffer, int index, int count) {
			impl.WriteRaw(buffer, index, count);
		}

		public override void WriteRaw(string data) {
			impl.WriteRaw(data);
		}

		public override void WriteBase64(byte[] buffer, int index, int count) {
			impl.WriteBase64(buffer, index, count);
		}

		public override void WriteBinHex(byte[] buffer, int index, int count) {
			impl.WriteBinHex(buffer, index, count);
		}

		public override void Close() {
			impl.Close();
		}

		public override void Flush() {
			impl.Flush();
		}
		public override string LookupPrefix(string ns) {
			return impl.LookupPrefix(ns);	
		}

		public override void WriteNmToken(string name) {
			impl.WriteNmToken(name);
		}

		public override void WriteName(string name) {
			impl.WriteName(name);
		}

		/// <summary>
		/// Writes only the local part as a plain name; the namespace is not looked up.
		/// </summary>
		public override void WriteQualifiedName(string localName, string ns) {
			impl.WriteName(NormalizeName(localName));
		}

		/// <summary>
		/// On an element or declaration, moves to the first attribute, recurses to copy all of
		/// them, then returns the reader to the element. On an attribute, copies that one and every
		/// following sibling; any other position throws XmlException. Default attributes are
		/// skipped unless defattr is true, and entity references inside values stay references
		/// while other value parts are written as escaped text.
		/// </summary>
		public override void WriteAttributes(XmlReader reader, bool defattr) {
			if (reader == null) {
				throw new ArgumentNullException("reader");
			} 

			if (reader.NodeType == XmlNodeType.Element || reader.NodeType == XmlNodeType.XmlDeclaration) {
				if (reader.MoveToFirstAttribute()) {
					WriteAttributes(reader, defattr);
					reader.MoveToElement();
				}
			} else if (reader.NodeType != XmlNodeType.Attribute) {
				throw new XmlException("Xml_InvalidPosition");
			} else {
				do {
					if (defattr || !reader.IsDefault) {
						WriteStartAttribute(reader.Prefix, reader.LocalName, reader.NamespaceURI);
						while (reader.ReadAttributeValue()) {
							if (reader.NodeType == XmlNodeType.EntityReference) {
								WriteEntityRef(reader.Name);
							} else {
								WriteString(reader.Value);
							}
						}
						WriteEndAttribute();
					}
				} while (reader.MoveToNextAttribute());
			}
		}

		/// <summary>
		/// Copies the current node and, for an element, its whole subtree, stopping on the first
		/// node after it. iDepth is the start depth, or -1 before the first read, in which case
		/// everything to the end is copied. For example, starting on &lt;p&gt; at depth 1, its
		/// children at depth 2 and the &lt;/p&gt; at depth 1 are written; the next sibling at depth
		/// 1 ends the loop and stays the reader's current, unwritten node.
		/// </summary>
		public override void WriteNode(XmlReader reader, bool defattr) {
			if (reader == null) {
				throw new ArgumentNullException("reader");
			}

			int iDepth = reader.NodeType == XmlNodeType.None ? -1 : reader.Depth;

			do {
				switch (reader.NodeType) {
				case XmlNodeType.Element: {
					WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
					WriteAttributes(reader, defattr);
					// A self-closed source element yields no EndElement node, so it is closed
					// here.
					if (reader.IsEmptyElement) {
						WriteEndElement();
					}
					break;
											  }
				case XmlNodeType.Text: {
					WriteString(reader.Value);
					break;
									   }
				case XmlNodeType.CDATA: {
					WriteCData(reader.Value);
					break;
										}
				case XmlNodeType.EntityReference: {
					WriteEntityRef(reader.Name);
					break;
												  }
				case XmlNodeType.ProcessingInstruction:
				case XmlNodeType.XmlDeclaration: {
					WriteProcessingInstruction(reader.Name, reader.Value);
					break;
												 }
				case XmlNodeType.Comment: {
					WriteComment(reader.Value);
					break;
										  }
				case XmlNodeType.DocumentType: {
					WriteDocType(reader.Name, 
						reader.GetAttribute("PUBLIC"), 
						reader.GetAttribute("SYSTEM"), 
						reader.Value);
					break;
											   }
				case XmlNodeType.SignificantWhitespace:										
				case XmlNodeType.Whitespace: {
					WriteWhitespace(reader.Value);
					break;
											 }
				case XmlNodeType.EndElement: {
					WriteFullEndElement();
					break;
											 }
				} //switch
			} while (reader.Read() && (iDepth < reader.Depth || (iDepth == reader.Depth && reader.NodeType == XmlNodeType.EndElement)));
		} //WriteNode

	}
}
