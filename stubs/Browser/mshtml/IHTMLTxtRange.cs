/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): a text range of a document.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLTxtRange
	{
		string htmlText { get; }
		string text { get; set; }
		IHTMLElement parentElement();
		IHTMLTxtRange duplicate();
		void collapse(bool Start = true);
		void select();
		void pasteHTML(string html);
		void moveToElementText(IHTMLElement element);
		bool execCommand(string cmdID, bool showUI = false, object value = null);
		bool queryCommandState(string cmdID);
		object queryCommandValue(string cmdID);
	}
}
