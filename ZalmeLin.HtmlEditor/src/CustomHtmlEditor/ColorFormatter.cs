/*
 * Shows the selection's foreground or background color, chosen by ForeColor, as the selected color
 * of the command's UIColorButton.
 */
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.UI.CommandBars;


namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	public class ColorFormatter : AbstractDataFormatter
	{
		private bool foreColor;

		public bool ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}

		public override void UpdateCommand(FormatSelectionChangedEventArgs e, UICommand uiCmd)
		{
			Color color = Color.FromArgb(foreColor ? e.ForeColor : e.BackColor);
			// Swaps the red and blue bytes and forces full opacity, so an int 0x0000FF (blue 255)
			// is shown as opaque red 255.
			Color convertedColor = Color.FromArgb(255, color.B, color.G, color.R);
			UIColorButton colorButton = (UIColorButton) uiCmd.Control;
			colorButton.SelectedColor = convertedColor;
		}
	}
}
