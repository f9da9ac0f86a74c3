/*
 * Edits a choice-list option: it shows the option's items as a two-column DataTable, opens an item
 * dialog to add or edit an item, removes the selected item, and tracks the current selection. All
 * item and selection state lives in the ChoiceListOptionEntity reached through TypeChoiceList. The
 * task itself keeps only the table it rebuilds and the last name given to NameOfSelectedItem.
 * ItemsChanged is raised after the list is replaced, edited or shrunk, so views can re-read Items.
 * OptionOperationsAllowedChanged signals that OptionOperationsAllowed may have flipped.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalmeLin.Framework;


namespace ZalmeLin.ProductManagement.ProductOptions
{
	public class ChoiceListOptionEditorTask : OptionEditorTask
	{

		public event EventHandler ItemsChanged;
		public event EventHandler OptionOperationsAllowedChanged;

		protected DataTable dataTable = new DataTable();

		public ChoiceListOptionEditorTask()
		{
		}

		/// <summary>
		/// The explicit cast throws InvalidCastException if the base task holds a different kind of
		/// option value entity.
		/// </summary>
		protected ChoiceListOptionEntity TypeChoiceList
		{
			get { return (ChoiceListOptionEntity)ProductOptionValueEntity; }
		}

		public override void Validate()
		{
			base.Validate();
			// A choice list with no items is rejected, but only after the base checks have passed.
			if (ChoiceListItems.Count == 0)
			{
				throw new ValidationException("option_list_shouldhaveitems");
			}
		}

		public DataTable Items
		{
			get
			{
				// Columns are added on the first read only. Every read clears the rows and refills
				// them from ChoiceListItems, so callers always get the same DataTable instance
				// with fresh rows.
				if (dataTable.Columns.IndexOf("Name") == -1)
				{
					dataTable.Columns.Add("Name");
					dataTable.Columns.Add("Value");
				}
				dataTable.Rows.Clear();
				DataRow row;
				foreach (ChoiceListItem item in ChoiceListItems)
				{
					row = dataTable.NewRow();
					row["Name"] = item.Name;
					row["Value"] = item.Price;
					dataTable.Rows.Add(row);
				}

				return dataTable;
			}
		}

		public ChoiceListItemCollection ChoiceListItems
		{
			get { return TypeChoiceList.ChoiceListItems; }
			set
			{
				TypeChoiceList.ChoiceListItems = value;
				NotifyItemsChanged();
			}
		}

		public ChoiceListItem SelectedItem
		{
			get { return TypeChoiceList.SelectedItem; }
			set
			{
				// Raise the event only when the selection moves between null and an item, because
				// only then does OptionOperationsAllowed change. Going from item A to item B
				// raises nothing.
				bool notifyOptionOperationsAllowedChanged =
					((SelectedItem != value) && ((SelectedItem == null) || (value == null)));
				TypeChoiceList.SelectedItem = value;
				if (notifyOptionOperationsAllowedChanged && (OptionOperationsAllowedChanged != null))
				{
					OptionOperationsAllowedChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Passed to the item dialog as a delegate. It runs the item's own checks, then rejects a
		/// name used by another item, and finally checks the price cap. Other items are found by
		/// Id, so an edited item may keep its own name.
		/// </summary>
		public void ValidateItem(ChoiceListItem item)
		{
			item.Validate();
			for (int i = 0; i < ChoiceListItems.Count; i++)
			{
				if ((((ChoiceListItem)ChoiceListItems[i]).Id != item.Id) &&
					(((ChoiceListItem)ChoiceListItems[i]).Name == item.Name))
					throw new PlannedException(string.Format("Item with name {0} already exists.", item.Name));
			}
			if (item.Price > CommonConstraints.PriceMax)
				throw new PropertyMustBeLess("Option", "Price", CommonConstraints.PriceMax.ToString());
		}

		public void AddItem()
		{
			ChoiceListItemDialog frm = new ChoiceListItemDialog(new ChoiceListItemDialog.ValidateItemDelegate(ValidateItem));
			ChoiceListItem newItem = new ChoiceListItem();
			// The dialog gets the new item's Id so the duplicate-name check in ValidateItem skips
			// the item itself.
			frm.Item_Id = newItem.Id;
			frm.PrepareViewMode(BaseForm.EnumDialogViewMode.New);

			if (frm.ShowDialogUnderTopFrame() == DialogResult.OK)
			{
				// Copies the existing items into a collection one slot longer and appends the new
				// item. Assigning it through ChoiceListItems lets the entity keep or pick the
				// selection and raises ItemsChanged.
				ChoiceListItemCollection collection = new ChoiceListItemCollection(ChoiceListItems.Count + 1);
				newItem.Name = frm.Item_Name;
				newItem.Price = frm.Item_Price;

				for (int i = 0; i < ChoiceListItems.Count; i++)
				{
					collection[i] = ChoiceListItems[i];
				}
				collection[ChoiceListItems.Count] = newItem;

				ChoiceListItems = collection;

				if (OptionOperationsAllowedChanged != null)
				{
					OptionOperationsAllowedChanged(this, EventArgs.Empty);
				}
			}
		}

		public void EditSelectedItem()
		{
			ChoiceListItemDialog frm = new ChoiceListItemDialog(new ChoiceListItemDialog.ValidateItemDelegate(ValidateItem));
			// SelectedItem must not be null here, or this line throws.
			frm.Item_Id = SelectedItem.Id;
			frm.Item_Name = SelectedItem.Name;
			frm.Item_Price = SelectedItem.Price;
			frm.PrepareViewMode(BaseForm.EnumDialogViewMode.Edit);

			if (frm.ShowDialogUnderTopFrame() == DialogResult.OK)
			{
				ChoiceListItem editedItem = null;
				for (int i = 0; i < ChoiceListItems.Count; i++)
				{
					// The item is matched by reference. Its fields change in place and the same
					// object is written back.
					if (ChoiceListItems[i] == SelectedItem)
					{
						editedItem = (ChoiceListItem)ChoiceListItems[i];
						editedItem.Id = frm.Item_Id;
						editedItem.Name = frm.Item_Name;
						editedItem.Price = frm.Item_Price;
						ChoiceListItems[i] = editedItem;
						break;
					}
				}

				NotifyItemsChanged();
			}
		}

		public bool OptionOperationsAllowed
		{
			get { return (SelectedItem != null); }
		}

		public void RemoveSelectedItem()
		{
			if (SelectedItem == null)
				return;

			ChoiceListItems.Remove(SelectedItem);

			// The selection moves to the first remaining item, which raises no selection event. If
			// the list is now empty it becomes null, which raises OptionOperationsAllowedChanged.
			if (ChoiceListItems.Count > 0)
			{
				SelectedItem = (ChoiceListItem)ChoiceListItems[0];
			}
			else
			{
				SelectedItem = null;
			}

			NotifyItemsChanged();
		}

		/// <summary>
		/// The name is stored even when no item matches it, and then SelectedItem stays unchanged.
		/// The loop does not break, so if names repeat, the last match wins.
		/// </summary>
		string nameOfSelectedItem = null;
		public string NameOfSelectedItem
		{
			get { return nameOfSelectedItem; }
			set
			{
				nameOfSelectedItem = value;
				foreach (ChoiceListItem item in ChoiceListItems)
				{
					if (item.Name == nameOfSelectedItem)
					{
						SelectedItem = item;
					}
				}
			}
		}

		public void NotifyItemsChanged()
		{
			if (ItemsChanged != null)
			{
				ItemsChanged(this, EventArgs.Empty);
			}
		}

	}
}
