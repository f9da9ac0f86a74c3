/*
 * Navigating runs the owner task's method named by MethodName. The item listens to MethodExecuted,
 * so when that method runs by any other route, the item synchronizes its navigation state.
 */
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class MethodNavigationItem: AbstractNavigationItem
	{
		string methodName = string.Empty;

		public MethodNavigationItem()
		{
		}

		public string MethodName
		{
			get { return this.methodName; }
			set { this.methodName = value; }
		}

		protected override bool PerformNavigate()
		{
			// The boolean from ExecuteMethod becomes the navigation result.
			return this.OwnerTask.ExecuteMethod(this.MethodName);
		}

		protected override void Initializing()
		{
			base.Initializing();
			this.OwnerTask.MethodExecuted += new MethodExecutedEventHandler(ownerTask_MethodExecuted);
		}

		protected override void DeInitializing()
		{
			base.DeInitializing();
			this.OwnerTask.MethodExecuted -= new MethodExecutedEventHandler(ownerTask_MethodExecuted);
		}

		private void ownerTask_MethodExecuted(object sender, MethodExecutedEventArgs e)
		{
			// Case-sensitive ordinal comparison; executions of other methods are ignored.
			if (e.MethodName == this.MethodName)
				this.SychronizeNavigation();
		}
	}
}
