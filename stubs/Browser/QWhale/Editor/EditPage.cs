/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: a print page with its header and footer.
 */
namespace QWhale.Editor
{
	public class EditPage
	{
		private readonly EditPageHeader header = new EditPageHeader();
		private readonly EditPageHeader footer = new EditPageHeader();

		public EditPageHeader Header
		{
			get { return header; }
		}

		public EditPageHeader Footer
		{
			get { return footer; }
		}
	}
}
