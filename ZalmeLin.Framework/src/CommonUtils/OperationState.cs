using System;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Tells whether an operation is going on: <see cref="StartNew"/> starts one, disposing the
	/// returned <see cref="OperationLifeLine"/> ends it. Operations may nest.
	/// </summary>
	public class OperationState
	{
		private int runningCount = 0;

		/// <summary>
		/// Starts an operation; it lasts until the returned lifeline is disposed.
		/// </summary>
		public OperationLifeLine StartNew()
		{
			lock (this)
			{
				runningCount++;
			}
			return new OperationLifeLine(this);
		}

		/// <summary>
		/// True while an operation is going on.
		/// </summary>
		public bool IsAlive
		{
			get { return runningCount > 0; }
		}

		/// <summary>
		/// True while no operation is going on.
		/// </summary>
		public bool NotStarted
		{
			get { return !IsAlive; }
		}

		internal void End()
		{
			lock (this)
			{
				if (runningCount > 0)
					runningCount--;
			}
		}
	}
}
