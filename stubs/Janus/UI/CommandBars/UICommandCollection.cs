// Stand-in for the command collection of Janus.Windows.UI.CommandBars (commercial library, not
// available): the commands of a manager, command bar or context menu, by index or key.
using System;
using System.Collections;

namespace Janus.Windows.UI.CommandBars
{
	public class UICommandCollection : CollectionBase
	{
		private object owner;

		internal UICommandCollection(object owner)
		{
			this.owner = owner;
		}

		public UICommand this[int index]
		{
			get { return (UICommand)List[index]; }
		}

		public UICommand this[string key]
		{
			get
			{
				foreach (UICommand command in List)
				{
					if (command.Key == key)
					{
						return command;
					}
				}
				return null;
			}
		}

		public void AddRange(UICommand[] commands)
		{
			foreach (UICommand command in commands)
			{
				List.Add(command);
			}
		}

		public bool Contains(string key)
		{
			return this[key] != null;
		}

		public int IndexOf(UICommand command)
		{
			return List.IndexOf(command);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((UICommand)value).Owner = owner;
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Changed();
		}

		protected override void OnClearComplete()
		{
			Changed();
		}

		private void Changed()
		{
			UICommandBar bar = owner as UICommandBar;
			if (bar != null)
			{
				bar.RebuildItems();
			}
			UICommand command = owner as UICommand;
			if (command != null)
			{
				command.ChildrenChanged();
			}
		}
	}
}
