/*
 * Root of a task tree that tracks the single active task and moves activation between tasks one
 * parent or child step at a time. The ActiveTask setter runs the activation process, which asks
 * each outgoing task's interaction strategy whether it may deactivate. While a process runs,
 * activationProcessTarget is set, so a nested set of ActiveTask only runs the process and skips
 * re-subscribing handlers and raising ActiveTaskChanged. When the active task is disposed,
 * activation falls back to its nearest live ancestor.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow.Exceptions;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for RootTask.
	/// </summary>
	public class RootTask : Task, IRootTask
	{
		private static NLog.Logger Logger = ZalmeLin.Framework.CommonUtils.LogUtils.GetEnabledLoggerFor(typeof(RootTask));		
		
		private ITask activeTask = null;
		private ITask activationProcessTarget = null;

		public RootTask() : base() 
		{
		
		}

		#region ActiveTaskChanged Event
		public event EventHandler ActiveTaskChanged;
		#endregion
		
		#region Active Task Changing Process
		/// <summary>
		/// Performs a single activation step. An alive previous task must belong to this root, and
		/// its strategy can veto the change with DeActivationRejectedException. BeforeDeActivate
		/// may itself change activeTask; in that case the step restarts from the new current task
		/// instead of overwriting it. The new task is stored, and its AfterActivate called, only
		/// when activeTask is unchanged.
		/// </summary>
		private void ChangeActiveTask(ITask nextActiveTask)
		{
			ITask prevActiveTask = activeTask;

			// if task isn't really changed, leave without any action
			if(prevActiveTask == nextActiveTask) return;

			// if haven't task, cancel task change. Raise an exception.
			// if prev task is cancelled, leave without any action
			if(prevActiveTask != null && prevActiveTask.IsAlive)
			{
				if(prevActiveTask.Context.RootTask != this)
				{
					throw new InvalidOperationException("Previos active task \"" + prevActiveTask + "\" has invalid root.");
				}

				if(!prevActiveTask.InteractionStrategy.CanDeActivate(nextActiveTask))
				{
					throw new DeActivationRejectedException(prevActiveTask);
				}

				prevActiveTask.InteractionStrategy.BeforeDeActivate(nextActiveTask);
			}

			if(activeTask != prevActiveTask)
			{
				// during BeforeDeActivate call of previos task new tasks 
				// may be activate, so this recursion is valid
				ChangeActiveTask(nextActiveTask);
			}
			else
			{
				activeTask = nextActiveTask;

				if(nextActiveTask != null)
				{
					nextActiveTask.InteractionStrategy.AfterActivate();
				}
			}
		}

		/// <summary>
		/// A dead target is first replaced by its nearest alive ancestor, and the guard stops an
		/// endless walk. A direct parent or child move, or a move to or from null, is a single
		/// step. Otherwise the next hop toward the target is activated and the process recurses.
		/// Example: with A active and C's hierarchy path A, B, C, the first hop activates B, and
		/// then B to C is a child step.
		/// </summary>
		private void RunActivativationProcess(ITask nextActiveTask)
		{
			ITask prevActiveTask = activeTask;

			// if task isn't really changed, leave without any action
			if(prevActiveTask == nextActiveTask) return;

			InfiniteLoopGuard infiniteLoopGuard = new InfiniteLoopGuard();

			while(nextActiveTask != null && !nextActiveTask.IsAlive)
			{                                                         
				nextActiveTask = nextActiveTask.Context.ParentTask;

				infiniteLoopGuard.NextLoop();
			}
			
			if(prevActiveTask == null || nextActiveTask == null 
				|| nextActiveTask.Context.ParentTask == prevActiveTask
				|| prevActiveTask.Context.ParentTask == nextActiveTask)
			{
				ChangeActiveTask(nextActiveTask);
			}
			else
			{
				ITask intermediateActivationTask = GetIntermediateActivationTask(prevActiveTask, nextActiveTask);

				ChangeActiveTask(intermediateActivationTask);
				RunActivativationProcess(nextActiveTask);
			}
		}

		public ITask ActiveTask
		{
			get { return activeTask; }

			// lock(this) makes concurrent sets run one at a time. The Disposed handler is moved
			// from the old active task to the final one in finally, so it follows activeTask even
			// when a step throws. ActiveTaskChanged is raised only by the outermost set, and only
			// if no exception escaped.
			set
			{
				lock(this)
				{
					if(activeTask == value)
					{
						return;
					}

					Logger.Info("Making Active Task {0}", value);

					if(activeTask != null)
					{
						activeTask.Disposed -= new EventHandler(activeTask_Disposed);
					}

					if(this.ActivationProcessTarget != null)
					{
						RunActivativationProcess(value);
					}
					else
					{
						try
						{
							//  Необзодимо в случае если при активации через Mouse Click 
							// был вызван делегат события OnMouseDown(), который в свою очередь вызвал DeActivate 
							// этой же задачи с устновкой activationProcessTarget  в Root.Task.

							activationProcessTarget = value;
							RunActivativationProcess(value);
						}
						finally
						{
							ClearActivationProcessTarget();

							if(activeTask != null)
							{
								activeTask.Disposed += new EventHandler(activeTask_Disposed);
							}
						}

						if(ActiveTaskChanged != null)
						{
							ActiveTaskChanged(this, EventArgs.Empty);
						}
					}
				}
			}
		}
		
		public void ClearActivationProcessTarget()
		{
			lock(this)
			{
				activationProcessTarget = null;
			}
		}

		public ITask ActivationProcessTarget
		{
			get  { return activationProcessTarget; }
		}

		/// <summary>
		/// When prev lies on next's hierarchy path, the next hop is the path entry after prev,
		/// moving down the tree. If prev is the last entry, the tree is inconsistent and an
		/// exception is thrown. Otherwise the hop moves up to prev's parent.
		/// </summary>
		protected static ITask GetIntermediateActivationTask(ITask prevActiveTask, ITask nextActiveTask)
		{
			IList nextActiveTaskHierarchyPath = nextActiveTask.Context.TaskHierarchyPath;

			int taskIndex = nextActiveTaskHierarchyPath.IndexOf(prevActiveTask);

			if(taskIndex > -1)
			{
				if(taskIndex + 1 >= nextActiveTaskHierarchyPath.Count)
				{
					throw new InvalidOperationException("Invalid task tree.");
				}

				return (ITask)nextActiveTaskHierarchyPath[taskIndex + 1];
			}

			return prevActiveTask.Context.ParentTask;
		}
		
		/// <summary>
		/// Walks from the disposed task up through its parents and activates the first one still
		/// alive; if none is alive, the active task is cleared.
		/// </summary>
		private void activeTask_Disposed(object sender, EventArgs e)
		{
			ITask deadTask = (ITask)sender;
			
			for(ITask task = deadTask; task != null; task = task.Context.ParentTask)
			{
				if(task.IsAlive)
				{
					ActiveTask = task;
					return;
				}
			}
			
			ActiveTask = null;
		}
		#endregion

		/// <summary>
		/// Returns null on this class; subclasses override it to supply a form.
		/// </summary>
		public virtual Form RootForm
		{
			get	{	return null;	}
		}
	}
}
