/*
 * Defines the outcomes a synchronization can end with and the contract a synchronizer exposes: it
 * starts and aborts work, reports whether it is still running and raises events while performing,
 * on exceptions and at the end.
 */
using System;

namespace ZalmeLin.Integration
{
	public enum SynchronizeResults
	{
		Undefined,
		Cancelled,
		Failed,
		Succeeded
	}

	internal delegate void SynchronizeExceptionHandler(Exception ex);

	/// <summary>
	/// Public and internal delegates come in pairs: the public form adds a sender, and the internal
	/// ended form passes the message and result directly.
	/// </summary>
	public delegate void SynchronizePerformingEventHandler(object sender, SynchronizePerformingEventArgs e);
	internal delegate void SynchronizePerformingHandler(SynchronizePerformingEventArgs e);

	public delegate void SynchronizeEndedEventHandler(object sender, SynchronizeEndedEventArgs e);
	internal delegate void SynchronizeEndedHandler(string message, SynchronizeResults result);

	public interface ISynchronizer
	{
		event SynchronizeEndedEventHandler SynchronizeEnded;
		event SynchronizePerformingEventHandler SynchronizePerforming;
		event System.Threading.ThreadExceptionEventHandler SynchronizeException;
		void Start();
		void Abort();
		bool IsAlive {get;}

		bool ForceFtpUpdate{get;set;}
	}
}
