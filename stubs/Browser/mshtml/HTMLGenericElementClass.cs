/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): an element of the document
 * model of HTMLDocumentClass, kept as an XmlElement.
 */
using System;
using System.Xml;

namespace mshtml
{
	/// <summary>
	/// Wraps one XmlElement of an HTMLDocumentClass; each change made through it calls the owner's
	/// OnChanged, and setting innerHTML on the body or root element also clears undo, redo and the
	/// selection.
	/// </summary>
	public class HTMLGenericElementClass : IHTMLElement
	{
		#region constructors

		internal HTMLGenericElementClass(HTMLDocumentClass document, XmlElement node)
		{
			this.ownerDocument = document;
			this.node = node;
		}

		#endregion

		#region fields

		private readonly HTMLDocumentClass ownerDocument;
		private readonly XmlElement node;

		#endregion

		#region properties

		internal XmlElement Node
		{
			get { return node; }
		}

		internal HTMLDocumentClass Owner
		{
			get { return ownerDocument; }
		}

		public string innerHTML
		{
			get { return HtmlMarkup.Inner(node); }
			set
			{
				HtmlMarkup.RemoveChildren(node);
				foreach (XmlNode child in HtmlMarkup.ParseFragment(node.OwnerDocument, value))
				{
					node.AppendChild(child);
				}
				ownerDocument.OnContentReplaced(node);
			}
		}

		public string outerHTML
		{
			get { return HtmlMarkup.Outer(node); }
			set
			{
				XmlNode parent = node.ParentNode;
				if (parent == null)
				{
					return;
				}
				foreach (XmlNode child in HtmlMarkup.ParseFragment(node.OwnerDocument, value))
				{
					parent.InsertBefore(child, node);
				}
				parent.RemoveChild(node);
				ownerDocument.OnChanged();
			}
		}

		public string tagName
		{
			get { return node.Name.ToUpper(); }
		}

		public IHTMLElement parentElement
		{
			get { return ownerDocument.Wrap(node.ParentNode); }
		}

		#endregion

		#region methods

		/// <summary>
		/// lFlags is ignored here and in getAttribute and removeAttribute: names are always
		/// lowercased, so case never matters, whereas in MSHTML the flag chooses case-sensitive
		/// matching.
		/// </summary>
		public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1)
		{
			if (AttributeValue == null)
			{
				node.RemoveAttribute(AttributeName(strAttributeName));
			}
			else
			{
				node.SetAttribute(AttributeName(strAttributeName), Convert.ToString(AttributeValue));
			}
			ownerDocument.OnChanged();
		}

		public object getAttribute(string strAttributeName, int lFlags = 0)
		{
			XmlAttribute attribute = node.Attributes[AttributeName(strAttributeName)];
			return attribute != null ? attribute.Value : null;
		}

		public bool removeAttribute(string strAttributeName, int lFlags = 1)
		{
			string name = AttributeName(strAttributeName);
			if (!node.HasAttribute(name))
			{
				return false;
			}
			node.RemoveAttribute(name);
			ownerDocument.OnChanged();
			return true;
		}

		public void insertAdjacentHTML(string where, string html)
		{
			Insert(where, HtmlMarkup.ParseFragment(node.OwnerDocument, html));
		}

		internal string Attribute(string name)
		{
			return node.GetAttribute(name);
		}

		private void Insert(string where, XmlNode[] nodes)
		{
			XmlNode parent;
			XmlNode before;
			switch (where == null ? string.Empty : where.ToLower())
			{
				case "beforebegin":
					parent = node.ParentNode;
					before = node;
					break;
				case "afterbegin":
					parent = node;
					before = node.FirstChild;
					break;
				case "beforeend":
					parent = node;
					before = null;
					break;
				case "afterend":
					parent = node.ParentNode;
					before = node.NextSibling;
					break;
				default:
					throw new ArgumentException("Invalid argument.", "where");
			}
			if (parent == null)
			{
				throw new InvalidOperationException("The element has no parent.");
			}
			foreach (XmlNode child in nodes)
			{
				parent.InsertBefore(child, before);
			}
			ownerDocument.OnChanged();
		}

		private static string AttributeName(string name)
		{
			name = name.ToLower();
			if (name == "classname")
			{
				return "class";
			}
			if (name == "htmlfor")
			{
				return "for";
			}
			return name;
		}

		#endregion
	}
}
