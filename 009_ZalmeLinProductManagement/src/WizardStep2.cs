using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.AddIns;
using ZalmeLin.Framework.Context;

namespace ZalmeLin.ProductManagement
{
	public delegate void SwithToTabHandler( object sender, SwithToTabEventArgs e );
}
