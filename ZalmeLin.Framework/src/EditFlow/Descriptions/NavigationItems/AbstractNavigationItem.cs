/*
 * Adds navigation to a control item. Initialize binds the item and its navigable children to an
 * owner task. Navigate records history, asks the task to activate, runs the subclass's
 * PerformNavigate and raises Navigated. Being bound is what makes the item accessible, so binding
 * also runs any deferred out-of-date refresh.
 */
using System;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public abstract class AbstractNavigationItem: ControlItem, INavigationItem, ITaskDependedObject
	{
		ITask ownerTask = null;
		bool registryInHistory = true;
		public AbstractNavigationItem()
		{
		}

		public bool Navigate()
		{
			// The history entry is recorded before CanNavigate is asked, so it is added even when
			// navigation is refused.
			if(RegistryInHistory)
			{
				NavigationHistory.NavigationHistoryManager.GetInstance().RegistryNavigate(new NavigationHistory.StandardHistoryItem(this, Text));
			}
			if(CanNavigate())
			{
				bool res = PerformNavigate();
				SychronizeNavigation();
				return res;
			}
			return false;
		}
		protected abstract bool PerformNavigate();
		public virtual bool CanNavigate()
		{
			return ((ownerTask != null) && ownerTask.Activate());
		}
		public ITask OwnerTask
		{
			get
			{
				return ownerTask;
			}
		}
		public void Initialize(ITask ownerTask)
		{

			// Rebinding first unbinds from the previous task, so the children and the
			// DeInitializing hook see the old task released.
			if(this.ownerTask != null)
			{
				DeInitialize();
			}
			this.ownerTask = ownerTask;
			foreach(ControlItem childItemDescription in Children)
			{
				if(childItemDescription is INavigationItem)
				{
					((INavigationItem) childItemDescription).Initialize(ownerTask);
				}
			}
			Initializing();
			CheckOutOfDate();
		}
		virtual protected void Initializing()
		{
		}
		public void DeInitialize()
		{
			if(ownerTask == null)
			{
				return;
			}
			foreach(ControlItem childItemDescription in Children)
			{
				if(childItemDescription is INavigationItem)
				{
					((INavigationItem) childItemDescription).DeInitialize();
				}
			}
			DeInitializing();
			ownerTask = null;
		}
		virtual protected void DeInitializing()
		{
		}

		public IControlItemDescription Description
		{
			get
			{
				return this;
			}
		}

		public event EventHandler Navigated;

		protected void SychronizeNavigation()
		{
			if(Navigated != null)
			{
				Navigated(this, EventArgs.Empty);
			}
		}

		public bool RegistryInHistory
		{
			get
			{
				return registryInHistory;
			}
			set
			{
				registryInHistory = value;
			}
		}
		/// <summary>
		/// Base Dispose disposes and clears the children first, so the DeInitialize that follows
		/// only runs this item's own hook and drops the task.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose ();
			Navigated = null;
			DeInitialize();
			GC.SuppressFinalize(this);
		}
		public override bool IsAccesibleForUser
		{
			get
			{
				return (ownerTask != null);
			}
		}
	}
}
