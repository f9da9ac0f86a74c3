using System;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// A task to be started as a child together with its object model and action.
	/// </summary>
	public class TaskStartInformation
	{
		private ITask task;
		private object objectModel;
		private TaskAction taskAction;

		public TaskStartInformation(ITask task, object objectModel) : this(task, objectModel, TaskAction.Default)
		{
		}

		public TaskStartInformation(ITask task, object objectModel, TaskAction taskAction)
		{
			this.task = task;
			this.objectModel = objectModel;
			this.taskAction = taskAction;
		}

		public ITask Task
		{
			get { return task; }
		}

		public object ObjectModel
		{
			get { return objectModel; }
		}

		public TaskAction TaskAction
		{
			get { return taskAction; }
		}
	}
}
