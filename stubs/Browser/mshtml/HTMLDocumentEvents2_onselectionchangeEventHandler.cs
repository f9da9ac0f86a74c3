/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the handler of HTMLDocumentEvents2_Event.onselectionchange.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public delegate void HTMLDocumentEvents2_onselectionchangeEventHandler(IHTMLEventObj pEvtObj);
}
