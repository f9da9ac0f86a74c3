namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	/// <summary>
	/// Handles the change of the format at the editor's selection.
	/// </summary>
	public delegate void FormatSelectionChangedEventHandler(object sender, FormatSelectionChangedEventArgs e);
}
