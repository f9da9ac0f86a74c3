using ZalmeLin.TemplateManagement.Layout;
using ZalmeLin.TemplateManagement.LayoutControl;

namespace ZalmeLin.TemplateManagement
{
    /// <summary>
    /// Defines a provider of the Layout
    /// </summary>
	public interface ILayoutBuilder : ILayoutInformationCollector
	{
		/// <summary>
		/// Build a layout item in the current container
		/// </summary>
		/// <param name="itemDescription">The layout item description</param>
		/// <returns>The created item</returns> 
		LayoutItem BuildItem(ILayoutItemDescription itemDescription);

		/// <summary>
		/// Start the build of a layout container item (e.g. a zone)
		/// </summary>
		/// <param name="itemDescription">A layout container description</param>
		void Start(ILayoutItemDescription itemDescription);

		/// <summary>
		/// End the last started layout container, or the top level container
		/// </summary>
		/// <returns>The built container</returns>
		RootLayoutItemContainer End();
    }
}
