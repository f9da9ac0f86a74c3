// Stand-in for Janus.Windows.EditControls.UIComboBoxItem and its collection (commercial library,
// not available): an item with display text and a value; the collection keeps the combo box's
// list in step with it.
using System;
using System.Collections;
using Janus.Windows.UI;

namespace Janus.Windows.EditControls
{
	/// <summary>
	/// An item whose Text change refreshes its row in the owning combo box, and a collection that
	/// accepts only these items and whose insert, remove, replace and clear hooks set each item's
	/// owner and repeat the change on the combo box's base list at the same index, keeping both
	/// lists aligned.
	/// </summary>
	public class UIComboBoxItem
	{
		private string text = "";
		private object value;
		internal UIComboBox owner;

		public UIComboBoxItem()
		{
		}

		internal UIComboBoxItem(string text, object value)
		{
			this.text = text;
			this.value = value;
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				if (owner != null)
				{
					owner.RefreshItem(this);
				}
			}
		}

		public object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		private int imageIndex = -1;

		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; }
		}

		private int dataRow;

		public int DataRow
		{
			get { return dataRow; }
			set { dataRow = value; }
		}

		private readonly FormatStyle formatStyle = new FormatStyle();

		public FormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		public override string ToString()
		{
			return text == null ? "" : text;
		}
	}

	public class UIComboBoxItemCollection : CollectionBase
	{
		private UIComboBox owner;

		internal UIComboBoxItemCollection(UIComboBox owner)
		{
			this.owner = owner;
		}

		public UIComboBoxItem this[int index]
		{
			get { return (UIComboBoxItem)List[index]; }
		}

		public int Add(UIComboBoxItem item)
		{
			return List.Add(item);
		}

		/// <summary>Adds an item showing the object's text with the object as its value.</summary>
		public int Add(object value)
		{
			UIComboBoxItem item = value as UIComboBoxItem;
			if (item == null)
			{
				item = new UIComboBoxItem(value == null ? "" : value.ToString(), value);
			}
			return List.Add(item);
		}

		public int Add(string text, object value)
		{
			return List.Add(new UIComboBoxItem(text, value));
		}

		public void AddRange(UIComboBoxItem[] items)
		{
			foreach (UIComboBoxItem item in items)
			{
				List.Add(item);
			}
		}

		internal int IndexOf(UIComboBoxItem item)
		{
			return List.IndexOf(item);
		}

		protected override void OnValidate(object value)
		{
			if (!(value is UIComboBoxItem))
			{
				throw new ArgumentException("UIComboBoxItem expected");
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			UIComboBoxItem item = (UIComboBoxItem)value;
			item.owner = owner;
			owner.BaseItems.Insert(index, item);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((UIComboBoxItem)value).owner = null;
			owner.BaseItems.RemoveAt(index);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			((UIComboBoxItem)oldValue).owner = null;
			((UIComboBoxItem)newValue).owner = owner;
			owner.BaseItems[index] = newValue;
		}

		protected override void OnClear()
		{
			foreach (UIComboBoxItem item in List)
			{
				item.owner = null;
			}
		}

		protected override void OnClearComplete()
		{
			owner.BaseItems.Clear();
		}
	}
}
