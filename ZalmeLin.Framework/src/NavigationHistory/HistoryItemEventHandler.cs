/*
 * Declares the delegate for navigation history item events.
 */
namespace ZalmeLin.Framework.NavigationHistory{
	public delegate void HistoryItemEventHandler(object sender, HistoryItemEventArgs e);
}
