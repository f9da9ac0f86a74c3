/*
 * Toolbar item that goes forward one step when clicked and shows the forward history drop-down.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.NavigationHistory
{
	public class GoForwardNavigationItem : AbstractHistoryNavigationItem
	{
		DropDownMenuForward dropDownMenuForward = new DropDownMenuForward();

		protected override bool PerformNavigate()
		{
			Manager.GoForward(1);
			return true;
		}

		public override Control CustomControl
		{
			get {return dropDownMenuForward;}
		}

		protected override void AfterOutOfDate()
		{
			base.AfterOutOfDate();
			// Enabled only while forward history exists; this is skipped when the item is not
			// initialized.
			if (Manager != null) 
			{
				Enabled = Manager.HasForward;
			}
		}
		
	}
}
