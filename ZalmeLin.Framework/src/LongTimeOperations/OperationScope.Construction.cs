/*
 * The other half of OperationScope: a new scope takes the progress translator and the name shown
 * to the user, passes the translator's overall progress on as its own, and starts counting the
 * time it stays silent before the progress is displayed.
 */
using System;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.LongTimeOperations
{
	public partial class OperationScope
	{
		/// <summary>
		/// How long an operation runs before its progress is displayed.
		/// </summary>
		public static readonly TimeSpan DefaultSilentlyTime = TimeSpan.FromMilliseconds(500);

		private OperationScope(IProgressTranslator progressTranslator, string displayName)
		{
			this.progressTranslator = progressTranslator;
			this.progressTranslator.Progress += new OperationProgressEventHandler(progressTranslator_Progress);
			this.silentlyTime = DefaultSilentlyTime;
			this.startTime = DateTime.Now;
			DisplayName = displayName;
			OnStarted(EventArgs.Empty);
		}
	}
}
