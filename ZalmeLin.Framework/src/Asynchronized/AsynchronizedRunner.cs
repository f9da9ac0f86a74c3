/*
 * Runs an IAsynchronizedTask on a background thread and merges repeated requests. A RunTask call
 * while the worker is alive only sets RepeatOperation, so the worker runs the task once more
 * instead of a second thread starting. The worker raises BeginTask before its first pass and
 * EndTask after it finishes or is aborted. All runners share one static balance counter of live
 * workers, and every change to it happens under a lock on the runner type.
 */
using System;
using System.Threading;
using ZalmeLin.Framework.CommonUtils;
using NLog;
namespace ZalmeLin.Framework.Asynchronized {
    public class AsynchronizedRunner {
        public event EventHandler BeginTask;
        public event EventHandler EndTask;
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AsynchronizedRunner));
        /// <summary>
        /// Number of workers that have started but not yet ended, summed over every runner
        /// instance; it is changed only inside the type lock.
        /// </summary>
        public static int balance = 0;
        public static int Balance {
            get {
                return balance;
            }
        }
        public AsynchronizedRunner(IAsynchronizedTask task) {
            this.task = task;
        }
        public bool IsAlive() {
            return thread != null && thread.IsAlive;
        }
        /// <summary>
        /// Worker body. It repeats task.Execute while repeat requests keep arriving, then clears
        /// its own thread reference so the next RunTask starts a new worker.
        /// </summary>
        private void LongTimeOperation() {
            try {
                lock (typeof(AsynchronizedRunner)) {
                    balance++;
                    Logger.Debug("Task Started {0}", balance);
                }
                OnStartTask();
                while (true) {
                    // Each pass waits 100 ms before it executes the task.
                    Thread.Sleep(100);
                    task.Execute();
                    // This check uses the same lock as RunTask. A concurrent RunTask either sets
                    // the flag before this check and gets one more pass, or runs after thread is
                    // cleared and starts a new worker. Because the flag is a bool, several
                    // requests during one pass collapse into a single extra pass.
                    lock (typeof(AsynchronizedRunner)) {
                        if (RepeatOperation) {
                            RepeatOperation = false;
                            continue;
                        }
                        // The field is cleared only if it still refers to this worker, since Break
                        // may already have nulled it and a later RunTask may have replaced it.
                        if (thread == Thread.CurrentThread)
                            thread = null;
                    }
                    break;
                }
            } catch (Exception e) {
                // An abort caused by Break is logged and reset so the thread ends normally; any
                // other exception is rethrown once the finally block has run.
                if (ExceptionUtils.IsThreadAbortException(e)) {
                    Logger.InfoException("DisplayWindow Aborted", e);
                    Thread.ResetAbort();
                } else
                    throw;
            } finally {
                // The decrement and EndTask run on every exit path, including an abort. Exceptions
                // thrown by EndTask handlers are logged and not passed on.
                try {
                    lock (typeof(AsynchronizedRunner)) {
                        balance--;
                        Logger.Debug("Task Ended. Balance {0}", balance);

                    }
                    OnEndTask();
                } catch (Exception e) {
                    Logger.ErrorException("Exception in OnEndTask", e);
                }
            }
        }
        private bool repeatOperation = false;
        /// <summary>
        /// Cancels a pending repeat request; it does not stop a pass that is already running.
        /// </summary>
        public void Reset() {
            RepeatOperation = false;
        }
        /// <summary>
        /// Aborts the worker at once, possibly in the middle of task.Execute. The worker's catch
        /// and finally blocks still decrement the balance and raise EndTask.
        /// </summary>
        public void Break() {
            if (thread != null && thread.IsAlive) {
                thread.Abort();
                thread = null;
            }
        }
        Thread thread;
        /// <summary>
        /// If the worker is alive, this only asks for one more pass. Otherwise it starts a
        /// background thread, which does not keep the process running, named after the task and its
        /// start time.
        /// </summary>
        public void RunTask() {
            lock (typeof(AsynchronizedRunner)) {
                if (IsAlive()) {
                    //Operation is alive.
                    RepeatOperation = true;
                } else {
                    RepeatOperation = false;
                    thread = new Thread(LongTimeOperation);
                    thread.IsBackground = true;
                    thread.Name = string.Format("AsynchronizedRunner Task {0} Start Time {1}", task, DateTime.Now);
                    thread.Start();
                }
            }
        }
        protected virtual void OnStartTask() {
            if (BeginTask != null)
                BeginTask(this, EventArgs.Empty);
        }
        protected virtual void OnEndTask() {
            if (EndTask != null)
                EndTask(this, EventArgs.Empty);
        }
        public IAsynchronizedTask Task {
            get { return task; }
        }
        IAsynchronizedTask task;

        public bool RepeatOperation {
            get {
                return repeatOperation;
            }
            set {
                repeatOperation = value;
            }
        }
    }
}
