/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): an <input> element of the document model.
 */
using System.Xml;

namespace mshtml
{
	/// <summary>
	/// Properties map onto attributes; name gives null when absent or empty, and checked is whether
	/// the attribute is present.
	/// </summary>
	public class HTMLInputElementClass : HTMLGenericElementClass, HTMLInputElement
	{
		internal HTMLInputElementClass(HTMLDocumentClass document, XmlElement node) : base(document, node)
		{
		}

		public string name
		{
			get
			{
				string value = Attribute("name");
				return value.Length > 0 ? value : null;
			}
			set { setAttribute("name", value, 1); }
		}

		public string value
		{
			get { return Attribute("value"); }
			set { setAttribute("value", value, 1); }
		}

		public bool @checked
		{
			get { return Node.HasAttribute("checked"); }
			set
			{
				if (value)
				{
					setAttribute("checked", "checked", 1);
				}
				else
				{
					removeAttribute("checked", 1);
				}
			}
		}
	}
}
