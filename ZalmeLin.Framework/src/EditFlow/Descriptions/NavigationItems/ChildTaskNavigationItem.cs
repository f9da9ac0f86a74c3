/*
 * Targets the owner task's child whose type is TaskType. Started children are searched first, then
 * postponed ones. For a postponed child, the ITaskStart is kept until that task raises Started,
 * which clears it.
 */
using System;
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class ChildTaskNavigationItem : AbstractTaskNavigationItem
	{
		ITaskStart navigationTargetTaskStart = null;

		protected override ITask FindNavigationTargetTask()
		{
			// A started child of the type wins over a postponed one.
			ITask result = this.OwnerTask.Children.Find(TaskType);
			if (result == null)
			{
				this.navigationTargetTaskStart = this.OwnerTask.PostponedChildren.Find(TaskType);
				if (this.navigationTargetTaskStart != null)
				{
					// A postponed child still exposes its Task, so event subscription works before
					// it starts.
					result = this.navigationTargetTaskStart.Task;
					result.Started += new EventHandler(childTask_Started);
				}
				else
					throw new Exception(String.Concat("Task with type \"", TaskType, "\" not found in \"", OwnerTask, "\""));
			}

			return result;
		}

		protected bool IsNavigationTargetTaskPostponed
		{
			get { return this.navigationTargetTaskStart != null; }
		}

		public ITaskStart NavigationTargetTaskStart
		{
			get { return this.navigationTargetTaskStart; }
		}

		/// <summary>
		/// One-shot handler: it unsubscribes itself, and clearing the start makes
		/// IsNavigationTargetTaskPostponed false.
		/// </summary>
		private void childTask_Started(object sender, EventArgs e)
		{
			((ITask)sender).Started -= new EventHandler(childTask_Started);
			this.navigationTargetTaskStart = null;
		}
	}
}
