/*
 * Drop-down that lists backward history items; choosing one goes back the given number of steps
 * through the manager.
 */
using System.Collections;

namespace ZalmeLin.Framework.NavigationHistory
{
	public class DropDownMenuBack : HistoryDropDownMenu
	{
		private void InitializeComponent()
		{
			this.Name = "DropDownMenuBack";
			this.Size = new System.Drawing.Size(280, 232);
		}
		protected override IList HistoryItems
		{
			get 
			{
				return Manager.BackwardHistoryItems;
			}
		}

		protected override void NavigateInHisotry(int itemsCount)
		{
			Manager.GoBackward(itemsCount);
		}

	}
}
