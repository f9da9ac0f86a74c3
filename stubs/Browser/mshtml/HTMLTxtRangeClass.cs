/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): a text range of the document
 * model of HTMLDocumentClass. Its ends are points in the XmlDocument: a text node and a character
 * offset, or an element and a child index.
 */
using System;
using System.Collections;
using System.Xml;

namespace mshtml
{
	public class HTMLTxtRangeClass : IHTMLTxtRange
	{
		#region constructors

		internal HTMLTxtRangeClass(HTMLDocumentClass document)
		{
			owner = document;
			startContainer = endContainer = document.BodyNode;
		}

		#endregion

		#region fields

		private readonly HTMLDocumentClass owner;
		private XmlNode startContainer;
		private int startOffset;
		private XmlNode endContainer;
		private int endOffset;

		#endregion

		#region properties

		internal XmlNode StartContainer
		{
			get { return startContainer; }
		}

		internal int StartOffset
		{
			get { return startOffset; }
		}

		internal XmlNode EndContainer
		{
			get { return endContainer; }
		}

		internal int EndOffset
		{
			get { return endOffset; }
		}

		internal bool IsCollapsed
		{
			get { return Compare(startContainer, startOffset, endContainer, endOffset) == 0; }
		}

		internal bool IsValid
		{
			get
			{
				return owner.Contains(startContainer) && owner.Contains(endContainer)
					&& startOffset <= Length(startContainer) && endOffset <= Length(endContainer);
			}
		}

		public string htmlText
		{
			get
			{
				return HtmlMarkup.Inner(CopyContents());
			}
		}

		public string text
		{
			get
			{
				return HtmlMarkup.Text(CopyContents(), null).TrimEnd('\r', '\n');
			}
			set
			{
				owner.SaveUndo();
				Replace(new XmlNode[] {startContainer.OwnerDocument.CreateTextNode(value == null ? string.Empty : value)}, false);
				owner.OnChanged();
			}
		}

		#endregion

		#region IHTMLTxtRange

		/// <summary>
		/// The element that holds the whole range; an element the range spans exactly is itself.
		/// </summary>
		public IHTMLElement parentElement()
		{
			if (startContainer == endContainer && startContainer is XmlElement && endOffset == startOffset + 1
				&& startContainer.ChildNodes[startOffset] is XmlElement)
			{
				return owner.Wrap(startContainer.ChildNodes[startOffset]);
			}
			XmlNode common = CommonAncestor(startContainer, endContainer);
			while (common != null && !(common is XmlElement))
			{
				common = common.ParentNode;
			}
			return owner.Wrap(common);
		}

		public IHTMLTxtRange duplicate()
		{
			HTMLTxtRangeClass range = new HTMLTxtRangeClass(owner);
			range.SetStart(startContainer, startOffset);
			range.SetEnd(endContainer, endOffset);
			return range;
		}

		public void collapse(bool Start = true)
		{
			if (Start)
			{
				SetEnd(startContainer, startOffset);
			}
			else
			{
				SetStart(endContainer, endOffset);
			}
		}

		/// <summary>
		/// Makes this range the selection of the document.
		/// </summary>
		public void select()
		{
			owner.Select(this);
		}

		public void pasteHTML(string html)
		{
			owner.SaveUndo();
			Replace(HtmlMarkup.ParseFragment(startContainer.OwnerDocument, html), false);
			owner.OnChanged();
		}

		public void moveToElementText(IHTMLElement element)
		{
			XmlElement node = ((HTMLGenericElementClass) element).Node;
			SetStart(node, 0);
			SetEnd(node, node.ChildNodes.Count);
		}

		public bool execCommand(string cmdID, bool showUI = false, object value = null)
		{
			return HtmlEditing.Execute(owner, this, cmdID, value);
		}

		public bool queryCommandState(string cmdID)
		{
			return HtmlEditing.QueryState(owner, this, cmdID);
		}

		public object queryCommandValue(string cmdID)
		{
			return HtmlEditing.QueryValue(owner, this, cmdID);
		}

		#endregion

		#region editing the model

		internal void SetStart(XmlNode node, int offset)
		{
			startContainer = node;
			startOffset = offset;
		}

		internal void SetEnd(XmlNode node, int offset)
		{
			endContainer = node;
			endOffset = offset;
		}

