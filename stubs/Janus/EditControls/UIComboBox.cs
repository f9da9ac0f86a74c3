// Stand-in for Janus.Windows.EditControls.UIComboBox (commercial library, not available): a combo
// box of UIComboBoxItems whose SelectedValue is the selected item's Value.
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.EditControls
{
	/// <summary>
	/// A combo box whose Items mirror each UIComboBoxItem into the base list; SelectedValue gives
	/// the selected item's Value, setting it selects the first match or nothing, and every index
	/// change raises SelectedValueChanged, while Sorted and the style settings are only stored, so
	/// items keep their insertion order.
	/// </summary>
	public class UIComboBox : ComboBox
	{
		private UIComboBoxItemCollection items;
		private ComboStyle comboStyle = ComboStyle.Combo;

		public new event EventHandler SelectedValueChanged;

		public UIComboBox()
		{
			items = new UIComboBoxItemCollection(this);
		}

		#region Properties

		public new UIComboBoxItemCollection Items
		{
			get { return items; }
		}

		internal ComboBox.ObjectCollection BaseItems
		{
			get { return base.Items; }
		}

		public ComboStyle ComboStyle
		{
			get { return comboStyle; }
			set
			{
				comboStyle = value;
				DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		/// <summary>The Value of the selected item; setting it selects the first item with an equal value
		/// (a string equal whatever the case).</summary>
		public new object SelectedValue
		{
			get
			{
				UIComboBoxItem item = SelectedItem as UIComboBoxItem;
				return item == null ? null : item.Value;
			}
			set
			{
				int index = -1;
				for (int i = 0; i < items.Count; i++)
				{
					if (object.Equals(items[i].Value, value)
						|| (value is string && string.Equals(items[i].Value as string, (string)value, StringComparison.OrdinalIgnoreCase)))
					{
						index = i;
						break;
					}
				}
				SelectedIndex = index;
			}
		}

		private bool sorted;

		public new bool Sorted
		{
			get { return sorted; }
			set { sorted = value; }
		}

		private UI.BorderStyle borderStyle;

		public UI.BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private Font dropListFont;

		public Font DropListFont
		{
			get { return dropListFont; }
			set { dropListFont = value; }
		}

		private bool useThemes;

		public bool UseThemes
		{
			get { return useThemes; }
			set { useThemes = value; }
		}

		private UI.VisualStyle visualStyle;

		public UI.VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		private readonly StateStyles stateStyles = new StateStyles();

		public StateStyles StateStyles
		{
			get { return stateStyles; }
		}

		#endregion

		#region Methods

		internal void RefreshItem(UIComboBoxItem item)
		{
			int index = items.IndexOf(item);
			if (index >= 0)
			{
				base.Items[index] = item;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedValueChanged != null)
			{
				SelectedValueChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
