/*
 * A process-wide registry of live tasks keyed by exact runtime type, holding at most one task per
 * type and at most one root task. Register replaces an existing task of the same type by
 * cancelling it if alive and removing it, and records the task as root when its type implements
 * IRootTask. All access locks on the instance, and the static helpers forward to Instance.
 * StartModalTask builds a child context under the active task, or the root task if none is active,
 * and runs the task modally. RejectTaskActions and IsRejectingTaskActions share one operation
 * state.
 */
using System;
using System.Collections;

using NLog;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for TaskManager.
	/// </summary>
	public class TaskManager
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(TaskManager));
		
		private static TaskManager singletonInstance = new TaskManager();
		public static TaskManager Instance
		{
			get
			{
				return singletonInstance;
			}
		}


		private Hashtable taskTypeToTask = new Hashtable();

		private TaskManager()
		{
		}

		public ITask this[Type taskType]
		{
			get
			{
				// Monitor locks are reentrant, so Register can call this indexer, Exists and
				// Unregister while holding the same lock.
				lock(this)
				{
					ITask task = (ITask)taskTypeToTask[taskType];
					// A missing type throws ArgumentException instead of returning null.
					if(task == null) throw new ArgumentException(@"ITask with type """+taskType+@""" not found.");
					return task;
				}
			}
		}

		public void Register(ITask task)
		{
			lock(this)
			{
				Type task_type = task.GetType();

				Logger.Info("RegisterTask {0}", task);

				if(Exists(task.GetType()))
				{
					ITask other = this[task.GetType()];
					try
					{
						 Logger.Warn("Delete ITask {0}", other);
						// Cancel is only attempted on a live task, and its failure is logged and
						// not rethrown.
						if(other.IsAlive)
						{
							other.Cancel();
						}
					}
					catch(Exception exception)
					{
						Logger.WarnException("Unregister other task Failed", exception);
					}
					// Checked again because cancelling may already have removed the old task from
					// the registry.
					if(Exists(other.GetType()))
					{
						Unregister(other);
					}
				}

				if(typeof(IRootTask).IsAssignableFrom(task_type))
				{
					// A new root of the same type as the old one passes, since unregistering the
					// old one cleared rootTask; a root of a different type throws.
					if(rootTask != null)
					{
						throw new InvalidOperationException(@"Cannot registry second root task """+task+@""".");
					}
					rootTask = (IRootTask)task;
				}
				taskTypeToTask.Add(task_type, task);
			}
		}

		private IRootTask rootTask = null;
		public IRootTask RootTask 
		{
			get 
			{
				return rootTask;
			}
		}

		public void Unregister(ITask task)
		{
			lock(this)
			{
				if(!Exists(task.GetType()))
				{
					Logger.Warn("Task not registerd {0}", task);
					return;
				}
				Type task_type = task.GetType();

				Logger.Info("UnregisterTask {0}", task);
				taskTypeToTask.Remove(task_type);
				// Any unregistered IRootTask type clears the root slot.
				if(typeof(IRootTask).IsAssignableFrom(task_type))
				{
					rootTask = null;
				}
			}
		}

		public bool Exists(Type taskType)
		{
			lock(this)
			{
				return taskTypeToTask.ContainsKey(taskType);
			}
		}

		public static ITask GetTask(Type taskType)
		{
			return Instance[taskType];
		}

		public static ITask GetTask(string taskTypeName)
		{
			Type task_type = CommonUtils.ReflectionUtils.RequireType(taskTypeName);
			return GetTask(task_type);
		}

		public static void RegisterTask(ITask task)
		{
			Instance.Register(task);
		}

		public static void UnregisterTask(ITask task)
		{
			Instance.Unregister(task);
		}

		public static bool TaskExists(Type taskType)
		{
			return Instance.Exists(taskType);
		}

		public static TaskResult StartModalTask(ITask task)
		{
			return StartModalTask(task, null);
		}

		public static TaskResult StartModalTask(ITask task, object taskObjectModel)
		{
			ITaskContext child_context = null;
			// A root task must be registered first; it is thrown as NullReferenceException.
			if(Instance.RootTask == null)
			{
				throw new NullReferenceException("Root task is null");
			}
			// The child context hangs under the active task when one exists, otherwise directly
			// under the root.
			if(Instance.RootTask.ActiveTask != null)
			{
				child_context = Instance.RootTask.ActiveTask.CreateChildTaskContext(task, taskObjectModel);
			}
			else
			{
				child_context = Instance.RootTask.CreateChildTaskContext(task, taskObjectModel);
			}
			return task.StartModal(child_context);
		}

		private CommonUtils.OperationState rejectTaskActionsState = new CommonUtils.OperationState();
		/// <summary>
		/// Starts a new operation on the shared state and returns its lifeline;
		/// IsRejectingTaskActions reads the same state's IsAlive.
		/// </summary>
		public CommonUtils.OperationLifeLine RejectTaskActions()
		{
			return rejectTaskActionsState.StartNew();
		}

		public bool IsRejectingTaskActions
		{
			get
			{
				return rejectTaskActionsState.IsAlive;
			}
		}
	}
}
