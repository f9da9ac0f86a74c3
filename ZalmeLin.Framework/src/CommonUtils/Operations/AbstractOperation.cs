using System;

namespace ZalmeLin.Framework.CommonUtils.Operations
{
	/// <summary>
	/// An operation that reports its start, progress and end while it runs <see cref="PerformOperation"/>.
	/// </summary>
	public abstract class AbstractOperation : AbstractOperationInformation, IOperation
	{
		/// <summary>
		/// Runs the operation: Started, the work, then Ended, also when the work fails.
		/// </summary>
		public void Execute()
		{
			OnStarted(EventArgs.Empty);
			try
			{
				PerformOperation();
			}
			finally
			{
				OnEnded(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The work of the operation.
		/// </summary>
		protected abstract void PerformOperation();

		/// <summary>
		/// Reports the progress, from 0 to 1.
		/// </summary>
		protected void NotifyProgress(string message, double progress)
		{
			OnProgress(new OperationProgressEventArgs(message, progress));
		}

		/// <summary>
		/// Reports the progress as the count of the items done out of all.
		/// </summary>
		protected void NotifyProgress(string message, int index, int total)
		{
			NotifyProgress(message, total > 0 ? (double)index / total : 1.0);
		}
	}
}
