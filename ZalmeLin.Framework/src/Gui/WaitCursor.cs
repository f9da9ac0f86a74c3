using System;

namespace ZalmeLin.Framework.Gui
{
	/// <summary>
	/// Shows the wait cursor until it is disposed: <c>using (new WaitCursor()) { ... }</c>.
	/// </summary>
	public class WaitCursor : BaseForm.CxWaitCursor
	{
	}
}
