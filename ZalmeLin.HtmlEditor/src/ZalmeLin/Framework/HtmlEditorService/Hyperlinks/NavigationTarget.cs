namespace ZalmeLin.Framework.HtmlEditorService.Hyperlinks
{
	/// <summary>
	/// Where a hyperlink opens its target: the anchor's target attribute.
	/// </summary>
	public enum NavigationTarget
	{
		SameWindow,
		NewWindow
	}
}
