/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the right margin settings, kept.
 */
namespace QWhale.Editor
{
	public class EditMargin
	{
		private bool allowDrag;
		private bool showHints;
		private bool visible = true;

		public bool AllowDrag
		{
			get { return allowDrag; }
			set { allowDrag = value; }
		}

		public bool ShowHints
		{
			get { return showHints; }
			set { showHints = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}
	}
}
