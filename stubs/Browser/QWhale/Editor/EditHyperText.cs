/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the URL highlighting setting, kept.
 */
namespace QWhale.Editor
{
	public class EditHyperText
	{
		private bool highlightUrls;

		public bool HighlightUrls
		{
			get { return highlightUrls; }
			set { highlightUrls = value; }
		}
	}
}
