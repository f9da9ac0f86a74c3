/*
 * Toolbar item that goes back one step when clicked and shows the backward history drop-down.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.NavigationHistory
{
	public class GoBackwardNavigationItem : AbstractHistoryNavigationItem
	{
		DropDownMenuBack dropDownMenuBack = new DropDownMenuBack();

		protected override bool PerformNavigate()
		{
			Manager.GoBackward(1);
			return true;
		}

		public override Control CustomControl
		{
			get {return dropDownMenuBack;}
		}

		protected override void AfterOutOfDate()
		{
			base.AfterOutOfDate ();
			// Enabled only while backward history exists; this is skipped when the item is not
			// initialized.
			if (Manager != null) 
			{
				Enabled = Manager.HasBackward;
			}
		}
		
	}
}
