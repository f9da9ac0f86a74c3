/*
 * Turns CsvDataDelimiter values into combo box items for a delimiter picker. FormatItem builds
 * each UIComboBoxItem from three parts: the text from GetText, the image index from the base
 * formatter, and the original object kept as Value.
 */
using System.Windows.Forms;
using Janus.Windows.EditControls;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.ProductManagement.CsvImport
{
	public class CSVDelimiterToUiComboBoxItemFormatter : ObjectToUiComboBoxItemFormatter
	{
		public CSVDelimiterToUiComboBoxItemFormatter(bool collectionMode) : base(collectionMode)
		{
		}

		private string GetText(object obj)
		{
			// Non-delimiter objects and unrecognised enum values both get the same placeholder
			// text instead of throwing.
			if ((obj == null) || (!(obj is CsvDataDelimiter)))
			{
				return "[Null object]";
			}
			CsvDataDelimiter value = (CsvDataDelimiter)obj;
			switch (value)
			{
				case CsvDataDelimiter.CSVDelimited:
					return "CSV delimiter";
				case CsvDataDelimiter.TabDelimited:
					return "Tab delimiter";
				case CsvDataDelimiter.Custom:
					return "Custom delimiter";
				default:
					return "[Null object]";
			}
		}

		#region Overrided PropertyTypeConverter members

		protected override object FormatItem(object obj)
		{
			if (obj == null)
			{
				return null;
			}
			UIComboBoxItem item = new UIComboBoxItem();
			item.ImageIndex = base.GetImageIndex(obj);
			item.Text = GetText(obj);
			item.Value = obj;
			return item;
		}

		#endregion
	}
}
