/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the document interface.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
namespace mshtml
{
	public interface IHTMLDocument2
	{
		IHTMLElement body { get; }
		IHTMLElementCollection all { get; }
		IHTMLElementCollection anchors { get; }
		string readyState { get; }
		string designMode { get; set; }
		IHTMLSelectionObject selection { get; }
		IHTMLWindow2 parentWindow { get; }
		bool execCommand(string cmdID, bool showUI = false, object value = null);
		bool queryCommandState(string cmdID);
		bool queryCommandEnabled(string cmdID);
		object queryCommandValue(string cmdID);
		void close();
		void clear();
	}
}
