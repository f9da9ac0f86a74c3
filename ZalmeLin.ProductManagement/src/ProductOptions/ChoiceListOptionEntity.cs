/*
 * Holds a choice-list option's items and its selected item, and turns each item into an option
 * value through CreateOptionValue. The ChoiceListItems setter normalises what it receives and
 * refills the existing collection object instead of replacing it. It keeps the selection when the
 * selected item is still present and otherwise falls back to the first item. SelectedItem is
 * marked as not storable.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	public class ChoiceListOptionEntity : AbstractProductOptionValueEntity
	{
		protected ChoiceListItemCollection choiceListItems = new ChoiceListItemCollection();
		private ChoiceListItem selectedItem = null;
	    public override Type OptionEditorType
	    {
	        get { return typeof (ChoiceListOptionEditorTask); }
	    }

		public ChoiceListItemCollection ChoiceListItems
		{
			get
			{
				return choiceListItems;
			}
			set
			{
				// A null or empty input gives a fresh empty collection and clears the selection.
				if ((value == null) || (value.Count == 0))
				{
					choiceListItems = new ChoiceListItemCollection();
					selectedItem = null;
					return;
				}

				// Only a trailing null is dropped here: [a, b, null] becomes [a, b]. Nulls in
				// other positions are skipped when the collection is refilled below.
				if (value[value.Count - 1] == null)
				{
					ArrayList tempEntities = new ArrayList();
					for (int i = 0; i < value.Count - 1; i++)
					{
						tempEntities.Add(value[i]);
					}
					value = new ChoiceListItemCollection(tempEntities.Count);
					for (int i = 0; i < tempEntities.Count; i++)
					{
						value[i] = (ChoiceListItem)tempEntities[i];
					}
				}

				ChoiceListItem tempSelectedItem = SelectedItem;
				ArrayList list = new ArrayList(value.Count);
				foreach (ChoiceListItem item in value)
				{
					list.Add(item);
				}

				// If the old selection is gone, e.g. [a, b] is replaced by [c, d], the selection
				// becomes c. An empty list gives null.
				if (!list.Contains(tempSelectedItem))
				{
					tempSelectedItem = (list.Count > 0) ? (ChoiceListItem)list[0] : null;
				}

				((AbstractEntity)choiceListItems).Clear();
				foreach (ChoiceListItem item in list)
				{
					if (item != null)
					choiceListItems.Add(item);
				}
				selectedItem = tempSelectedItem;
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public ChoiceListItem SelectedItem
		{
			get
			{
				return selectedItem;
			}
			set
			{
				selectedItem = value;
			}
		}

		public override IList OptionValues
		{
			get
			{
                // One value per item, built from the item's name and price.
                ArrayList list = new ArrayList(ChoiceListItems.Count);
				foreach (ChoiceListItem item in ChoiceListItems)
				{
                    list.Add(CreateOptionValue(item.Name, item.Price));
				}

				return list;
			}
		}
	}
}
