/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the border styles.
 */
namespace QWhale.Editor
{
	public enum EditBorderStyle
	{
		None,
		FixedSingle,
		Fixed3D
	}
}
