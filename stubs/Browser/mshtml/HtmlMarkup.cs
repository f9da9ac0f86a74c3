/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): reads HTML leniently into an
 * XmlDocument through SgmlReader and writes nodes back as HTML. Helper of HTMLDocumentClass.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using Sgml;

namespace mshtml
{
	internal sealed class HtmlMarkup
	{
		private static readonly string[] voidTags = new string[] {"area", "base", "basefont", "br", "col", "embed", "frame", "hr", "img", "input", "isindex", "link", "meta", "param", "wbr"};
		private static readonly string[] blockTags = new string[] {"address", "blockquote", "center", "dd", "div", "dl", "dt", "form", "h1", "h2", "h3", "h4", "h5", "h6", "hr", "li", "ol", "p", "pre", "table", "tbody", "td", "tfoot", "th", "thead", "tr", "ul"};
		private static readonly NameTable nameTable = new NameTable();
		private static SgmlDtd dtd;

		private HtmlMarkup()
		{
		}

		#region reading

		/// <summary>
		/// Reads a whole page; the result always has html, head and body elements.
		/// </summary>
		public static XmlDocument ParseDocument(string html)
		{
			if (html == null)
			{
				html = string.Empty;
			}
			if (html.IndexOf("<html", StringComparison.OrdinalIgnoreCase) < 0)
			{
				html = "<html><head></head><body>" + html + "</body></html>";
			}
			XmlDocument document = Read(html);
			XmlElement root = document.DocumentElement;
			if (root == null || root.Name != "html")
			{
				XmlElement newRoot = document.CreateElement("html");
				if (root != null)
				{
					document.ReplaceChild(newRoot, root);
					newRoot.AppendChild(root);
				}
				else
				{
					document.AppendChild(newRoot);
				}
				root = newRoot;
			}
			XmlElement head = FindChild(root, "head");
			XmlElement body = FindChild(root, "body");
			if (body == null)
			{
				body = document.CreateElement("body");
				foreach (XmlNode child in ToArray(root.ChildNodes))
				{
					if (child != head)
					{
						body.AppendChild(child);
					}
				}
				root.AppendChild(body);
			}
			if (head == null)
			{
				root.InsertBefore(document.CreateElement("head"), body);
			}
			return document;
		}

		/// <summary>
		/// Reads a piece of HTML as body content and returns its nodes, imported into owner.
		/// </summary>
		public static XmlNode[] ParseFragment(XmlDocument owner, string html)
		{
			XmlDocument document = Read("<html><body>" + (html == null ? string.Empty : html) + "</body></html>");
			XmlElement body = FindChild(document.DocumentElement, "body");
			XmlNode source = body != null ? body : (XmlNode) document.DocumentElement;
			ArrayList result = new ArrayList();
			foreach (XmlNode child in source.ChildNodes)
			{
				result.Add(owner.ImportNode(child, true));
			}
			return (XmlNode[]) result.ToArray(typeof (XmlNode));
		}

		private static XmlDocument Read(string html)
		{
			lock (nameTable)
			{
				if (dtd == null)
				{
					using (Stream stream = typeof (SgmlReader).Assembly.GetManifestResourceStream("Html.dtd"))
					{
						dtd = SgmlDtd.Parse(null, "HTML", new StreamReader(stream), null, null, nameTable);
					}
				}
				SgmlReader reader = new SgmlReader(nameTable);
				reader.Dtd = dtd;
				reader.DocType = "HTML";
				reader.CaseFolding = CaseFolding.ToLower;
				reader.WhitespaceHandling = WhitespaceHandling.All;
				reader.InputStream = new StringReader(html);
				XmlDocument document = new XmlDocument(nameTable);
				document.PreserveWhitespace = true;
				document.XmlResolver = null;
				while (!reader.EOF)
				{
					XmlNode node = document.ReadNode(reader);
					if (node == null)
					{
						break;
					}
					if (node.NodeType == XmlNodeType.Element && document.DocumentElement == null)
					{
						document.AppendChild(node);
					}
				}
				return document;
			}
		}

		#endregion

		#region writing

		public static string Outer(XmlNode node)
		{
			StringBuilder text = new StringBuilder();
			Write(node, text);
			return text.ToString();
		}

		public static string Inner(XmlNode node)
		{
			StringBuilder text = new StringBuilder();
			foreach (XmlNode child in node.ChildNodes)
			{
				Write(child, text);
			}
			return text.ToString();
		}

