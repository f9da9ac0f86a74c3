/*
 * Shows the selection's font size in the command's combo box by its string form, so 3 selects "3";
 * sizes below 1, such as 0, clear the selection to null.
 */
using Janus.Windows.UI.CommandBars;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	/// <summary>
	/// Font Size
	/// </summary>
	public class FontSizeFormatter : AbstractDataFormatter
	{
		public override void UpdateCommand(FormatSelectionChangedEventArgs e, UICommand uiCmd)
		{
			UIComboBox fontSizeComboBox = (UIComboBox) uiCmd.Control;
			if (e.FontSize >= 1)
			{
				fontSizeComboBox.SelectedValue = e.FontSize.ToString();
			}
			else
			{
				fontSizeComboBox.SelectedValue = null;
			}
		}
	}
}
