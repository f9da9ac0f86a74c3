using System;

namespace ZalmeLin.Framework.EditFlow.InteractionStrategies
{
	/// <summary>
	/// Viewing task: on activation its TaskUi is installed into the ui context the task was
	/// started in (which places its parts), and the task hears TaskActivated; before deactivation
	/// it hears TaskDeActivated. It can always be left.
	/// </summary>
	public class DefaultInteractionStrategy : IInteractionStrategy
	{
		public event EventHandler TaskActivated;
		public event EventHandler TaskDeActivated;

		private ITask task;

		public DefaultInteractionStrategy(ITask task)
		{
			this.task = task;
		}

		protected ITask Task
		{
			get { return task; }
		}

		public virtual bool IsUiActivated
		{
			get { return task.TaskUi != null && task.TaskUi.IsAccesibleForUser; }
		}

		public virtual void AfterActivate()
		{
			InstallTaskUi();
			if (TaskActivated != null)
			{
				TaskActivated(task, EventArgs.Empty);
			}
		}

		protected void InstallTaskUi()
		{
			if (task.TaskUi != null && task.Context.TaskUiContext != null)
			{
				task.Context.TaskUiContext.Install(task.TaskUi);
			}
		}

		public virtual void BeforeDeActivate(ITask nextActiveTask)
		{
			if (TaskDeActivated != null)
			{
				TaskDeActivated(task, EventArgs.Empty);
			}
		}

		public virtual bool CanDeActivate(ITask nextActiveTask)
		{
			return true;
		}

		/// <summary>
		/// True when the next task is a descendant of this task, so this task stays open under it.
		/// </summary>
		protected bool IsNextTaskChild(ITask nextActiveTask)
		{
			return nextActiveTask != null && nextActiveTask.Context != null && nextActiveTask.Context.IsDescendantOf(task);
		}
	}
}
