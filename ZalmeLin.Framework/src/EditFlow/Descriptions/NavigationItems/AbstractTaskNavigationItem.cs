/*
 * Makes navigation mean activating a task that each subclass locates through
 * FindNavigationTargetTask. Initializing finds the task and subscribes to its Activated and
 * Disposed events. Activated calls SychronizeNavigation, so the item follows when the task is
 * activated by other means. Disposed unbinds the handlers and drops the reference; after that
 * CanNavigate returns false and NavigationTargetTask throws. History registration is on only when
 * the task has a context whose action is not ChildrenEdit.
 */
using System;
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public abstract class AbstractTaskNavigationItem : AbstractNavigationItem
	{
		string taskClassName;

		protected abstract ITask FindNavigationTargetTask();

		#region TaskClassName Property
		public string TaskClassName
		{
			get { return this.taskClassName; }
			set { this.taskClassName = value; }
		}
		#endregion
		#region NavigationTargetTask Property
		ITask navigationTargetTask = null;
		/// <summary>
		/// Resolved from TaskClassName on every read, not cached, so changing TaskClassName affects
		/// later lookups.
		/// </summary>
		protected Type TaskType { get { return ReflectionUtils.RequireType(this.TaskClassName); } }
		public ITask NavigationTargetTask 
		{ 
			get 
			{ 
				// Null before Initializing, after DeInitializing, and after the target task is
				// disposed.
				if (this.navigationTargetTask == null)
					throw new InvalidOperationException("AbstractTaskNavigationItem is not initialized"); 
				
				return this.navigationTargetTask; 
			} 
		}
		#endregion

		protected override bool PerformNavigate()
		{
			return this.NavigationTargetTask.Activate();
		}

		public override bool CanNavigate()
		{
			return (this.navigationTargetTask != null) && base.CanNavigate();
		}

		protected override void Initializing()
		{
			base.Initializing();
			this.navigationTargetTask = FindNavigationTargetTask();
			this.navigationTargetTask.Activated += new EventHandler(navigationTargetTask_Activated);
			this.navigationTargetTask.Disposed += new EventHandler(navigationTargetTask_Disposed);
			// Child-edit tasks and tasks without a context stay out of navigation history.
			this.RegistryInHistory = 
				(this.navigationTargetTask.Context != null) && 
				(this.navigationTargetTask.Context.TaskAction != TaskAction.ChildrenEdit); 
		}

		protected override void DeInitializing()
		{
			base.DeInitializing();
			// The guard is needed because the Disposed handler may already have unbound and nulled
			// the target.
			if (this.navigationTargetTask != null)
				UnBindFromNavigationTargetTask();
		}
		#region Navigation Target Task event handling
		protected void navigationTargetTask_Activated(object sender, EventArgs e)
		{
			SychronizeNavigation();
		}

		private void navigationTargetTask_Disposed(object sender, EventArgs e)
		{
			UnBindFromNavigationTargetTask();
		}

		private void UnBindFromNavigationTargetTask()
		{
			this.navigationTargetTask.Activated -= new EventHandler(navigationTargetTask_Activated);
			this.navigationTargetTask.Disposed -= new EventHandler(navigationTargetTask_Disposed);
			// Clearing the reference makes CanNavigate false from here on.
			this.navigationTargetTask = null;
		}
		#endregion
	}
}