		/// <summary>
		/// Sets the ends from offsets in the shown text of the body.
		/// </summary>
		internal void SetFromText(int start, int end)
		{
			ArrayList spans = new ArrayList();
			owner.Text(spans);
			XmlNode node;
			int offset;
			PointAt(start, spans, start < end, out node, out offset);
			SetStart(node, offset);
			PointAt(end, spans, false, out node, out offset);
			SetEnd(node, offset);
		}

		/// <summary>
		/// Moves the content of the range into wrapper, puts wrapper in its place and moves the range
		/// onto the content of wrapper.
		/// </summary>
		internal XmlElement Surround(XmlElement wrapper)
		{
			XmlNode startMark;
			XmlNode endMark;
			ArrayList made = Isolate(out startMark, out endMark);
			startMark.ParentNode.InsertBefore(wrapper, startMark);
			while (startMark.NextSibling != endMark)
			{
				wrapper.AppendChild(startMark.NextSibling);
			}
			Settle(startMark, endMark, made, true);
			SetStart(wrapper, 0);
			SetEnd(wrapper, wrapper.ChildNodes.Count);
			return wrapper;
		}

		/// <summary>
		/// Replaces the content of the range with nodes; the range then holds them when select is
		/// set, else it follows them.
		/// </summary>
		internal void Replace(XmlNode[] nodes, bool select)
		{
			XmlNode startMark;
			XmlNode endMark;
			ArrayList made = Isolate(out startMark, out endMark);
			while (startMark.NextSibling != endMark)
			{
				startMark.ParentNode.RemoveChild(startMark.NextSibling);
			}
			foreach (XmlNode node in nodes)
			{
				startMark.ParentNode.InsertBefore(node, endMark);
			}
			Settle(startMark, endMark, made, select);
		}

		/// <summary>
		/// A copy of the content of the range, as the children of a detached body element.
		/// </summary>
		private XmlNode CopyContents()
		{
			XmlElement body = owner.BodyNode;
			XmlNode copy = body.CloneNode(true);
			XmlNode start = Follow(copy, PathOf(body, startContainer));
			XmlNode end = Follow(copy, PathOf(body, endContainer));
			XmlNode result = body.OwnerDocument.CreateElement("body");
			if (start == null || end == null)
			{
				return result;
			}
			HTMLTxtRangeClass range = new HTMLTxtRangeClass(owner);
			range.SetStart(start, startOffset);
			range.SetEnd(end, endOffset);
			XmlNode startMark;
			XmlNode endMark;
			DropEmpty(range.Isolate(out startMark, out endMark));
			while (startMark.NextSibling != endMark)
			{
				result.AppendChild(startMark.NextSibling);
			}
			return result;
		}

		/// <summary>
		/// Puts a mark at each end and splits the elements between them and their common ancestor, so
		/// that both marks are children of it and the nodes between them are the content.
		/// Returns the split-off elements.
		/// </summary>
		private ArrayList Isolate(out XmlNode startMark, out XmlNode endMark)
		{
			XmlDocument document = startContainer.OwnerDocument;
			startMark = document.CreateProcessingInstruction("range", "start");
			endMark = document.CreateProcessingInstruction("range", "end");
			InsertAt(endContainer, endOffset, endMark);
			InsertAt(startContainer, startOffset, startMark);
			XmlNode common = CommonAncestor(startMark, endMark);
			ArrayList made = new ArrayList();
			while (startMark.ParentNode != common)
			{
				XmlNode parent = startMark.ParentNode;
				if (startMark.PreviousSibling != null)
				{
					XmlNode clone = parent.CloneNode(false);
					while (startMark.NextSibling != null)
					{
						clone.AppendChild(startMark.NextSibling);
					}
					parent.ParentNode.InsertAfter(clone, parent);
					made.Add(clone);
					parent.ParentNode.InsertBefore(startMark, clone);
				}
				else
				{
					parent.ParentNode.InsertBefore(startMark, parent);
					made.Add(parent);
				}
			}
			while (endMark.ParentNode != common)
			{
				XmlNode parent = endMark.ParentNode;
				if (endMark.NextSibling != null)
				{
					XmlNode clone = parent.CloneNode(false);
					while (parent.FirstChild != endMark)
					{
						clone.AppendChild(parent.FirstChild);
					}
					parent.ParentNode.InsertBefore(clone, parent);
					made.Add(clone);
					parent.ParentNode.InsertBefore(endMark, parent);
				}
				else
				{
					parent.ParentNode.InsertAfter(endMark, parent);
					made.Add(parent);
				}
			}
			return made;
		}

