/*
 * Code half of the image editor part. The designer half builds a zooming picture box that fills
 * the part and binds its Image to ImageToDisplay. The constructor only builds those controls.
 */
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.Actions;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.ImageTypes;
using ZalmeLin.Framework.CommonUtils;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using System.Drawing.Imaging;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat {
	public partial class ImageEditorPart : UiPart {

		public ImageEditorPart() {
			InitializeComponent();
		}
	}
}
