/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the document. No renderer: the
 * page is read leniently into an XmlDocument (see HtmlMarkup) and the DOM calls, the selection
 * and the editing commands (see HtmlEditing) work on that model. AxSHDocVw.AxWebBrowser shows
 * its text.
 */
using System;
using System.Collections;
using System.Xml;

namespace mshtml
{
	public class HTMLDocumentClass : HTMLDocument, HTMLDocumentEvents2_Event
	{
		#region constructors

		internal HTMLDocumentClass(string html)
		{
			dom = HtmlMarkup.ParseDocument(html);
			window = new HTMLWindow2Class();
			selectionObject = new HTMLSelectionObjectClass(this);
		}

		#endregion

		#region fields

		private readonly XmlDocument dom;
		private string editMode = "Inherit";
		private readonly Hashtable wrappers = new Hashtable();
		private readonly HTMLWindow2Class window;
		private readonly HTMLSelectionObjectClass selectionObject;
		private HTMLTxtRangeClass selectionRange;
		private readonly Stack undo = new Stack();
		private readonly Stack redo = new Stack();

		/// <summary>
		/// Raised whenever the content of the model changes.
		/// </summary>
		internal event EventHandler Changed;

		public event HTMLDocumentEvents2_onselectionchangeEventHandler onselectionchange;
		public event HTMLDocumentEvents2_oncontextmenuEventHandler oncontextmenu;

		#endregion

		#region IHTMLDocument2

		public IHTMLElement body
		{
			get { return Wrap(BodyNode); }
		}

		public IHTMLElementCollection all
		{
			get { return new HTMLElementCollectionClass(Descendants(dom, null)); }
		}

		public IHTMLElementCollection anchors
		{
			get { return Filter("a", "name"); }
		}

		public string readyState
		{
			get { return "complete"; }
		}

		public string designMode
		{
			get { return editMode; }
			set { editMode = value; }
		}

		public IHTMLSelectionObject selection
		{
			get { return selectionObject; }
		}

		public IHTMLWindow2 parentWindow
		{
			get { return window; }
		}

		public bool execCommand(string cmdID, bool showUI = false, object value = null)
		{
			return HtmlEditing.Execute(this, Selection, cmdID, value);
		}

		public bool queryCommandState(string cmdID)
		{
			return HtmlEditing.QueryState(this, Selection, cmdID);
		}

		public bool queryCommandEnabled(string cmdID)
		{
			return HtmlEditing.QueryEnabled(this, Selection, cmdID);
		}

		public object queryCommandValue(string cmdID)
		{
			return HtmlEditing.QueryValue(this, Selection, cmdID);
		}

		public void close()
		{
		}

		public void clear()
		{
		}

		#endregion

		#region IHTMLDocument3

		public IHTMLElement documentElement
		{
			get { return Wrap(dom.DocumentElement); }
		}

		/// <summary>
		/// The first element with this id, else (as the browser does) the first with this name.
		/// </summary>
		public IHTMLElement getElementById(string v)
		{
			XmlElement byName = null;
			foreach (HTMLGenericElementClass element in Descendants(dom, null))
			{
				if (element.Attribute("id") == v)
				{
					return element;
				}
				if (byName == null && element.Attribute("name") == v)
				{
					byName = element.Node;
				}
			}
			return Wrap(byName);
		}

		public IHTMLElementCollection getElementsByName(string v)
		{
			ArrayList result = new ArrayList();
			foreach (HTMLGenericElementClass element in Descendants(dom, null))
			{
				if (element.Node.HasAttribute("name") && element.Attribute("name") == v)
				{
					result.Add(element);
				}
			}
			return new HTMLElementCollectionClass(result);
		}

		public IHTMLElementCollection getElementsByTagName(string v)
		{
			return new HTMLElementCollectionClass(Descendants(dom, v == "*" ? null : v.ToLower()));
		}

		#endregion

		#region model

		internal XmlElement BodyNode
		{
			get { return HtmlMarkup.FindChild(dom.DocumentElement, "body"); }
		}

		/// <summary>
		/// The selection; the whole body until the code or the user selects something else.
		/// </summary>
		internal HTMLTxtRangeClass Selection
		{
			get
			{
				if (selectionRange == null || !selectionRange.IsValid)
				{
					selectionRange = new HTMLTxtRangeClass(this);
					selectionRange.moveToElementText(body);
				}
				return selectionRange;
			}
		}

