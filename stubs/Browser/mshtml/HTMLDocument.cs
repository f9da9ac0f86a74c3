/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the coclass interface of a document.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface HTMLDocument : IHTMLDocument2, IHTMLDocument3
	{
	}
}
