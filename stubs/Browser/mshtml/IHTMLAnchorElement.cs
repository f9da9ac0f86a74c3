/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): an <a> element.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLAnchorElement
	{
		string href { get; set; }
		string target { get; set; }
	}
}
