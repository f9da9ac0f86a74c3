/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the window of a document model.
 */
namespace mshtml
{
	public class HTMLWindow2Class : IHTMLWindow2
	{
		private readonly HTMLEventObjClass currentEvent = new HTMLEventObjClass();

		public IHTMLEventObj @event
		{
			get { return currentEvent; }
		}
	}
}
