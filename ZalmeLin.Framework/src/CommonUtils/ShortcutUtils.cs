using System.Windows.Forms;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Names a pressed key combination the way a command's Shortcut value is named, so the two can be compared.
	/// </summary>
	public class ShortcutUtils
	{
		public static string BuildShortcutString(KeyEventArgs e)
		{
			return ((Shortcut)e.KeyData).ToString();
		}
	}
}
