/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the <body> element of the document model.
 */
using System.Xml;

namespace mshtml
{
	public class HTMLBodyClass : HTMLGenericElementClass, HTMLBody
	{
		internal HTMLBodyClass(HTMLDocumentClass document, XmlElement node) : base(document, node)
		{
		}

		/// <summary>
		/// A range over the whole content of the body.
		/// </summary>
		public IHTMLTxtRange createTextRange()
		{
			HTMLTxtRangeClass range = new HTMLTxtRangeClass(Owner);
			range.moveToElementText(this);
			return range;
		}
	}
}
