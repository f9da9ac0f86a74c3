/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the spelling setting, kept (no spell check).
 */
namespace QWhale.Editor
{
	public class EditSpelling
	{
		private bool checkSpelling;

		public bool CheckSpelling
		{
			get { return checkSpelling; }
			set { checkSpelling = value; }
		}
	}
}
