using System;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Stops a loop that doesn't end: <see cref="NextLoop"/> is called on each turn and throws
	/// once the turns pass the limit.
	/// </summary>
	public class InfiniteLoopGuard
	{
		public static readonly int DefaultMaxLoops = 100000;

		private int maxLoops;
		private int loops = 0;

		public InfiniteLoopGuard() : this(DefaultMaxLoops)
		{
		}

		public InfiniteLoopGuard(int maxLoops)
		{
			this.maxLoops = maxLoops;
		}

		/// <summary>
		/// Counts a turn of the loop.
		/// </summary>
		/// <exception cref="InvalidOperationException">the loop has turned more than the limit.</exception>
		public void NextLoop()
		{
			loops++;
			if (loops > maxLoops)
				throw new InvalidOperationException("Infinite loop detected after " + maxLoops + " loops.");
		}
	}
}
