/*
 * Declares the delegate type for handlers of selected-component change events.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement
{
	public delegate void SelectedComponentChangedHandler( object sender, SelectedComponentChangedEventArgs e );
}
