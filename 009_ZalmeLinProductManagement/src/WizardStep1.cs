using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.AddIns;
using ZalmeLin.Framework.Context;

namespace ZalmeLin.ProductManagement
{
	public delegate void SelectedComponentChangedHandler( object sender, SelectedComponentChangedEventArgs e );
}
