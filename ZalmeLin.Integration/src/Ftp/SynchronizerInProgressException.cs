using ZalmeLin.Framework;

namespace ZalmeLin.Integration.Ftp
{
	/// <summary>
	/// A synchronizer was asked to start again while it still runs.
	/// </summary>
	public class SynchronizerInProgressException : PlannedException
	{
		public SynchronizerInProgressException() : base("#synchronizer_in_progress")
		{
		}
	}
}
