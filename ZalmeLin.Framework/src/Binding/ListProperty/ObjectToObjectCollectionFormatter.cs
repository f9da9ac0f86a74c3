/*
 * Uses each model object itself as its displayed item, so both hash tables map every object to
 * itself.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.Framework.Binding.ListProperty
{
	/// <summary>
	/// Formatter that uses model items themselves as the control's items.
	/// </summary>
	public class ObjectToObjectCollectionFormatter : AbstractItemsCollectionFormatter
	{
		public ObjectToObjectCollectionFormatter(bool collectionMode)
			: base(collectionMode)
		{
		}

		public ObjectToObjectCollectionFormatter(IControlRender controlRender, bool collectionMode)
			: base(controlRender, collectionMode)
		{
		}

		public ObjectToObjectCollectionFormatter(IControlRender controlRender)
			: base(controlRender)
		{
		}

		public ObjectToObjectCollectionFormatter()
		{
		}

		/// <summary>
		/// Returning the same object means UpdateViewItem puts the object back in place of itself
		/// at the same index.
		/// </summary>
		protected override object FormatItem(object obj)
		{
			// No need to convert this anytime.
			return obj;
		}

		/// <summary>
		/// Parse therefore returns the view itself as its model.
		/// </summary>
		protected override object ParseItem(object obj)
		{
			// No need to convert this anytime.
			return obj;
		}
	}
}
