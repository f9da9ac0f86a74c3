/*
 * Holds what is needed to start a task later as a child of a parent task and starts it on demand.
 * The start context is either an override set by the caller or a new child context created by the
 * parent task.
 */
namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for PostponedTaskStart.
	/// </summary>
	public class PostponedTaskStart : ITaskStart
	{
		private ITask task;
		private object taskObjectModel;
		private ITask parentTask;
		private TaskAction taskAction;
		private ITaskContext overridedTaskStartContext = null;

		public PostponedTaskStart(ITask task, object taskObjectModel, ITask parentTask, TaskAction taskAction)
		{
			this.task = task;
			this.taskObjectModel = taskObjectModel;
			this.parentTask = parentTask;
			this.taskAction = taskAction;
		}

		public object TaskObjectModel
		{
			get {	return taskObjectModel;	}
		}

		public ITaskContext OverridedTaskStartContext
		{
			get {	return overridedTaskStartContext;	}
			set {	overridedTaskStartContext = value;	}
		}
		
		/// <summary>
		/// Returns true at once when the task is already alive, so a second call does not start it
		/// again. Without an override, the created child context is cast to TaskContext and marked
		/// not to activate after start. An override context is used as given.
		/// </summary>
		public bool Start()
		{
			if(task.IsAlive)
			{
				return true;
			}
			
			ITaskContext taskContext = OverridedTaskStartContext != null ? OverridedTaskStartContext : CreateTaskContext();
			if (OverridedTaskStartContext == null)
			{
				// A postponed child starts with its parent and is activated when it is navigated to.
				((TaskContext)taskContext).ActivateAfterStart = false;
			}
			
			return task.Start(taskContext);
			
		}

		public ITaskContext CreateTaskContext()
		{
			return parentTask.CreateChildTaskContext(task, taskObjectModel, taskAction);
		}

		public ITask Task
		{
			get	
			{
				return this.task;
			}
		}


	}
}
