using Janus.Windows.UI.CommandBars;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	/// <summary>
	/// Updates a command to reflect the format of the current selection.
	/// </summary>
	public abstract class AbstractDataFormatter
	{
		public abstract void UpdateCommand(FormatSelectionChangedEventArgs e, UICommand uiCmd);
	}
}
