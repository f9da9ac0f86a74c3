/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): an <a> element of the document model.
 */
using System.Xml;

namespace mshtml
{
	public class HTMLAnchorElementClass : HTMLGenericElementClass, IHTMLAnchorElement
	{
		internal HTMLAnchorElementClass(HTMLDocumentClass document, XmlElement node) : base(document, node)
		{
		}

		/// <summary>
		/// The link as written in the page.
		/// </summary>
		public string href
		{
			get { return Attribute("href"); }
			set { setAttribute("href", value, 1); }
		}

		public string target
		{
			get { return Attribute("target"); }
			set { setAttribute("target", value, 1); }
		}
	}
}