		/// <summary>
		/// Drops the split-off elements left empty and the marks; the range then runs from mark to
		/// mark, or lies at the end mark when select is not set.
		/// </summary>
		private void Settle(XmlNode startMark, XmlNode endMark, ArrayList made, bool select)
		{
			DropEmpty(made);
			XmlNode parent = startMark.ParentNode;
			int startIndex = IndexOf(startMark);
			parent.RemoveChild(startMark);
			int endIndex = IndexOf(endMark);
			parent.RemoveChild(endMark);
			SetStart(parent, select ? startIndex : endIndex);
			SetEnd(parent, endIndex);
		}

		private static void DropEmpty(ArrayList made)
		{
			foreach (XmlNode node in made)
			{
				if (!node.HasChildNodes && node.ParentNode != null && !HtmlMarkup.IsVoid(node.Name))
				{
					node.ParentNode.RemoveChild(node);
				}
			}
		}

		private static void InsertAt(XmlNode container, int offset, XmlNode mark)
		{
			if (container is XmlCharacterData)
			{
				XmlNode parent = container.ParentNode;
				string value = container.Value;
				if (offset <= 0)
				{
					parent.InsertBefore(mark, container);
				}
				else if (offset >= value.Length)
				{
					parent.InsertAfter(mark, container);
				}
				else
				{
					container.Value = value.Substring(0, offset);
					parent.InsertAfter(container.OwnerDocument.CreateTextNode(value.Substring(offset)), container);
					parent.InsertAfter(mark, container);
				}
			}
			else if (offset < container.ChildNodes.Count)
			{
				container.InsertBefore(mark, container.ChildNodes[offset]);
			}
			else
			{
				container.AppendChild(mark);
			}
		}

		#endregion

		#region points

		private static int Length(XmlNode node)
		{
			return node is XmlCharacterData ? node.Value.Length : node.ChildNodes.Count;
		}

		internal static int IndexOf(XmlNode node)
		{
			int index = 0;
			for (XmlNode sibling = node.PreviousSibling; sibling != null; sibling = sibling.PreviousSibling)
			{
				index++;
			}
			return index;
		}

		private static ArrayList PathOf(XmlNode top, XmlNode node)
		{
			ArrayList path = new ArrayList();
			for (; node != null && node != top; node = node.ParentNode)
			{
				path.Insert(0, IndexOf(node));
			}
			return node == top ? path : null;
		}

		private static XmlNode Follow(XmlNode top, ArrayList path)
		{
			if (path == null)
			{
				return null;
			}
			XmlNode node = top;
			foreach (int index in path)
			{
				node = node.ChildNodes[index];
				if (node == null)
				{
					return null;
				}
			}
			return node;
		}

		internal static XmlNode CommonAncestor(XmlNode first, XmlNode second)
		{
			for (XmlNode node = first; node != null; node = node.ParentNode)
			{
				for (XmlNode other = second; other != null; other = other.ParentNode)
				{
					if (node == other)
					{
						return node;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Orders two points in document order.
		/// </summary>
		internal static int Compare(XmlNode first, int firstOffset, XmlNode second, int secondOffset)
		{
			ArrayList a = PathOf(null, first);
			ArrayList b = PathOf(null, second);
			a.Add(firstOffset);
			b.Add(secondOffset);
			for (int i = 0; i < a.Count && i < b.Count; i++)
			{
				int difference = (int) a[i] - (int) b[i];
				if (difference != 0)
				{
					return difference;
				}
			}
			return a.Count - b.Count;
		}

		/// <summary>
		/// The point at an offset of the shown text: in the text node there, else at the start of
		/// the next text node, else at the end of the body.
		/// </summary>
		/// <summary>
		/// Finds the text node and position of a text offset; an offset where one text node ends and
		/// another follows is the start of the next one when preferNext (a selection's start).
		/// </summary>
		private void PointAt(int offset, ArrayList spans, bool preferNext, out XmlNode node, out int position)
		{
			for (int i = 0; i < spans.Count; i++)
			{
				DictionaryEntry span = (DictionaryEntry) spans[i];
				XmlNode text = (XmlNode) span.Key;
				int start = (int) span.Value;
				bool nextPreferred = preferNext && offset == start + text.Value.Length && i + 1 < spans.Count;
				if (offset >= start && offset <= start + text.Value.Length && !nextPreferred)
				{
					node = text;
					position = offset - start;
					return;
				}
				if (start > offset)
				{
					node = text;
					position = 0;
					return;
				}
			}
			node = owner.BodyNode;
			position = node.ChildNodes.Count;
		}

		#endregion
	}
}
