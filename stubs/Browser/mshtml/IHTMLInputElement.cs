/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): an <input> element.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLInputElement
	{
		string name { get; set; }
		string value { get; set; }
		bool @checked { get; set; }
	}
}
