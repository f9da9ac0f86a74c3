/*
 * Groups media by the owner that uses them. MoveTo stores the owner id and always succeeds, and Id
 * and Name both return that id, which is null after Reset. Icon is a blank 16x16 bitmap.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Classifications {
	public class ByUsageRender : IMediaCategoryRender {

		private Image image = new Bitmap(16, 16);
		private string mediaOwnerId = null;

		public void Reset() {
			mediaOwnerId = null;
		}

		public bool MoveTo(IMediaUsage mediaUsage) {
			return MoveTo(mediaUsage.MediaOwnerId);
		}

		public bool MoveTo(string categoryId) {
			mediaOwnerId = categoryId;
			return true;
		}

		public string Id {
			get { return mediaOwnerId; }
		}

		public string Name {
			get { return mediaOwnerId; }
		}

		public Image Icon {
			get { return image; }
		}
	}
}
