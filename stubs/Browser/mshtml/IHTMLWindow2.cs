/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the window of a document.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLWindow2
	{
		IHTMLEventObj @event { get; }
	}
}