		internal void Select(HTMLTxtRangeClass range)
		{
			selectionRange = (HTMLTxtRangeClass) range.duplicate();
			OnSelectionChange();
		}

		/// <summary>
		/// Selects the part of the body that the shown text runs from start over length characters.
		/// </summary>
		internal void SelectText(int start, int length)
		{
			HTMLTxtRangeClass range = new HTMLTxtRangeClass(this);
			range.SetFromText(start, start + length);
			selectionRange = range;
			OnSelectionChange();
		}

		/// <summary>
		/// The text of the body as it is shown, with the text nodes and where each starts in it.
		/// </summary>
		internal string Text(ArrayList spans)
		{
			return HtmlMarkup.Text(BodyNode, spans);
		}

		internal IHTMLElement Wrap(XmlNode node)
		{
			XmlElement element = node as XmlElement;
			if (element == null)
			{
				return null;
			}
			HTMLGenericElementClass wrapper = (HTMLGenericElementClass) wrappers[element];
			if (wrapper == null)
			{
				switch (element.Name)
				{
					case "a":
						wrapper = new HTMLAnchorElementClass(this, element);
						break;
					case "input":
						wrapper = new HTMLInputElementClass(this, element);
						break;
					case "body":
						wrapper = new HTMLBodyClass(this, element);
						break;
					default:
						wrapper = new HTMLGenericElementClass(this, element);
						break;
				}
				wrappers[element] = wrapper;
			}
			return wrapper;
		}

		/// <summary>
		/// The elements under node in document order, all of them or those with the tag name.
		/// </summary>
		internal ArrayList Descendants(XmlNode node, string name)
		{
			ArrayList result = new ArrayList();
			foreach (XmlNode element in node.SelectNodes(".//*"))
			{
				if (name == null || element.Name == name)
				{
					result.Add(Wrap(element));
				}
			}
			return result;
		}

		private IHTMLElementCollection Filter(string name, string attribute)
		{
			ArrayList result = new ArrayList();
			foreach (HTMLGenericElementClass element in Descendants(dom, name))
			{
				if (element.Node.HasAttribute(attribute))
				{
					result.Add(element);
				}
			}
			return new HTMLElementCollectionClass(result);
		}

		internal bool Contains(XmlNode node)
		{
			for (; node != null; node = node.ParentNode)
			{
				if (node == dom)
				{
					return true;
				}
			}
			return false;
		}

		private void OnSelectionChange()
		{
			if (onselectionchange != null)
			{
				onselectionchange(new HTMLEventObjClass());
			}
		}

		/// <summary>
		/// Raised by a right click at x, y in the control; false when a handler cancels the menu.
		/// </summary>
		internal bool OnContextMenu(int x, int y)
		{
			return oncontextmenu == null || oncontextmenu(new HTMLEventObjClass(x, y));
		}

		internal void OnChanged()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Content set by the code on the body or the whole page starts a new edit: nothing to undo.
		/// </summary>
		internal void OnContentReplaced(XmlNode node)
		{
			if (node == BodyNode || node == dom.DocumentElement)
			{
				undo.Clear();
				redo.Clear();
				selectionRange = null;
			}
			OnChanged();
		}

		#endregion

		#region undo

		internal bool CanUndo
		{
			get { return undo.Count > 0; }
		}

		internal bool CanRedo
		{
			get { return redo.Count > 0; }
		}

		/// <summary>
		/// Keeps the body as it is before an edit.
		/// </summary>
		internal void SaveUndo()
		{
			undo.Push(HtmlMarkup.Inner(BodyNode));
			redo.Clear();
		}

		internal void Undo()
		{
			if (undo.Count > 0)
			{
				redo.Push(HtmlMarkup.Inner(BodyNode));
				Restore((string) undo.Pop());
			}
		}

		internal void Redo()
		{
			if (redo.Count > 0)
			{
				undo.Push(HtmlMarkup.Inner(BodyNode));
				Restore((string) redo.Pop());
			}
		}

		private void Restore(string html)
		{
			XmlElement bodyNode = BodyNode;
			HtmlMarkup.RemoveChildren(bodyNode);
			foreach (XmlNode child in HtmlMarkup.ParseFragment(dom, html))
			{
				bodyNode.AppendChild(child);
			}
			selectionRange = null;
			OnChanged();
		}

		#endregion
	}
}
