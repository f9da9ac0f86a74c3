/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the editing commands of
 * execCommand / queryCommand* that the HTML editor sends (Bold, Italic, Underline, lists,
 * alignment, indent, font name, size and colours, links, images, clipboard, undo), applied to a
 * range of the document model.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace mshtml
{
	internal sealed class HtmlEditing
	{
		/// <summary>
		/// Only part of the MSHTML command set is listed here. Commands such as StrikeThrough,
		/// Unlink, RemoveFormat or FormatBlock are reported as unsupported, and Execute returns
		/// false for them without changing the document. MSHTML supports and carries out those
		/// commands.
		/// </summary>
		private static readonly string[] commands = new string[] {"bold", "italic", "underline", "fontname", "fontsize", "forecolor", "backcolor", "createlink", "insertimage", "justifyleft", "justifycenter", "justifyright", "justifyfull", "indent", "outdent", "insertorderedlist", "insertunorderedlist", "cut", "copy", "paste", "delete", "undo", "redo", "selectall"};
		private static readonly string[] blockTags = new string[] {"p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "td", "th", "pre", "address", "center", "blockquote", "dd", "dt"};
		private static readonly string[] listTags = new string[] {"ol", "ul", "dl", "table", "tbody", "thead", "tfoot", "tr"};
		private static string clipboardHtml;
		private static string clipboardText;

		private HtmlEditing()
		{
		}

		#region queries

		public static bool IsSupported(string cmdID)
		{
			return Array.IndexOf(commands, cmdID.ToLower()) >= 0;
		}

		public static bool QueryEnabled(HTMLDocumentClass document, HTMLTxtRangeClass range, string cmdID)
		{
			switch (cmdID.ToLower())
			{
				case "cut":
				case "copy":
				case "delete":
					return !range.IsCollapsed;
				case "undo":
					return document.CanUndo;
				case "redo":
					return document.CanRedo;
				default:
					return IsSupported(cmdID);
			}
		}

		public static bool QueryState(HTMLDocumentClass document, HTMLTxtRangeClass range, string cmdID)
		{
			switch (cmdID.ToLower())
			{
				case "bold":
					return Formatted(document, range, "b", "strong");
				case "italic":
					return Formatted(document, range, "i", "em");
				case "underline":
					return Formatted(document, range, "u");
				case "createlink":
					return Ancestor(First(document, range), "a") != null;
				case "justifyleft":
					return Alignment(document, range) == "left";
				case "justifycenter":
					return Alignment(document, range) == "center";
				case "justifyright":
					return Alignment(document, range) == "right";
				case "justifyfull":
					return Alignment(document, range) == "justify";
				case "insertorderedlist":
				case "insertunorderedlist":
					XmlElement list = Ancestor(First(document, range), "ol", "ul");
					return list != null && list.Name == (cmdID.ToLower() == "insertorderedlist" ? "ol" : "ul");
				default:
					return false;
			}
		}

		/// <summary>
		/// Font name (empty when none is set), size (1 to 7, 3 when none is set), and colours as
		/// 0xBBGGRR numbers, as found at the start of the range.
		/// </summary>
		public static object QueryValue(HTMLDocumentClass document, HTMLTxtRangeClass range, string cmdID)
		{
			XmlNode first = First(document, range);
			switch (cmdID.ToLower())
			{
				case "fontname":
					return FontAttribute(first, "face");
				case "fontsize":
					int size;
					return int.TryParse(FontAttribute(first, "size"), out size) ? size : 3;
				case "forecolor":
					return ToBgr(FontAttribute(first, "color"), 0);
				case "backcolor":
					for (XmlElement element = Ancestor(first); element != null; element = Ancestor(element.ParentNode))
					{
						string color = StyleValue(element, "background-color");
						if (color.Length > 0)
						{
							return ToBgr(color, 0xFFFFFF);
						}
					}
					return 0xFFFFFF;
				default:
					return IsSupported(cmdID) ? (object) QueryState(document, range, cmdID) : null;
			}
		}

		#endregion

		#region execute

		public static bool Execute(HTMLDocumentClass document, HTMLTxtRangeClass range, string cmdID, object value)
		{
			string command = cmdID.ToLower();
			if (!IsSupported(command))
			{
				return false;
			}
			if (!range.IsValid)
			{
				range.moveToElementText(document.body);
			}
			switch (command)
			{
				case "undo":
					document.Undo();
					return true;
				case "redo":
					document.Redo();
					return true;
				case "selectall":
					range.moveToElementText(document.body);
					document.Select(range);
					return true;
				case "copy":
					Copy(range);
					return true;
			}
			XmlDocument dom = document.BodyNode.OwnerDocument;
			string html = null;
			if (command == "paste")
			{
				html = ClipboardHtml();
				if (html == null)
				{
					return false;
				}
			}
			if ((command == "createlink" || command == "insertimage") && StringValue(value).Length == 0)
			{
				return false;
			}
			document.SaveUndo();
			switch (command)
			{
				case "bold":
					Toggle(document, range, "b", "strong");
					break;
				case "italic":
					Toggle(document, range, "i", "em");
					break;
				case "underline":
					Toggle(document, range, "u");
					break;
				case "fontname":
					SetFont(document, range, "face", StringValue(value));
					break;
				case "fontsize":
					SetFont(document, range, "size", StringValue(value));
					break;
				case "forecolor":
					SetFont(document, range, "color", ColorText(value));
					break;
				case "backcolor":
					SetFont(document, range, "style", "background-color: " + ColorText(value));
					break;
				case "createlink":
					Link(document, range, StringValue(value));
					break;
				case "insertimage":
					XmlElement image = dom.CreateElement("img");
					image.SetAttribute("src", StringValue(value));
					range.Replace(new XmlNode[] {image}, true);
					break;
				case "justifyleft":
				case "justifycenter":
				case "justifyright":
				case "justifyfull":
					Align(document, range, command == "justifyfull" ? "justify" : command.Substring(7));
					break;
				case "indent":
					ToBlocks(document, range);
					range.Surround(dom.CreateElement("blockquote"));
					break;
				case "outdent":
					Outdent(document, range);
					break;
				case "insertorderedlist":
					List(document, range, "ol");
					break;
				case "insertunorderedlist":
					List(document, range, "ul");
					break;
				case "cut":
					Copy(range);
					range.Replace(new XmlNode[0], false);
					break;
				case "delete":
					range.Replace(new XmlNode[0], false);
					break;
				case "paste":
					range.Replace(HtmlMarkup.ParseFragment(dom, html), false);
					break;
			}
			document.OnChanged();
			return true;
		}

		private static void Toggle(HTMLDocumentClass document, HTMLTxtRangeClass range, params string[] tags)
		{
			if (Formatted(document, range, tags))
			{
				Unformat(document, range, tags);
				return;
			}
			XmlElement wrapper = document.BodyNode.OwnerDocument.CreateElement(tags[0]);
			ArrayList leaves = Leaves(document, range);
			foreach (XmlNode leaf in leaves)
			{
				if (Ancestor(leaf, tags) == null)
				{
					Wrap(leaf, wrapper);
				}
			}
			Cover(range, leaves);
		}

		/// <summary>
		/// Sets a font attribute on the text of the range: on the font element that holds just one
		/// text, else on a new font element around it.
		/// </summary>
		private static void SetFont(HTMLDocumentClass document, HTMLTxtRangeClass range, string attribute, string value)
		{
			if (value.Length == 0)
			{
				return;
			}
			XmlElement wrapper = document.BodyNode.OwnerDocument.CreateElement("font");
			wrapper.SetAttribute(attribute, value);
			ArrayList leaves = Leaves(document, range);
			foreach (XmlNode leaf in leaves)
			{
				XmlElement parent = (XmlElement) leaf.ParentNode;
				if (parent.Name == "font" && parent.ChildNodes.Count == 1)
				{
					parent.SetAttribute(attribute, value);
				}
				else
				{
					Wrap(leaf, wrapper);
				}
			}
			Cover(range, leaves);
		}

		/// <summary>
		/// Links the text of the range: the link around the whole range gets the address, else each
		/// text gets its link.
		/// </summary>
		private static void Link(HTMLDocumentClass document, HTMLTxtRangeClass range, string href)
		{
			XmlElement anchor = Ancestor(range.StartContainer, "a");
			if (anchor != null && anchor == Ancestor(range.EndContainer, "a"))
			{
				anchor.SetAttribute("href", href);
				return;
			}
			XmlDocument dom = document.BodyNode.OwnerDocument;
			XmlElement wrapper = dom.CreateElement("a");
			wrapper.SetAttribute("href", href);
			if (range.IsCollapsed)
			{
				XmlNode link = wrapper.CloneNode(false);
				link.AppendChild(dom.CreateTextNode(href));
				range.Replace(new XmlNode[] {link}, true);
				return;
			}
			ArrayList leaves = Leaves(document, range);
			foreach (XmlNode leaf in leaves)
			{
				anchor = Ancestor(leaf, "a");
				if (anchor != null)
				{
					anchor.SetAttribute("href", href);
				}
				else
				{
					Wrap(leaf, wrapper);
				}
			}
			Cover(range, leaves);
		}

		/// <summary>
		/// Puts a copy of wrapper around leaf, joined to a like element just before it.
		/// </summary>
		private static void Wrap(XmlNode leaf, XmlElement wrapper)
		{
			XmlNode previous = leaf.PreviousSibling;
			if (previous != null && previous.CloneNode(false).OuterXml == wrapper.OuterXml)
			{
				previous.AppendChild(leaf);
				return;
			}
			leaf.ParentNode.InsertBefore(wrapper.CloneNode(false), leaf).AppendChild(leaf);
		}

		/// <summary>
		/// Takes the formatting of the tags off the text of the range (off the element around the
		/// start, when the range is empty): the elements are split around each text.
		/// </summary>
		private static void Unformat(HTMLDocumentClass document, HTMLTxtRangeClass range, params string[] tags)
		{
			if (range.IsCollapsed)
			{
				XmlElement around = Ancestor(range.StartContainer, tags);
				if (around == null)
				{
					return;
				}
				range.moveToElementText(document.Wrap(around));
			}
			XmlDocument dom = document.BodyNode.OwnerDocument;
			ArrayList leaves = Leaves(document, range);
			foreach (XmlNode leaf in leaves)
			{
				XmlElement ancestor = Ancestor(leaf, tags);
				if (ancestor == null)
				{
					continue;
				}
				XmlElement holder = dom.CreateElement("span");
				leaf.ParentNode.InsertBefore(holder, leaf).AppendChild(leaf);
				for (; ancestor != null; ancestor = Ancestor(holder.ParentNode, tags))
				{
					Lift(holder, ancestor);
				}
				Unwrap(holder);
			}
			Cover(range, leaves);
		}

		/// <summary>
		/// Takes the blocks of the range out of the blockquote around them.
		/// </summary>
		private static void Outdent(HTMLDocumentClass document, HTMLTxtRangeClass range)
		{
			XmlElement quote = Ancestor(First(document, range), "blockquote");
			if (quote == null)
			{
				return;
			}
			ToBlocks(document, range);
			XmlElement holder = range.Surround(document.BodyNode.OwnerDocument.CreateElement("span"));
			quote = Ancestor(holder.ParentNode, "blockquote");
			if (quote != null)
			{
				Lift(holder, quote);
			}
			XmlNode parent = holder.ParentNode;
			int index = HTMLTxtRangeClass.IndexOf(holder);
			int count = holder.ChildNodes.Count;
			Unwrap(holder);
			range.SetStart(parent, index);
			range.SetEnd(parent, index + count);
		}

		private static void Align(HTMLDocumentClass document, HTMLTxtRangeClass range, string value)
		{
			ArrayList blocks = Blocks(document, range);
			if (blocks.Contains(null) || blocks.Count == 0)
			{
				blocks.Remove(null);
				blocks.Add(range.Surround(document.BodyNode.OwnerDocument.CreateElement("p")));
			}
			foreach (XmlElement block in blocks)
			{
				block.SetAttribute("align", value);
			}
		}

		private static void List(HTMLDocumentClass document, HTMLTxtRangeClass range, string tag)
		{
			XmlDocument dom = document.BodyNode.OwnerDocument;
			XmlElement list = Ancestor(First(document, range), "ol", "ul");
			if (list != null && list.Name == tag)
			{
				foreach (XmlNode item in HtmlMarkup.ToArray(list.ChildNodes))
				{
					if (item.Name == "li")
					{
						XmlElement paragraph = dom.CreateElement("p");
						while (item.FirstChild != null)
						{
							paragraph.AppendChild(item.FirstChild);
						}
						list.ReplaceChild(paragraph, item);
					}
				}
				XmlNode parent = list.ParentNode;
				int index = HTMLTxtRangeClass.IndexOf(list);
				int count = list.ChildNodes.Count;
				Unwrap(list);
				range.SetStart(parent, index);
				range.SetEnd(parent, index + count);
				return;
			}
			XmlElement newList = dom.CreateElement(tag);
			if (list != null)
			{
				while (list.FirstChild != null)
				{
					newList.AppendChild(list.FirstChild);
				}
				list.ParentNode.ReplaceChild(newList, list);
				range.moveToElementText(document.Wrap(newList));
				return;
			}
			ToBlocks(document, range);
			XmlElement holder = range.Surround(dom.CreateElement("span"));
			XmlElement current = null;
			foreach (XmlNode child in HtmlMarkup.ToArray(holder.ChildNodes))
			{
				if (child is XmlElement && HtmlMarkup.IsBlock(child.Name) && child.Name != "ol" && child.Name != "ul")
				{
					XmlElement item = (XmlElement) newList.AppendChild(dom.CreateElement("li"));
					while (child.FirstChild != null)
					{
						item.AppendChild(child.FirstChild);
					}
					current = null;
				}
				else
				{
					if (current == null)
					{
						current = (XmlElement) newList.AppendChild(dom.CreateElement("li"));
					}
					current.AppendChild(child);
				}
			}
			if (!newList.HasChildNodes)
			{
				newList.AppendChild(dom.CreateElement("li"));
			}
			holder.ParentNode.ReplaceChild(newList, holder);
			range.moveToElementText(document.Wrap(newList));
		}

		/// <summary>
		/// Moves node out of ancestor, splitting ancestor and the elements between them; those in
		/// between go on around the content of node.
		/// </summary>
		private static void Lift(XmlNode node, XmlElement ancestor)
		{
			XmlNode parent;
			do
			{
				parent = node.ParentNode;
				XmlNode grand = parent.ParentNode;
				XmlNode before = parent.CloneNode(false);
				while (parent.FirstChild != node)
				{
					before.AppendChild(parent.FirstChild);
				}
				XmlNode after = parent.CloneNode(false);
				while (node.NextSibling != null)
				{
					after.AppendChild(node.NextSibling);
				}
				if (parent != ancestor)
				{
					XmlNode inner = parent.CloneNode(false);
					while (node.FirstChild != null)
					{
						inner.AppendChild(node.FirstChild);
					}
					node.AppendChild(inner);
				}
				if (before.HasChildNodes)
				{
					grand.InsertBefore(before, parent);
				}
				grand.InsertBefore(node, parent);
				if (after.HasChildNodes)
				{
					grand.InsertBefore(after, parent);
				}
				grand.RemoveChild(parent);
			}
			while (parent != ancestor);
		}

		#endregion

		#region clipboard

		/// <summary>
		/// This stub puts only plain text on the system clipboard and keeps the copied HTML in a
		/// static field of this class. MSHTML also puts the copied HTML on the system clipboard in
		/// its HTML format.
		/// </summary>
		private static void Copy(HTMLTxtRangeClass range)
		{
			clipboardHtml = range.htmlText;
			clipboardText = range.text;
			try
			{
				if (clipboardText.Length > 0)
				{
					Clipboard.SetText(clipboardText);
				}
			}
			catch (Exception)
			{
				// No system clipboard here (no STA thread or display): the copy stays in this model.
			}
		}

		/// <summary>
		/// If the clipboard text is not the last text copied from this model, it is pasted as
		/// escaped plain text with br for line breaks, even when the clipboard also holds HTML.
		/// MSHTML pastes the HTML format when it is present.
		/// </summary>
		private static string ClipboardHtml()
		{
			string text = null;
			try
			{
				if (Clipboard.ContainsText())
				{
					text = Clipboard.GetText();
				}
			}
			catch (Exception)
			{
				text = null;
			}
			if (text == null || text == clipboardText)
			{
				return clipboardHtml;
			}
			StringBuilder html = new StringBuilder();
			foreach (char c in text.Replace("\r\n", "\n"))
			{
				switch (c)
				{
					case '&': html.Append("&amp;"); break;
					case '<': html.Append("&lt;"); break;
					case '>': html.Append("&gt;"); break;
					case '\n': html.Append("<br>"); break;
					default: html.Append(c); break;
				}
			}
			return html.ToString();
		}

		#endregion

		#region helpers

		/// <summary>
		/// The texts and images of the range in document order, the texts split at the ends of the
		/// range so that each lies wholly in it. White space between blocks is left out.
		/// </summary>
		private static ArrayList Leaves(HTMLDocumentClass document, HTMLTxtRangeClass range)
		{
			ArrayList leaves = new ArrayList();
			ArrayList parts = new ArrayList();
			foreach (XmlNode node in document.BodyNode.SelectNodes(".//text() | .//img"))
			{
				XmlNode parent = node.ParentNode;
				if (node is XmlElement)
				{
					int index = HTMLTxtRangeClass.IndexOf(node);
					if (HTMLTxtRangeClass.Compare(parent, index, range.StartContainer, range.StartOffset) >= 0
						&& HTMLTxtRangeClass.Compare(parent, index + 1, range.EndContainer, range.EndOffset) <= 0)
					{
						leaves.Add(node);
						parts.Add(null);
					}
					continue;
				}
				int length = node.Value.Length;
				if (parent.Name == "script" || parent.Name == "style" || (node.Value.Trim().Length == 0 && IsBetweenBlocks(node))
					|| HTMLTxtRangeClass.Compare(node, length, range.StartContainer, range.StartOffset) <= 0
					|| HTMLTxtRangeClass.Compare(node, 0, range.EndContainer, range.EndOffset) >= 0)
				{
					continue;
				}
				int start = node == range.StartContainer ? range.StartOffset : 0;
				int end = node == range.EndContainer ? range.EndOffset : length;
				leaves.Add(node);
				parts.Add(new int[] {start, end});
			}
			for (int i = 0; i < leaves.Count; i++)
			{
				int[] part = (int[]) parts[i];
				if (part == null)
				{
					continue;
				}
				XmlNode text = (XmlNode) leaves[i];
				string value = text.Value;
				if (part[1] < value.Length)
				{
					text.ParentNode.InsertAfter(text.OwnerDocument.CreateTextNode(value.Substring(part[1])), text);
				}
				if (part[0] > 0)
				{
					text.ParentNode.InsertBefore(text.OwnerDocument.CreateTextNode(value.Substring(0, part[0])), text);
				}
				text.Value = value.Substring(part[0], part[1] - part[0]);
			}
			return leaves;
		}

		private static bool IsBetweenBlocks(XmlNode text)
		{
			XmlNode parent = text.ParentNode;
			return Array.IndexOf(listTags, parent.Name) >= 0
				|| (text.PreviousSibling != null && HtmlMarkup.IsBlock(text.PreviousSibling.Name))
				|| (text.NextSibling != null && HtmlMarkup.IsBlock(text.NextSibling.Name));
		}

		/// <summary>
		/// Sets the range from the first to the last of the leaves.
		/// </summary>
		private static void Cover(HTMLTxtRangeClass range, ArrayList leaves)
		{
			if (leaves.Count == 0)
			{
				return;
			}
			XmlNode first = (XmlNode) leaves[0];
			XmlNode last = (XmlNode) leaves[leaves.Count - 1];
			if (first is XmlElement)
			{
				range.SetStart(first.ParentNode, HTMLTxtRangeClass.IndexOf(first));
			}
			else
			{
				range.SetStart(first, 0);
			}
			if (last is XmlElement)
			{
				range.SetEnd(last.ParentNode, HTMLTxtRangeClass.IndexOf(last) + 1);
			}
			else
			{
				range.SetEnd(last, last.Value.Length);
			}
		}

		/// <summary>
		/// Whether every text of the range (or the start, when it holds none) lies in one of the tags.
		/// </summary>
		private static bool Formatted(HTMLDocumentClass document, HTMLTxtRangeClass range, params string[] tags)
		{
			ArrayList texts = Texts(document, range);
			if (texts.Count == 0)
			{
				return Ancestor(range.StartContainer, tags) != null;
			}
			foreach (XmlNode text in texts)
			{
				if (Ancestor(text, tags) == null)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The text nodes, not only white space, that the range takes part of.
		/// </summary>
		private static ArrayList Texts(HTMLDocumentClass document, HTMLTxtRangeClass range)
		{
			ArrayList spans = new ArrayList();
			document.Text(spans);
			ArrayList result = new ArrayList();
			foreach (DictionaryEntry span in spans)
			{
				XmlNode text = (XmlNode) span.Key;
				if (text.Value.Trim().Length > 0
					&& HTMLTxtRangeClass.Compare(text, text.Value.Length, range.StartContainer, range.StartOffset) > 0
					&& HTMLTxtRangeClass.Compare(text, 0, range.EndContainer, range.EndOffset) < 0)
				{
					result.Add(text);
				}
			}
			return result;
		}

		private static XmlNode First(HTMLDocumentClass document, HTMLTxtRangeClass range)
		{
			ArrayList texts = Texts(document, range);
			return texts.Count > 0 ? (XmlNode) texts[0] : range.StartContainer;
		}

		/// <summary>
		/// The nearest block around each text of the range; null for text with no block but the body.
		/// </summary>
		private static ArrayList Blocks(HTMLDocumentClass document, HTMLTxtRangeClass range)
		{
			ArrayList texts = Texts(document, range);
			if (texts.Count == 0)
			{
				texts.Add(range.StartContainer);
			}
			ArrayList blocks = new ArrayList();
			foreach (XmlNode text in texts)
			{
				XmlElement block = Ancestor(text, blockTags);
				if (!blocks.Contains(block))
				{
					blocks.Add(block);
				}
			}
			return blocks;
		}

		/// <summary>
		/// Widens the range to whole blocks, when all its text lies in blocks.
		/// </summary>
		private static void ToBlocks(HTMLDocumentClass document, HTMLTxtRangeClass range)
		{
			ArrayList blocks = Blocks(document, range);
			if (blocks.Count == 0 || blocks.Contains(null))
			{
				return;
			}
			XmlElement first = (XmlElement) blocks[0];
			XmlElement last = (XmlElement) blocks[blocks.Count - 1];
			range.SetStart(first.ParentNode, HTMLTxtRangeClass.IndexOf(first));
			range.SetEnd(last.ParentNode, HTMLTxtRangeClass.IndexOf(last) + 1);
		}

		private static string Alignment(HTMLDocumentClass document, HTMLTxtRangeClass range)
		{
			for (XmlElement element = Ancestor(First(document, range)); element != null; element = Ancestor(element.ParentNode))
			{
				string value = element.GetAttribute("align");
				if (value.Length == 0)
				{
					value = StyleValue(element, "text-align");
				}
				if (value.Length > 0)
				{
					return value.ToLower();
				}
			}
			return "left";
		}

		/// <summary>
		/// The nearest element (node itself included) below the body with one of the names, or any
		/// element when no name is given.
		/// </summary>
		private static XmlElement Ancestor(XmlNode node, params string[] names)
		{
			for (; node != null && node.Name != "body" && node.Name != "html"; node = node.ParentNode)
			{
				if (node is XmlElement && (names.Length == 0 || Array.IndexOf(names, node.Name) >= 0))
				{
					return (XmlElement) node;
				}
			}
			return null;
		}

		private static string FontAttribute(XmlNode node, string attribute)
		{
			for (XmlElement font = Ancestor(node, "font"); font != null; font = Ancestor(font.ParentNode, "font"))
			{
				if (font.HasAttribute(attribute))
				{
					return font.GetAttribute(attribute);
				}
			}
			return string.Empty;
		}

		private static string StyleValue(XmlElement element, string property)
		{
			foreach (string declaration in element.GetAttribute("style").Split(';'))
			{
				int colon = declaration.IndexOf(':');
				if (colon > 0 && string.Compare(declaration.Substring(0, colon).Trim(), property, true) == 0)
				{
					return declaration.Substring(colon + 1).Trim();
				}
			}
			return string.Empty;
		}

		private static void Unwrap(XmlNode element)
		{
			XmlNode parent = element.ParentNode;
			while (element.FirstChild != null)
			{
				parent.InsertBefore(element.FirstChild, element);
			}
			parent.RemoveChild(element);
		}

		private static string StringValue(object value)
		{
			return value == null ? string.Empty : Convert.ToString(value);
		}

		/// <summary>
		/// A colour given as 0xBBGGRR number, Color or HTML text, as HTML text.
		/// </summary>
		private static string ColorText(object value)
		{
			if (value is Color)
			{
				return ColorTranslator.ToHtml((Color) value);
			}
			if (value is int || value is long || value is uint)
			{
				int bgr = (int) (Convert.ToInt64(value) & 0xFFFFFF);
				return string.Format("#{0:x2}{1:x2}{2:x2}", bgr & 0xFF, (bgr >> 8) & 0xFF, (bgr >> 16) & 0xFF);
			}
			return StringValue(value);
		}

		private static int ToBgr(string html, int missing)
		{
			if (html.Length == 0)
			{
				return missing;
			}
			try
			{
				Color color = ColorTranslator.FromHtml(html);
				return color.R | (color.G << 8) | (color.B << 16);
			}
			catch (Exception)
			{
				return missing;
			}
		}

		#endregion
	}
}
