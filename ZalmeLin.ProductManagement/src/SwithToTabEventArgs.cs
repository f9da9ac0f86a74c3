using System;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Asks the product group editor to switch its preview to a category or a product.
	/// </summary>
	public class SwithToTabEventArgs : EventArgs
	{
		private PreviewMode previewMode;

		public SwithToTabEventArgs(PreviewMode previewMode)
		{
			this.previewMode = previewMode;
		}

		public PreviewMode PreviewMode
		{
			get { return previewMode; }
		}
	}
}
