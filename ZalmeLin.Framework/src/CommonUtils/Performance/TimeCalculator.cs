/*
 * Measures wall-clock time since construction or the last Reset, and shows it in a message box on
 * disposal unless the constructor flag turns that off; every constructor goes through Initialize,
 * and Dispose reads Result when it runs.
 */
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.CommonUtils.Performance
{
	public class TimeCalculator: IDisposable
	{
		DateTime startTime;
		bool showMessageOnDispose;
		string additionalMessage = null;

		#region Constructor & Finalizer
		public TimeCalculator() { Initialize(true, null); }
		/// <summary>
		/// An instance that is never disposed is still reported, because the finalizer writes the
		/// same text to the trace output.
		/// </summary>
		~TimeCalculator() { if (showMessageOnDispose) System.Diagnostics.Trace.WriteLine(string.Format("{0}Time Spent: {1}", (StringUtils.IsEmpty(additionalMessage) ? string.Empty : "[" + additionalMessage + "] "), Result)); }

		public TimeCalculator(bool showMessageOnDispose) { Initialize(showMessageOnDispose, null); }
		public TimeCalculator(bool showMessageOnDispose, string additionalMessage) { Initialize(showMessageOnDispose, additionalMessage); }
		void Initialize(bool showMessageOnDispose, string additionalMessage)
		{
			this.showMessageOnDispose = showMessageOnDispose;
			this.additionalMessage = additionalMessage;

			Reset();
		}
		#endregion Constructor & Finalizer

		public void Reset() { startTime = DateTime.Now; }
		public TimeSpan Result
		{
			get { return DateTime.Now.Subtract(startTime); }
		}
		public void Dispose()
		{
			ShowMessage();

			GC.SuppressFinalize(this);
		}
		public TimeCalculator ShowMessage() { return ShowMessage(additionalMessage); }
		public TimeCalculator ShowMessage(string additionalMessage)
		{
			// This flag also silences explicit ShowMessage calls, not only the one made by
			// Dispose.
			if (showMessageOnDispose == false) return this;

			// A label "Load" and 1.5 seconds give "[Load] Time Spent: 00:00:01.5000000"; an empty
			// label drops the bracketed part.
			ShowMessageImpl(string.Format("{0}Time Spent: {1}", (StringUtils.IsEmpty(additionalMessage) ? string.Empty : "[" + additionalMessage + "] "), Result));

			return this;
		}
		void ShowMessageImpl(string message) { System.Windows.Forms.MessageBox.Show(message); }
	}
}
