/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the print pages, of which the default page is used.
 */
namespace QWhale.Editor
{
	public class EditPages
	{
		private readonly EditPage defaultPage = new EditPage();

		public EditPage DefaultPage
		{
			get { return defaultPage; }
		}
	}
}
