/*
 * Targets the task that the global TaskManager holds for TaskType.
 */
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class GlobalTaskNavigationItem : AbstractTaskNavigationItem
	{
		protected override ITask FindNavigationTargetTask()
		{
			// Lookup by the resolved Type, repeated on each Initializing.
			return TaskManager.Instance[this.TaskType];
		}
	}
}
