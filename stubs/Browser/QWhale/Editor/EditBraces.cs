/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the brace settings, kept.
 */
namespace QWhale.Editor
{
	public class EditBraces
	{
		private BracesOptions bracesOptions;

		public BracesOptions BracesOptions
		{
			get { return bracesOptions; }
			set { bracesOptions = value; }
		}
	}
}
