/*
 * Turns each model into a ListViewItem whose Tag holds the model, so ParseItem reads the model
 * straight back from the item. For a batch update on a ListView it also pauses redrawing between
 * BeginUpdate and EndUpdate.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.ListProperty;

namespace ZalmeLin.Framework.Binding.PropertyTypeBridge
{
	/// <summary>
	/// Formats a model item into a ListViewItem and vice versa.
	/// This is the base class for all <code>ListViewItem</code>
	/// based formatters.
	/// </summary>
	public class ObjectToListViewItemFormatter : AbstractItemsCollectionFormatter
	{
		public ObjectToListViewItemFormatter(bool collectionMode)
			: base(collectionMode)
		{
		}

		public ObjectToListViewItemFormatter(IControlRender controlRender, bool collectionMode)
			: base(controlRender, collectionMode)
		{
		}

		public ObjectToListViewItemFormatter(IControlRender controlRender)
			: base(controlRender)
		{
		}

		public ObjectToListViewItemFormatter()
		{
		}

		#region Begin/End Update

		public override void BeginUpdate(IComponent control, object collectionProperty, bool batchUpdate)
		{
			// Allow control to verify if all is set up ok..

			base.BeginUpdate(control, collectionProperty, batchUpdate);

			// The base checks run first, so the ListView is paused only once the update has been
			// accepted.
			if (IsBatchUpdate
				&& (CurrentControl is ListView))
			{
				((ListView) CurrentControl).BeginUpdate();
			}
		}

		public override void EndUpdate()
		{
			// Redrawing resumes before base.EndUpdate, because base.EndUpdate clears
			// CurrentControl and the batch flag that this check reads.
			if (IsBatchUpdate
				&& (CurrentControl is ListView))
			{
				((ListView) CurrentControl).EndUpdate();
			}

			base.EndUpdate();
		}

		#endregion

		protected override object FormatItem(object obj)
		{
			if (obj == null)
			{
				return null;
			}

			ListViewItem item = new ListViewItem();

			item.Text = this.GetText(obj);
            item.ImageIndex = this.GetImageIndex(obj);
			item.Tag = obj;

			return item;
		}

		protected override object ParseItem(object obj)
		{
			if (obj == null)
			{
				return null;
			}

			// The cast throws InvalidCastException for anything other than a ListViewItem.
			ListViewItem item = (ListViewItem)obj;

			return item.Tag;
		}
	}
}
