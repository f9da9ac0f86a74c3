using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Summary description for FixedJanusComboBox.
	/// </summary>
	public class FixedJanusComboBox : Janus.Windows.EditControls.UIComboBox
	{
		/// <summary>
		/// F4
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode != System.Windows.Forms.Keys.F4)
			{
				base.OnKeyDown(e);
			}
		}
	}
}
