/*
 * Caches task screens by task type through the shared Instance. A global task context reuses one
 * TaskUi per TaskType until Reset, while a non-global one gets a new TaskUi on every call. Reset
 * disposes cached screens that have no owning task and empties the cache.
 */
using System.Collections;
using NLog;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for TaskCash.
	/// </summary>
	public class TaskCash
	{
		private static TaskCash singletonInstance = new TaskCash();
		private Hashtable taskTypeToTaskUi = new Hashtable();

		public ITaskUi CreateOrFindFreeTaskUi(ITaskContext taskContext)
		{
			if(taskContext.GlobalTask)
			{
				ITaskUi ui = (ITaskUi)taskTypeToTaskUi[taskContext.TaskType];
				if(ui == null)
				{
					ui = new TaskUi(taskContext.TaskUiDescription);
					taskTypeToTaskUi[taskContext.TaskType] = ui;
				}

				return ui;
			}
			else
			{
				return new TaskUi(taskContext.TaskUiDescription);
			}
		}

		public static TaskCash Instance
		{
			get
			{
				return singletonInstance;
			}
		}

		public void Reset()
		{
			foreach(ITaskUi ui in taskTypeToTaskUi.Values)
			{
				// Screens still owned by a task are removed from the cache without being disposed
				// here.
				if(((ITaskDependedObject)ui).OwnerTask == null)
				{
					ui.Dispose();
				}
			}
			taskTypeToTaskUi.Clear();
		}
	}
}
