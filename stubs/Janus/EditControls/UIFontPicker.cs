// Stand-in for Janus.Windows.EditControls.UIFontPicker (commercial library, not available): a
// drop-down list of the installed font families; SelectedValue is the chosen FontFamily.
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.EditControls
{
	/// <summary>
	/// A drop-down list filled once at construction with every installed font family; SelectedValue
	/// gives the chosen family, and setting it selects the first family whose name matches ignoring
	/// case, or clears the selection for null or no match, while the style settings are only
	/// stored.
	/// </summary>
	public class UIFontPicker : ComboBox
	{
		public new event EventHandler SelectedValueChanged;

		public UIFontPicker()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (FontFamily family in FontFamily.Families)
			{
				base.Items.Add(new FontFamilyItem(family));
			}
		}

		public new FontFamily SelectedValue
		{
			get
			{
				FontFamilyItem item = SelectedItem as FontFamilyItem;
				return item == null ? null : item.Family;
			}
			set
			{
				int index = -1;
				if (value != null)
				{
					for (int i = 0; i < base.Items.Count; i++)
					{
						if (string.Compare(((FontFamilyItem)base.Items[i]).Family.Name, value.Name, true) == 0)
						{
							index = i;
							break;
						}
					}
				}
				SelectedIndex = index;
			}
		}

		private UI.BorderStyle borderStyle;

		public UI.BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; }
		}

		private ComboStyle comboStyle;

		public ComboStyle ComboStyle
		{
			get { return comboStyle; }
			set { comboStyle = value; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private bool hasImage;

		public bool HasImage
		{
			get { return hasImage; }
			set { hasImage = value; }
		}

		private bool hasText;

		public bool HasText
		{
			get { return hasText; }
			set { hasText = value; }
		}

		private bool includeLiterals;

		public bool IncludeLiterals
		{
			get { return includeLiterals; }
			set { includeLiterals = value; }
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

		private readonly FormatStyle selectedItemFormatStyle = new FormatStyle();

		public FormatStyle SelectedItemFormatStyle
		{
			get { return selectedItemFormatStyle; }
		}

		private readonly StateStyles stateStyles = new StateStyles();

		public StateStyles StateStyles
		{
			get { return stateStyles; }
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedValueChanged != null)
			{
				SelectedValueChanged(this, EventArgs.Empty);
			}
		}

		private class FontFamilyItem
		{
			private FontFamily family;

			public FontFamilyItem(FontFamily family)
			{
				this.family = family;
			}

			public FontFamily Family
			{
				get { return family; }
			}

			public override string ToString()
			{
				return family.Name;
			}
		}
	}
}
