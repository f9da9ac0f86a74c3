/*
 * Base for the steps of a publish run. Each step keeps the manager whose shared property bag
 * carries data between steps, a weight, and a title that every progress report of the step is
 * given. Starting tells the manager a new step began and reports zero progress; Stop only sets a
 * flag that the step's own work must poll.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.SynchronizeService;

namespace ZalmeLin.Integration.Operations
{
	/// <summary>
	/// A step of the website publishing, run by the upload operation manager. It reads what the run
	/// needs from the manager's property bag and reports its progress under its title.
	/// </summary>
	public abstract class AbstractUploadOperation : AbstractOperation, ISynchronizeOperation
	{
		#region Fields

		private IUploadOperationManager manager;
		private string title;
		private double weight;
		/// <summary>
		/// Set by Stop and cleared by Init; subclasses read it through IsStopped to leave their
		/// loops early.
		/// </summary>
		private bool stopped = false;

		#endregion

		protected AbstractUploadOperation(IUploadOperationManager manager, string title, string message, double weight)
		{
			this.manager = manager;
			this.title = title;
			this.weight = weight;
			DisplayName = message;
		}

		#region Properties

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public double Weight
		{
			get { return weight; }
			set { weight = value; }
		}

		protected Hashtable PropertyBag
		{
			get { return manager.PropertyBag; }
		}

		protected string OutputFolder
		{
			// Null when no earlier step put the key in the bag, since a Hashtable returns null for
			// a missing key.
			get { return (string)PropertyBag["OutputFolder"]; }
		}

		protected bool IsStopped
		{
			get { return stopped; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Does nothing by default; a step overrides it and throws to block the run.
		/// </summary>
		public virtual void CheckConditions()
		{
		}

		public override void Init()
		{
			stopped = false;
		}

		public override void Stop()
		{
			stopped = true;
		}

		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted(e);
			// The manager hears of the new step before its first progress report.
			manager.NotifyNewOperationStart(this);
			NotifyProgress(DisplayName, 0.0);
		}

		protected override void OnProgress(OperationProgressEventArgs e)
		{
			// Rewraps each report so it carries this step's title along with the message and
			// progress.
			base.OnProgress(new OperationProgressEventArgs(title, e.Message, e.Progress));
		}

		#endregion
	}
}
