/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the handler of HTMLDocumentEvents2_Event.oncontextmenu; false cancels the browser's own menu.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public delegate bool HTMLDocumentEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
}
