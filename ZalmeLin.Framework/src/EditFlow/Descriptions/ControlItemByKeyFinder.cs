namespace ZalmeLin.Framework.EditFlow.Descriptions
{
	/// <summary>
	/// Finds the first control item with a given key in a ControlItem.Traverse walk.
	/// </summary>
	public class ControlItemByKeyFinder : IControlItemDescriptionHandler
	{
		private string key;
		private IControlItemDescription result = null;

		public ControlItemByKeyFinder(string key)
		{
			this.key = key;
		}

		public bool Handle(IControlItemDescription item)
		{
			if (item.Key == key)
			{
				result = item;
				return false;
			}
			return true;
		}

		public IControlItemDescription Result
		{
			get { return result; }
		}
	}
}
