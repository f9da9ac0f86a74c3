/*
 * Defines how a navigator that works through editor bridges exposes its page, its current bridge
 * and an image list.
 */
using System.Windows.Forms;

using ZalmeLin.Framework.Navigation;

namespace ZalmeLin.ProductManagement
{
	public interface IBridgeNavigator
	{
		IPage Page
		{
			get;
		}

		void Navigate( IEditorModelBridge bridge );

		IEditorModelBridge Bridge
		{
			get;
		}

		ImageList GetImageList();
	}
}
