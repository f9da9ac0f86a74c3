/*
 * Tracks one process-wide operation scope in the static Current property, which nested callers
 * share instead of creating their own. CreateOrJoin creates the scope or adds a join, and each
 * Dispose undoes one join until the last call ends the scope, clears Current and raises Ended.
 * Execute subscribes to one operation's events at a time. Started is passed to the progress
 * translator, Ended unsubscribes, and Progress opens the progress display once, only after the
 * elapsed time passes silentlyTime.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.LongTimeOperations
{
    /// <summary>
    /// Show the progress dialog and update this controls.
    /// </summary>
    public partial class OperationScope : AbstractOperationInformation, IDisposable
    {
        public static event EventHandler BeginDisplayingProgress;

        private static OperationScope current;
        private TimeSpan silentlyTime;
        private IOperation currentOperation;
        private IProgressTranslator progressTranslator;
        private bool disposed;
        private DateTime startTime;
        private bool progressDisplayed;
        /// <summary>
        /// Counts callers that joined the existing scope; for example, two CreateOrJoin calls give
        /// 1, so the first Dispose only lowers it to 0 and the second ends the scope.
        /// </summary>
        private int joinsCount;

        public IProgressTranslator ProgressTranslator
        {
            get { return progressTranslator; }
        }

        public static OperationScope CreateOrJoin(string displayName)
        {
            // A single inner operation gets the whole progress range.
            return CreateOrJoin(1, displayName);
        }

        public static OperationScope CreateOrJoin(int innerOperationCount, string displayName)
        {
            return CreateOrJoin(new SimpleProgressTranslator(innerOperationCount), displayName);
        }

        public static OperationScope CreateOrJoin(IProgressTranslator progressTranslator, string displayName)
        {
            if (Current == null)
            {
                Current = new OperationScope(progressTranslator, displayName);
            }
            else
            {
                Current.Join();
            }
            return Current;
        }

        public override bool IsAlive
        {
            get { return !disposed; }
        }

        public void Dispose()
        {
            // Joined callers only release their join here, so the shared scope stays alive until
            // the creator's Dispose.
            if (joinsCount > 0)
            {
                joinsCount--;
                return;
            }

            if (disposed)
            {
                return;
            }

            disposed = true;
            // Clearing Current lets the next CreateOrJoin build a fresh scope instead of joining
            // this ended one.
            Current = null;
            OnEnded(EventArgs.Empty);
        }

        public static OperationScope Current
        {
            get { return current; }
            set
            {
                // Replacing one live scope with another throws, but setting null is always
                // allowed, and so is setting a scope when Current is null.
                if (current != null && value != null)
                {
                    throw new NotImplementedException("Embeded scopes is not implemented.");
                }
                current = value;
            }
        }

        #region Operation executing

        private void Registry(IOperation operation)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // Only one operation can be registered at a time; the next one is accepted only after
            // the previous one raises Ended.
            if (currentOperation != null)
            {
                throw new InvalidOperationException(String.Format("Already executing {0}", currentOperation));
            }

            currentOperation = operation;

            operation.Started += executingOperation_Started;
            operation.Progress += executor_Progress;
            operation.Ended += executor_Ended;
        }

        private void UnRegistry(IOperation operation)
        {
            operation.Started -= executingOperation_Started;
            operation.Progress -= executor_Progress;
            operation.Ended -= executor_Ended;

            currentOperation = null;
        }

        void executor_Ended(object sender, EventArgs e)
        {
            UnRegistry((IOperation)sender);
        }

        void executor_Progress(object sender, OperationProgressEventArgs e)
        {
            TimeSpan callingTime = DateTime.Now - startTime;
            // The flag makes the display open at most once; for example, with a silentlyTime of 2
            // seconds, a first progress event at 3 seconds opens it and later events do nothing.
            if ( !progressDisplayed && callingTime > silentlyTime )
            {
                progressDisplayed = true;
                DisplayProgress();
            } 
        }

        void executingOperation_Started(object sender, EventArgs e)
        {
            progressTranslator.NotifyNewOperationStart((IOperation)sender);
        }

        private void DisplayProgress()
        {
            // Any subscriber to the static event takes over the display; only when there is none
            // does the scope show its own progress window.
            if ( BeginDisplayingProgress != null ) {
                BeginDisplayingProgress( this, EventArgs.Empty );
            } else {
                new ProgressWindowDisplayer( this ).Display();
            }
        }

        void progressTranslator_Progress(object sender, OperationProgressEventArgs e)
        {
            OnProgress(e);
        }

        #endregion

        public void Execute(IOperation operation)
        {
            // Registering first attaches the handlers before the operation runs, so its events are
            // not missed.
            Registry(operation);
            operation.Execute();
        }

        private void Join()
        {
            joinsCount++;
        }

        private void RefreshDisplayName()
        {
            // Requires an operation to be registered, since currentOperation is null otherwise.
            DisplayName = currentOperation.DisplayName;
        }
    }
}
