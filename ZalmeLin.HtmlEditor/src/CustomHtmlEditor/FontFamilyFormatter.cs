/*
 * Shows the selection's font name in the command's font picker; an empty name clears the picker to
 * null.
 */
using System.Drawing;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.EditControls;
using System.Windows.Forms;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	public class FontFamilyFormatter : AbstractDataFormatter
	{
		public override void UpdateCommand(FormatSelectionChangedEventArgs e, UICommand uiCmd)
		{
			UIFontPicker fontPicker = (UIFontPicker) uiCmd.Control;
			if (e.FontName != "")
			{
				// The FontFamily constructor throws ArgumentException when no installed family has
				// this name.
				fontPicker.SelectedValue = new FontFamily(e.FontName);
			}
			else
			{
				fontPicker.SelectedValue = null;
			}
		}
	}
}
