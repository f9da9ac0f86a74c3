/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the current event of the window of a document model.
 */
namespace mshtml
{
	public class HTMLEventObjClass : IHTMLEventObj
	{
		private object result;

		public object returnValue
		{
			get { return result; }
			set { result = value; }
		}
	}
}
