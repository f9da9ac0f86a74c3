/*
 * Keeps the ordered list of children for one container. Each insert or removal re-parents the item
 * and reports the change to the root container, which raises its event and lays the tree out
 * again. An item that already has a parent is first taken out of that parent's collection, so an
 * item sits in one collection at a time. GetInsertIndexFor uses the root's place provider to find
 * where an item with a given place index fits among the existing children.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// Summary description for LayoutItemCollection.
	/// </summary>
	public class LayoutItemCollection
	{
		/// <summary>
		/// The container whose children these are; it becomes the parent of every item added here.
		/// </summary>
		private LayoutItemContainer owner;
		private System.Collections.ArrayList items;

		public LayoutItemCollection(LayoutItemContainer owner)
		{
			this.owner = owner;
			this.items = new ArrayList();
		}

		/// <summary>
		/// Returns the ArrayList position of the appended item, which is also the index passed to
		/// the root's insert notification.
		/// </summary>
		public int Add(LayoutItem item)
		{
			// Taking the item out of its old parent first keeps it in only one collection, and
			// that removal raises its own notification.
			if(item.Parent!=null)
				item.Parent.Children.Remove(item);
			item.SetParent(owner);
			int index = items.Add(item);
			// An owner not yet attached to a root just stores the item; nothing is notified or
			// laid out.
			if(owner.RootContainer!=null)
				owner.RootContainer.NotifyItemInserted(owner, item, index);
			return index;
		}

		public void Remove(LayoutItem item)
		{
			// An item with no parent is ignored rather than rejected.
			if(item.Parent==null)
				return;
			if(item.Parent!=owner)
				throw new ArgumentException("Item has another parent. ", "item");
			// The index is read before removal so that the notification reports the position the
			// item had.
			int index = items.IndexOf(item);
			items.Remove(item);
			item.SetParent(null);
			if(owner.RootContainer!=null)
				owner.RootContainer.NotifyItemRemoved(owner, item, index);
		}

		public LayoutItem this[int index]
		{
			get
			{
				return (LayoutItem) items[index];
			}
			set
			{
				// Replacing an item with the same reference does nothing; otherwise the old item
				// is removed and the new one is inserted at the same position.
				LayoutItem old = (LayoutItem) items[index];
				if(old==value)
					return;
				Remove(old);
				Insert(index, value);
			}
		}

		public int Count
		{
			get{return items.Count;}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public int IndexOf(LayoutItem item)
		{
			return items.IndexOf(item);
		}

		public void Insert(int index, LayoutItem item)
		{
			if(item.Parent!=null)
				item.Parent.Children.Remove(item);
			item.SetParent(owner);
			items.Insert(index, item);
			if(owner.RootContainer!=null)
				owner.RootContainer.NotifyItemInserted(owner, item, index);
		}

		/// <summary>
		/// Walks the children in order, looking up each one's place in the owner. Children with no
		/// place are skipped. A child already at placeIndex gives -1 (occupied). The first child
		/// with a larger index, or one that accepts any index, gives its position, so the new item
		/// goes before it. With place indices 1 and 3 and placeIndex 2 the result is 1. If no child
		/// stops the walk, the result is Count. The owner must belong to a root, because the root's
		/// place provider is used.
		/// </summary>
		public int GetInsertIndexFor(int placeIndex)
		{
			for(int i=0; i<items.Count; i++)
			{
				LayoutItem item = (LayoutItem) items[i];
				LayoutItemPlace place = owner.RootContainer.PlaceProvider.GetPlaceFor(item.Description, this.owner.Description);
				if(place==null)
					continue;
				if(place.Index==placeIndex)
					return -1;
				if((place.Index>placeIndex)||place.AnyIndex)
					return i;
			}
			return items.Count;
		}
	}
}
