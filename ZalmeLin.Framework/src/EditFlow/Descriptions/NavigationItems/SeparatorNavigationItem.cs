/*
 * Shows as a separator; navigating it does nothing and reports success.
 */
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class SeparatorNavigationItem: AbstractNavigationItem
	{
		protected override bool PerformNavigate()
		{
			return true;
		}

		#region CommandType Property
		/// <summary>
		/// Makes panes that read CommandType build a separator instead of a command.
		/// </summary>
		public override Janus.Windows.UI.CommandBars.CommandType CommandType
		{
			get { return CommandType.Separator; }
		}
		#endregion
	}
}
