/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the events of a document.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface HTMLDocumentEvents2_Event
	{
		event HTMLDocumentEvents2_onselectionchangeEventHandler onselectionchange;
		event HTMLDocumentEvents2_oncontextmenuEventHandler oncontextmenu;
	}
}
