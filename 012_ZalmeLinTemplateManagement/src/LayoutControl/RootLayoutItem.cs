using System.Windows.Forms;

using ZalmeLin.Common;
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
		HaveNotRoot,
		Generate,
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
		ZoomToSize,
		RealSize
	}

	public delegate void LayoutItemOperationEventHandler( object sender, LayoutItemOperationEventArgs e );
	public delegate void SelectLayoutItemEventHandler( object sender, SelectLayoutItemEventArgs e );
}
