/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the <body> element.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLBodyElement
	{
		IHTMLTxtRange createTextRange();
	}
}
