/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the current event of the window of a document model.
 */
namespace mshtml
{
	public class HTMLEventObjClass : IHTMLEventObj
	{
		internal HTMLEventObjClass()
		{
		}

		internal HTMLEventObjClass(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		private object result;
		private readonly int x;
		private readonly int y;

		public object returnValue
		{
			get { return result; }
			set { result = value; }
		}

		public int clientX
		{
			get { return x; }
		}

		public int clientY
		{
			get { return y; }
		}
	}
}
