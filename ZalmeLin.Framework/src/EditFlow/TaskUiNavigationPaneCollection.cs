using System;
using System.Collections;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// The navigation panes of a TaskUi: the INavigationPane children of the task ui description,
	/// bound to the owner task while the TaskUi is initialized.
	/// </summary>
	public class TaskUiNavigationPaneCollection : ITaskUiNavigationPaneCollection
	{
		private ArrayList panes = new ArrayList();

		public TaskUiNavigationPaneCollection(TaskUi taskUi)
		{
			if (taskUi.Description == null)
			{
				return;
			}
			foreach (IControlItemDescription item in taskUi.Description.Children)
			{
				if (item is INavigationPane)
				{
					INavigationPane pane = (INavigationPane)item;
					pane.Initialize(taskUi.OwnerTask);
					panes.Add(pane);
				}
			}
		}

		public INavigationPane this[string key]
		{
			get
			{
				foreach (INavigationPane pane in panes)
				{
					if (pane.Key == key)
					{
						return pane;
					}
				}
				return null;
			}
		}

		public void DeinitializePanes()
		{
			foreach (INavigationPane pane in panes)
			{
				pane.UnInstall();
				pane.DeInitialize();
			}
			panes.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return panes.GetEnumerator();
		}
	}
}
