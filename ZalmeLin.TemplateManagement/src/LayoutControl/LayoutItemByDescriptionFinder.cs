using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// Finds the layout item whose description belongs to the same owner as the given one.
	/// </summary>
	public class LayoutItemByDescriptionFinder : ILayoutItemHandler
	{
		private ILayoutItemDescription description;
		private LayoutItem result = null;

		public LayoutItemByDescriptionFinder(ILayoutItemDescription description)
		{
			this.description = description;
		}

		public LayoutItem Result
		{
			get { return this.result; }
		}

		public bool Handle(LayoutItem item)
		{
			if (item.Description == this.description || (item.Description != null && this.description != null && item.Description.Owner == this.description.Owner))
			{
				this.result = item;
				return false;
			}
			return true;
		}
	}
}
