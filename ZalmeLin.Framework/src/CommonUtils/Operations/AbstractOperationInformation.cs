using System;

namespace ZalmeLin.Framework.CommonUtils.Operations
{
	/// <summary>
	/// Raises the events that tell how an operation goes: started, progress, ended, display name.
	/// </summary>
	public abstract class AbstractOperationInformation : IOperationInformation
	{
		#region Fields

		private string displayName = string.Empty;
		private bool alive = false;

		#endregion

		#region Events

		public event EventHandler Started;
		public event EventHandler Ended;
		public event OperationProgressEventHandler Progress;
		public event EventHandler DisplayNameChanged;

		#endregion

		#region Properties

		/// <summary>
		/// The name of the operation shown to the user.
		/// </summary>
		public string DisplayName
		{
			get { return displayName; }
			protected set
			{
				if (displayName == value)
					return;
				displayName = value;
				if (DisplayNameChanged != null)
					DisplayNameChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// True between the start and the end of the operation.
		/// </summary>
		public virtual bool IsAlive
		{
			get { return alive; }
		}

		#endregion

		#region Methods

		public virtual void Init()
		{
		}

		public virtual void Stop()
		{
		}

		protected virtual void OnStarted(EventArgs e)
		{
			alive = true;
			if (Started != null)
				Started(this, e);
		}

		protected virtual void OnEnded(EventArgs e)
		{
			alive = false;
			if (Ended != null)
				Ended(this, e);
		}

		protected virtual void OnProgress(OperationProgressEventArgs e)
		{
			if (Progress != null)
				Progress(this, e);
		}

		#endregion
	}
}
