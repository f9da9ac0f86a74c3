/*
 * Declares shared layout-editor types: editing modes, a one-method item handler, axis and stretch
 * enums, and delegates for item-operation and item-selection events.
 */
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	public enum LayoutEditMode
	{
		Navigate,
		Layout,
		AddRemove,
		Develop,
		/// <summary>
		/// HaveNotRoot, Generate and MoveItems have no aliases; only the first four members do.
		/// </summary>
		HaveNotRoot,
		Generate,
		MoveItems,
		/// <summary>
		/// The last five members are aliases. Design equals Develop, Structure equals AddRemove and
		/// ReadWrite equals Layout, while both LayoutView and Preview equal Navigate. A switch over
		/// this enum therefore cannot list an alias and its target together.
		/// </summary>
		Design = Develop,
		Structure = AddRemove,
		ReadWrite = Layout,
		LayoutView = Navigate,
		Preview = Navigate,
	}

    public interface ILayoutItemHandler
    {
        bool Handle(ZalmeLin.TemplateManagement.LayoutControl.LayoutItem item);
    }

	public enum DimensionDirection
	{
		X,
		Y
	}

	public enum LayoutStretchMode
	{
		Stretch,
		Proportional,
		ByHeight
	}

	public delegate void LayoutItemOperationEventHandler( object sender, LayoutItemOperationEventArgs e );
	public delegate void SelectLayoutItemEventHandler( object sender, SelectLayoutItemEventArgs e );
}
