/*
 * Runs IAsynchronizedTask objects through one shared manager that keeps one AsynchronizedRunner
 * per task and reuses it when the same task is run again before it ends. While postponing is
 * switched on by PostponeTaskRun, runners are queued instead of run, and RunPostponedTasks later
 * runs them in the order they were queued. Runner begin and end events are passed on as the static
 * TaskStarted and TaskEnded events. These are posted to the root form's thread when that form has
 * a live handle, and raised directly otherwise. Changes to the map and the queue are made under a
 * lock on the manager type.
 */
using System;
using System.Collections;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Asynchronized
{
	public delegate void AsynchroneTaskEventHandler(object sender, AsynchroneTaskEndedEventArgs e);

	public class AsynchroneTaskEndedEventArgs:EventArgs
	{
		private IAsynchronizedTask task;

		public AsynchroneTaskEndedEventArgs(IAsynchronizedTask task)
		{
			this.task = task;
		}

		public IAsynchronizedTask Task
		{
			get
			{
				return task;
			}
		}
	}

	public class AsynchronizedManager
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (AsynchronizedManager));

		public static event AsynchroneTaskEventHandler TaskEnded;

		public static event AsynchroneTaskEventHandler TaskStarted;

		private static AsynchronizedManager singletonInstance = null;

		/// <summary>
		/// Maps each task to its runner. An entry is removed on the runner's EndTask or by
		/// BreakAll, so running a task that is still present reuses its runner.
		/// </summary>
		IDictionary taskToRunner = new Hashtable();

		/// <summary>
		/// While true, RunOrPostpone adds runners to postponedRunners instead of running them, and
		/// adds each runner at most once.
		/// </summary>
		bool postponeTaskRun = false;
		ArrayList postponedRunners = new ArrayList();

		private AsynchronizedManager()
		{}


		public static AsynchronizedManager Instance
		{
			get
			{
				if (singletonInstance == null)
				{
					singletonInstance = new AsynchronizedManager();
				}
				return singletonInstance;
			}
		}

		public static void Run(IAsynchronizedTask task)
		{
			Instance.RunTask(task);
		}

		public void PostponeTaskRun()
		{
			// Only logs that work is in flight; postponing still goes ahead.
			if (taskToRunner.Count > 0 || AsynchronizedRunner.Balance > 0)
			{
				Logger.Warn("taskToRunner {0}, AsynchronizedRunner.Balance {1}", taskToRunner.Count, AsynchronizedRunner.Balance);
			}
			if (postponeTaskRun)
			{
				return;
			}
			lock (typeof (AsynchronizedManager))
			{
				postponeTaskRun = true;
				// Any queue left from an earlier postponement is dropped.
				postponedRunners.Clear();
			}
		}


		public void RunPostponedTasks()
		{
			if (!postponeTaskRun)
			{
				return;
			}
			lock (typeof (AsynchronizedManager))
			{
				postponeTaskRun = false;
				// Runners start in the order they were queued, while the lock is still held.
				foreach (AsynchronizedRunner runner in postponedRunners)
				{
					runner.RunTask();
				}
				postponedRunners.Clear();
			}
		}


		public void RunTask(IAsynchronizedTask task)
		{
			AsynchronizedRunner runner;
			lock (typeof (AsynchronizedManager))
			{
				if (taskToRunner.Contains(task))
				{
					runner = (AsynchronizedRunner)taskToRunner[task];
					RunOrPostpone(runner);
				}
				else
				{
					AsynchronizedRunner newRunner = new AsynchronizedRunner(task);
					taskToRunner.Add(task, newRunner);
					newRunner.EndTask += new EventHandler(newRunner_EndTask);
					newRunner.BeginTask += new EventHandler(newRunner_BeginTask);
					RunOrPostpone(newRunner);
				}
			}
		}

		private void RunOrPostpone(AsynchronizedRunner runner)
		{
			if (postponeTaskRun)
			{
				if (!postponedRunners.Contains(runner))
				{
					postponedRunners.Add(runner);
				}
			}
			else
			{
				runner.RunTask();
			}
		}


		private void newRunner_EndTask(object sender, EventArgs e)
		{
			AsynchronizedRunner runner = (AsynchronizedRunner) sender;
			// The event is raised after the lock is released.
			bool notify = false;
			lock (typeof (AsynchronizedManager))
			{
				// Only the first end of a task notifies; a task already removed by BreakAll raises
				// no TaskEnded.
				if (taskToRunner.Contains(runner.Task))
				{
					taskToRunner.Remove(runner.Task);
					notify = true;
				}
			}
			if (notify)
			{
				NotifyTaskEnded(runner.Task);
			}
		}


		private static void NotifyTaskEnded(IAsynchronizedTask task)
		{
			if (TaskEnded != null)
			{
				BeginInvokeUi(TaskEnded,
				              new object[] {typeof (AsynchronizedManager), new AsynchroneTaskEndedEventArgs(task)});
			}
		}

		private static void BeginInvokeUi(Delegate eventDelegate, params object[] args)
		{
			ZalmeLin.Framework.EditFlow.IRootTask rootTask = ZalmeLin.Framework.EditFlow.TaskManager.Instance.RootTask;
			// Posts the event to the root form's thread only when the form has a live handle;
			// otherwise handlers run synchronously on the calling thread.
			if (rootTask != null && rootTask.IsAlive && rootTask.RootForm != null && rootTask.RootForm.IsHandleCreated && !rootTask.RootForm.IsDisposed)
			{
				rootTask.RootForm.BeginInvoke(eventDelegate, args);
			}
			else
			{
				eventDelegate.DynamicInvoke(args);
			}
		}


		private void newRunner_BeginTask(object sender, EventArgs e)
		{
			AsynchronizedRunner runner = (AsynchronizedRunner) sender;
			NotifyTaskStarted(runner.Task);
		}

		protected void NotifyTaskStarted(IAsynchronizedTask task)
		{
			if (TaskStarted != null)
			{
				BeginInvokeUi(TaskStarted,
				              new object[] {typeof (AsynchronizedManager), new AsynchroneTaskEndedEventArgs(task)});
			}
		}

		public static void BreakAll()
		{
			ICollection taskRunnerList;
			lock (typeof (AsynchronizedManager))
			{
				// The values are copied into a list before each runner is broken and the map is
				// cleared.
				taskRunnerList = new ArrayList(Instance.taskToRunner.Values);
				foreach (AsynchronizedRunner asynchronizedRunner in taskRunnerList)
				{
					asynchronizedRunner.Break();
				}
				Instance.taskToRunner.Clear();
			}
		}

		public void ClearPostponedTasks()
		{
			lock (typeof(AsynchronizedManager))
			{
				postponedRunners.Clear();
			}
		}

	}
}
