using System.ComponentModel;

namespace ZalmeLin.Framework.EditFlow.TaskTips
{
	/// <summary>
	/// Raised by TaskTipManager before it shows the tips of a task: handlers may replace the tips
	/// or cancel showing them.
	/// </summary>
	public class DisplayTaskTipsArgs : CancelEventArgs
	{
		private ITask task;
		private ITaskTipCollection tips;

		public DisplayTaskTipsArgs(ITask task, ITaskTipCollection tips, bool cancel) : base(cancel)
		{
			this.task = task;
			this.tips = tips;
		}

		public ITask Task
		{
			get { return task; }
		}

		public ITaskTipCollection Tips
		{
			get { return tips; }
			set { tips = value; }
		}
	}
}
