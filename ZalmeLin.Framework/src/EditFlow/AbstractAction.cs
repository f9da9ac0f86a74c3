/*
 * Base for actions that are bound to an owner task. Initialize attaches the action to a task and
 * first detaches it from any earlier task. Execute runs the subclass's PerformExecute only while
 * Enabled, then raises Executed. The action counts as accessible to the user only while an owner
 * task is attached. DeInitialize lets subclasses release resources in DeInitializing before the
 * link is cleared.
 */
using System;
using ZalmeLin.Framework.EntityFlow;



namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for AbstractAction.
	/// </summary>
	public abstract class AbstractAction : Descriptions.ControlItem, IAction
	{
		private static NLog.Logger Logger = ZalmeLin.Framework.CommonUtils.LogUtils.GetEnabledLoggerFor(typeof(AbstractAction));
		
		private  ITask ownerTask = null;
		private bool requireOwnerTaskActivation = true;

		public AbstractAction()
		{
		}

		#region Executed Event
		public event EventHandler Executed;

		protected abstract void PerformExecute();
		#endregion
		
		#region Initialization
		/// <summary>
		/// Rebinding passes the old task through DeInitialize first, so DeInitializing still sees
		/// the previous owner before Initializing runs for the new one. CheckOutOfDate runs last,
		/// after subclass setup.
		/// </summary>
		public void Initialize(ITask ownerTask)
		{
			if(this.ownerTask != null)
			{
				DeInitialize();
			}

			this.ownerTask = ownerTask;

			Initializing();

			CheckOutOfDate();
		}

		protected virtual void Initializing()
		{
		
		}

		protected virtual void DeInitializing()
		{
		
		}

		public void DeInitialize()
		{
			DeInitializing();

			ownerTask = null;
		}

		public ITask OwnerTask
		{
			get	
			{
				return ownerTask; 
			}
		}

		public bool RequireOwnerTaskActivation
		{
			get	{ return requireOwnerTaskActivation; }
			set	{ requireOwnerTaskActivation = value; }
		}
		#endregion
		
		#region Execute() Method
		/// <summary>
		/// OutOfDate is called before Enabled is read. A disabled action logs a warning and returns
		/// false instead of throwing. Any exception from PerformExecute or an Executed handler is
		/// logged with the key, type and owner task, then rethrown with its original stack.
		/// </summary>
		public bool Execute()
		{
			try
			{
				OutOfDate();
				
				if(Enabled)
				{
					PerformExecute();
					OnExecuted(EventArgs.Empty);
				}
				else
				{
					Logger.Warn("Trying to execute disabled action. Key {0}, Type {1}", Key, GetType());
					return false;
				}
			}
			catch(Exception e)
			{
				Logger.WarnException("Execute Action Failed", e);
				Logger.Warn("Action key {0}, type {1}, ownerTask {2}", Key, GetType(), ownerTask);

				throw;
			}

			return true;
		}
		
		protected virtual void OnExecuted(EventArgs e)
		{
			if(Executed != null)
			{
				Executed(this, e);
			}
		}
		#endregion
		
		#region IControlItem
		public override bool IsAccesibleForUser
		{
			get	{ return ownerTask != null; }
		}		
		#endregion
	}
}
