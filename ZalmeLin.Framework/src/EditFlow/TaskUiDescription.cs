using System;
using ZalmeLin.Framework.EditFlow.Descriptions;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// The root of a task's ui description, read from the task description XML: its children are
	/// the ui parts (UiPartControlItem, keyed by TaskUiPartName) and the navigation panes.
	/// </summary>
	public class TaskUiDescription : ControlItem, IControlItemRootDescription
	{
		public TaskUiDescription()
		{
		}

		public IControlItemDescription RequireControlItem(string key)
		{
			ControlItemByKeyFinder finder = new ControlItemByKeyFinder(key);
			Traverse(finder);
			if (finder.Result == null)
			{
				throw new ArgumentException("Control item with key \"" + key + "\" not found in \"" + this + "\".");
			}
			return finder.Result;
		}

		public IControlItemDescription RequireControlItem(Enum key)
		{
			return RequireControlItem(key.ToString());
		}
	}
}
