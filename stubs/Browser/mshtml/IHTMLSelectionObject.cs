/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the selection of a document.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLSelectionObject
	{
		string type { get; }
		object createRange();
	}
}
