using System.Collections;

namespace ZalmeLin.Framework.NavigationHistory
{
	/// <summary>
	/// The application's back/forward history. The backward stack ends with the current place;
	/// the forward stack ends with the next place. A new navigation clears the forward stack.
	/// Navigations made while going back or forward are not recorded, and a refused one restores
	/// both stacks.
	/// </summary>
	public class NavigationHistoryManager
	{
		private static NavigationHistoryManager instance = new NavigationHistoryManager();

		public static NavigationHistoryManager GetInstance()
		{
			return instance;
		}

		public event HistoryItemEventHandler HistoryChanged;

		private HistoryItemCollection backward = new HistoryItemCollection();
		private HistoryItemCollection forward = new HistoryItemCollection();
		private bool navigating = false;

		public void RegistryNavigate(AbstractHistoryItem item)
		{
			if (navigating)
			{
				return;
			}
			if (backward.Count > 0 && backward.Peek().Equals(item))
			{
				return;
			}
			backward.Push(item);
			forward.Clear();
			OnHistoryChanged();
		}

		public bool HasBackward
		{
			get { return backward.Count > 1; }
		}

		public bool HasForward
		{
			get { return forward.Count > 0; }
		}

		/// <summary>
		/// The places before the current one, the nearest first.
		/// </summary>
		public IList BackwardHistoryItems
		{
			get
			{
				ArrayList items = backward.Count > 0 ? new ArrayList(backward.WithoutPeek()) : new ArrayList();
				items.Reverse();
				return items;
			}
		}

		/// <summary>
		/// The places after the current one, the nearest first.
		/// </summary>
		public IList ForwardHistoryItems
		{
			get
			{
				ArrayList items = new ArrayList(forward);
				items.Reverse();
				return items;
			}
		}

		public bool GoBackward(int itemsCount)
		{
			if (itemsCount < 1 || backward.Count <= itemsCount)
			{
				return false;
			}
			RememberState();
			for (int i = 0; i < itemsCount; i++)
			{
				forward.Push(backward.Pop());
			}
			return NavigateToCurrent();
		}

		public bool GoForward(int itemsCount)
		{
			if (itemsCount < 1 || forward.Count < itemsCount)
			{
				return false;
			}
			RememberState();
			for (int i = 0; i < itemsCount; i++)
			{
				backward.Push(forward.Pop());
			}
			return NavigateToCurrent();
		}

		private void RememberState()
		{
			backward.RememberState();
			forward.RememberState();
		}

		private bool NavigateToCurrent()
		{
			bool navigated = false;
			navigating = true;
			try
			{
				navigated = backward.Peek().Navigate();
			}
			finally
			{
				navigating = false;
				if (!navigated)
				{
					backward.RestoreState();
					forward.RestoreState();
				}
				OnHistoryChanged();
			}
			return navigated;
		}

		protected virtual void OnHistoryChanged()
		{
			if (HistoryChanged != null)
			{
				HistoryChanged(this, new HistoryItemEventArgs(HasBackward, HasForward));
			}
		}
	}
}
