using System;

namespace ZalmeLin.Framework.EditFlow.TaskTips
{
	/// <summary>
	/// Provides the tips of the active task inside the task it is initialized with: each time the
	/// active task changes, the tips of the nearest task (from the active one up to the owner)
	/// that has tips, or that a BeforeDisplayTaskTips handler gives tips to, become Tips.
	/// </summary>
	public class TaskTipManager : ITaskTipsProvider, IDisposable
	{
		public event EventHandler TipsChanged;
		public event DisplayTaskTipsHandler BeforeDisplayTaskTips;

		private ITask ownerTask = null;
		private IRootTask rootTask = null;
		private ITaskTipCollection tips = null;

		public void Initialize(ITask ownerTask)
		{
			Dispose();
			this.ownerTask = ownerTask;
			rootTask = ownerTask.Context.RootTask;
			if (rootTask != null)
			{
				rootTask.ActiveTaskChanged += new EventHandler(rootTask_ActiveTaskChanged);
			}
			UpdateTips(ownerTask);
		}

		public ITaskTipCollection Tips
		{
			get { return tips; }
		}

		private void rootTask_ActiveTaskChanged(object sender, EventArgs e)
		{
			ITask activeTask = rootTask.ActiveTask;
			if (activeTask != null && activeTask.Context != null && (activeTask == ownerTask || activeTask.Context.IsDescendantOf(ownerTask)))
			{
				UpdateTips(activeTask);
			}
		}

		private void UpdateTips(ITask activeTask)
		{
			for (ITask task = activeTask; task != null; task = task.Context.ParentTask)
			{
				DisplayTaskTipsArgs args = new DisplayTaskTipsArgs(task, task.Context.TaskTips, task.Context.TaskTips.Count == 0);
				if (BeforeDisplayTaskTips != null)
				{
					BeforeDisplayTaskTips(this, args);
				}
				if (!args.Cancel)
				{
					SetTips(args.Tips);
					return;
				}
				if (task == ownerTask)
				{
					break;
				}
			}
			SetTips(null);
		}

		private void SetTips(ITaskTipCollection value)
		{
			if (tips == value)
			{
				return;
			}
			tips = value;
			if (TipsChanged != null)
			{
				TipsChanged(this, EventArgs.Empty);
			}
		}

		public void Dispose()
		{
			if (rootTask != null)
			{
				rootTask.ActiveTaskChanged -= new EventHandler(rootTask_ActiveTaskChanged);
			}
			rootTask = null;
			ownerTask = null;
		}
	}
}
