/*
 * Gives the bound list view its text and image for each ProductImage. The text is DisplayName, and
 * the image index is looked up in the owning task's thumbnail list. The constructor throws if no
 * task is given.
 */
using System.ComponentModel;

using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.ProductManagement.ProductMediaContentEditor
{
	public class ProductMediaContentRender : ControlRender
	{
		private ProductMediaContentEditorTask task = null;
		public ProductMediaContentRender(ProductMediaContentEditorTask task)
		{
			this.task = task;
			if (this.task == null)
			{
				throw new System.Exception("Control Render can't use with task null reference");
			}
		}

		#region IControlRender Members

		public override string GetText(object obj)
		{
			// The cast throws for any object that is not a ProductImage.
			return ((ProductImage) obj).DisplayName;
		}

		public override int GetImageIndex(object obj)
		{
			return task.MediaItemThumbnails.GetImageIndex(obj);
		}

		#endregion
	}
}
