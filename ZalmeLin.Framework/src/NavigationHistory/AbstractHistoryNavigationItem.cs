/*
 * Base for toolbar items tied to the shared navigation history manager. While initialized, they
 * listen for history changes and mark themselves out of date.
 */
using ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems;
using Janus.Windows.UI.CommandBars;

namespace ZalmeLin.Framework.NavigationHistory
{
	public abstract class AbstractHistoryNavigationItem: AbstractNavigationItem
	{

		private NavigationHistoryManager manager = null;
	
		protected override void Initializing()
		{
			base.Initializing();
			// Manager is set only between Initializing and DeInitializing, so subclasses check it
			// for null.
			manager = NavigationHistoryManager.GetInstance();
			manager.HistoryChanged += new HistoryItemEventHandler(Manager_HistoryChanged);
			RegistryInHistory = false;
		}

		protected override void DeInitializing()
		{
			base.DeInitializing();
			// A new delegate for the same instance and method matches the one added earlier, so
			// this removes the subscription.
			manager.HistoryChanged -= new HistoryItemEventHandler(Manager_HistoryChanged);
			manager = null;
		}

		private void Manager_HistoryChanged(object sender, HistoryItemEventArgs e)
		{
			OutOfDate();
		}


	

		protected NavigationHistoryManager Manager 
		{
			get {return manager;}
		}


		public override CommandType CommandType
		{
			get {return CommandType.ControlContainer;}
		}

		
	}
}
