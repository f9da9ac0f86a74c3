/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the coclass interface of an <input> element.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface HTMLInputElement : IHTMLInputElement, IHTMLElement
	{
	}
}
