/*
 * Signature for handlers that receive the requested preview mode in SwithToTabEventArgs.
 */
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement
{
	public delegate void SwithToTabHandler( object sender, SwithToTabEventArgs e );
}
