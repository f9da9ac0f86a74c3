// Stand-in for the command bar and context menu collections of Janus.Windows.UI.CommandBars
// (commercial library, not available).
using System;
using System.Collections;

namespace Janus.Windows.UI.CommandBars
{
	public class UICommandBarCollection : CollectionBase
	{
		internal UICommandBar this[int index]
		{
			get { return (UICommandBar)List[index]; }
		}

		public void AddRange(UICommandBar[] commandBars)
		{
			foreach (UICommandBar commandBar in commandBars)
			{
				List.Add(commandBar);
			}
		}
	}

	public class UIContextMenuCollection : CollectionBase
	{
		internal UIContextMenu this[int index]
		{
			get { return (UIContextMenu)List[index]; }
		}

		public void AddRange(UIContextMenu[] contextMenus)
		{
			foreach (UIContextMenu contextMenu in contextMenus)
			{
				List.Add(contextMenu);
			}
		}
	}
}
