/*
 * Lets a postponed child task render its UI inside this item's Place. Initializing replaces the
 * task's start context with a copy whose UI part is the place, so the task builds into the place
 * when it later starts.
 */
using System;
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class ProxyUiPartNavigationItem : ChildTaskNavigationItem
	{
		/// <summary>
		/// Created with the item, and the same instance is used for its whole lifetime; panes host
		/// it as the item's UI.
		/// </summary>
		private ProxyUiPartTaskUiContext place = new ProxyUiPartTaskUiContext();
		public IUiPart Place { get { return this.place; } }

		protected override void Initializing()
		{
			base.Initializing();
			// Only a task that has not started yet can still have its start context replaced.
			if (!this.IsNavigationTargetTaskPostponed)
				throw new Exception("This type navigation support only for postponed tasks.");

			ITaskStart taskStart = this.NavigationTargetTaskStart;
			ITaskContext navigationTargetTaskContext = taskStart.CreateTaskContext();
			// Copies task type, parent, root and action from the default context, passes null as
			// the second argument, and substitutes the place. The casts require the concrete Task
			// and RootTask types.
			TaskContext overridedTaskContext = new TaskContext(navigationTargetTaskContext.TaskType, null, (Task)navigationTargetTaskContext.ParentTask, (RootTask)navigationTargetTaskContext.RootTask, this.place, navigationTargetTaskContext.TaskAction);
			taskStart.OverridedTaskStartContext = overridedTaskContext;
		}

		protected override void DeInitializing()
		{
			base.DeInitializing();
		}
	}
}
