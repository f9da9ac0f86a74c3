/*
 * Drop-down that lists forward history items; choosing one goes forward the given number of steps
 * through the manager.
 */
using System.Collections;

namespace ZalmeLin.Framework.NavigationHistory
{
	public class DropDownMenuForward : HistoryDropDownMenu
	{
		protected override IList HistoryItems
		{
			get 
			{
				return Manager.ForwardHistoryItems;
			}
		}

		protected override void NavigateInHisotry(int itemsCount)
		{
			Manager.GoForward(itemsCount);
		}
		
	}
}