		/// <summary>
		/// Tag names are written in lower case and every attribute value in double quotes. MSHTML's
		/// innerHTML and outerHTML in its older document modes give upper-case tag names and leave
		/// simple attribute values unquoted.
		/// </summary>
		private static void Write(XmlNode node, StringBuilder text)
		{
			switch (node.NodeType)
			{
				case XmlNodeType.Element:
					string name = node.Name;
					text.Append('<').Append(name);
					foreach (XmlAttribute attribute in node.Attributes)
					{
						text.Append(' ').Append(attribute.Name).Append("=\"").Append(Escape(attribute.Value, true)).Append('"');
					}
					text.Append('>');
					if (IsVoid(name))
					{
						return;
					}
					bool raw = name == "script" || name == "style";
					foreach (XmlNode child in node.ChildNodes)
					{
						if (raw && child is XmlCharacterData && !(child is XmlComment))
						{
							text.Append(child.Value);
						}
						else
						{
							Write(child, text);
						}
					}
					text.Append("</").Append(name).Append('>');
					break;
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.Whitespace:
				case XmlNodeType.SignificantWhitespace:
					text.Append(Escape(node.Value, false));
					break;
				case XmlNodeType.Comment:
					text.Append("<!--").Append(node.Value).Append("-->");
					break;
			}
		}

		private static string Escape(string value, bool attribute)
		{
			StringBuilder text = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					case '&': text.Append("&amp;"); break;
					case '<': text.Append(attribute ? "<" : "&lt;"); break;
					case '>': text.Append(attribute ? ">" : "&gt;"); break;
					case '"': text.Append(attribute ? "&quot;" : "\""); break;
					case '\u00a0': text.Append("&nbsp;"); break;
					default: text.Append(c); break;
				}
			}
			return text.ToString();
		}

		#endregion

		#region text

		/// <summary>
		/// The text of a node as shown: block elements and br start a new line, img shows as [image].
		/// Every text node met is added to spans with its start in the result.
		/// </summary>
		public static string Text(XmlNode node, ArrayList spans)
		{
			StringBuilder text = new StringBuilder();
			AppendText(node, text, spans);
			return text.ToString();
		}

		private static void AppendText(XmlNode node, StringBuilder text, ArrayList spans)
		{
			if (node is XmlCharacterData && !(node is XmlComment))
			{
				if (node.ParentNode != null && (node.ParentNode.Name == "script" || node.ParentNode.Name == "style"))
				{
					return;
				}
				if (spans != null)
				{
					spans.Add(new DictionaryEntry(node, text.Length));
				}
				text.Append(node.Value);
				return;
			}
			if (node.NodeType != XmlNodeType.Element && node.NodeType != XmlNodeType.Document)
			{
				return;
			}
			string name = node.Name;
			if (name == "head" || name == "script" || name == "style")
			{
				return;
			}
			if (name == "br")
			{
				text.Append("\r\n");
				return;
			}
			if (name == "img")
			{
				text.Append("[image]");
				return;
			}
			bool block = IsBlock(name);
			if (block && text.Length > 0 && !EndsWithLine(text))
			{
				text.Append("\r\n");
			}
			foreach (XmlNode child in node.ChildNodes)
			{
				AppendText(child, text, spans);
			}
			if (block && text.Length > 0 && !EndsWithLine(text))
			{
				text.Append("\r\n");
			}
		}

		private static bool EndsWithLine(StringBuilder text)
		{
			return text.Length > 0 && text[text.Length - 1] == '\n';
		}

		#endregion

		#region helpers

		public static bool IsVoid(string name)
		{
			return Array.IndexOf(voidTags, name) >= 0;
		}

		public static string[] BlockNames
		{
			get { return blockTags; }
		}

		public static bool IsBlock(string name)
		{
			return Array.IndexOf(blockTags, name) >= 0 || name == "body";
		}

		public static XmlElement FindChild(XmlNode parent, string name)
		{
			if (parent == null)
			{
				return null;
			}
			foreach (XmlNode child in parent.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element && child.Name == name)
				{
					return (XmlElement) child;
				}
			}
			return null;
		}

		public static void RemoveChildren(XmlNode node)
		{
			while (node.FirstChild != null)
			{
				node.RemoveChild(node.FirstChild);
			}
		}

		public static XmlNode[] ToArray(XmlNodeList nodes)
		{
			XmlNode[] result = new XmlNode[nodes.Count];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = nodes[i];
			}
			return result;
		}

		#endregion
	}
}
