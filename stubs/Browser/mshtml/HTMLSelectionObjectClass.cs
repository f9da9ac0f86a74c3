/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): the selection of a document model.
 */
namespace mshtml
{
	public class HTMLSelectionObjectClass : IHTMLSelectionObject
	{
		internal HTMLSelectionObjectClass(HTMLDocumentClass document)
		{
			this.document = document;
		}

		private readonly HTMLDocumentClass document;

		public string type
		{
			get { return document.Selection.IsCollapsed ? "None" : "Text"; }
		}

		/// <summary>
		/// A copy of the selected range; select() on it makes it the selection again.
		/// </summary>
		public object createRange()
		{
			return document.Selection.duplicate();
		}
	}
}
