/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the element interface.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLElement
	{
		string innerHTML { get; set; }
		string outerHTML { get; set; }
		string tagName { get; }
		IHTMLElement parentElement { get; }
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
		object getAttribute(string strAttributeName, int lFlags = 0);
		bool removeAttribute(string strAttributeName, int lFlags = 1);
		void insertAdjacentHTML(string where, string html);
	}
}
