/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the coclass interface of the <body> element.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface HTMLBody : IHTMLBodyElement, IHTMLElement
	{
	}
}
