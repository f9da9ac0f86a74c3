/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the document interface with element look-ups.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLDocument3
	{
		IHTMLElement documentElement { get; }
		IHTMLElement getElementById(string v);
		IHTMLElementCollection getElementsByName(string v);
		IHTMLElementCollection getElementsByTagName(string v);
	}
}
