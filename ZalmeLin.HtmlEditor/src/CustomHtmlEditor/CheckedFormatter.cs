/*
 * Sets a command's checked state from the selection's boolean State, mapping true and false to
 * InheritableBoolean True and False.
 */
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	public class CheckedFormatter : AbstractDataFormatter
	{
		public override void UpdateCommand(FormatSelectionChangedEventArgs e, UICommand uiCmd)
		{
			uiCmd.Checked = e.State ? InheritableBoolean.True : InheritableBoolean.False;
		}
	}
}
