/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the current event of a window.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLEventObj
	{
		object returnValue { get; set; }
		int clientX { get; }
		int clientY { get; }
	}
}
