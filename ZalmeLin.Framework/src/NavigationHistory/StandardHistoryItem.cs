/*
 * Wraps a navigation item as a history entry whose text is fixed when it is created; going back to
 * it calls the item's own Navigate.
 */
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.NavigationHistory
{
	/// <summary>
	/// A history entry that navigates a navigation item again.
	/// </summary>
	public class StandardHistoryItem : AbstractHistoryItem
	{
		private INavigationItem navigationItem;

		public StandardHistoryItem(INavigationItem navigationItem, string text) : base(text)
		{
			this.navigationItem = navigationItem;
		}

		public INavigationItem NavigationItem
		{
			get { return navigationItem; }
		}

		public override bool Navigate()
		{
			return navigationItem.Navigate();
		}

		/// <summary>
		/// Two entries are equal only when they hold the same navigation item instance, whatever
		/// their text, so the manager does not push the same place twice in a row.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is StandardHistoryItem && ((StandardHistoryItem)obj).navigationItem == navigationItem;
		}

		public override int GetHashCode()
		{
			return navigationItem.GetHashCode();
		}
	}
}
