/*
 * Base for panes that build UI from navigation item descriptions. Initialize binds the owner task
 * and initializes the child navigation items. Install then attaches to a target component, running
 * BeginInstall, creating the UI of each item recursively, and EndInstall; UnInstall detaches it.
 * keyToUi maps item keys to their created UI objects. Two OperationState flags stop feedback
 * between the directions UI-to-item (DispatchNavigation) and item-to-UI (SynchronizeNavigation).
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationPanes
{
	public abstract class AbstractNavigationPane : ControlItem, INavigationPane
	{
		/// <summary>
		/// Keys must be unique across all installed items, including group children: Hashtable.Add
		/// throws ArgumentException on a duplicate key.
		/// </summary>
		private Hashtable keyToUi = new Hashtable();
		/// <summary>
		/// Items whose events were subscribed, kept so that UnInstalling can detach exactly those.
		/// </summary>
		private ArrayList instelledItems = new ArrayList();

		#region OwnerTask Property
		ITask ownerTask = null;
		public ITask OwnerTask
		{
			get { return this.ownerTask; }
		}
		#endregion

		public void Initialize(ITask ownerTask)
		{
			this.ownerTask = ownerTask;
			foreach (IControlItemDescription itemDescription in this.Children)
				if (itemDescription is INavigationItem)
					((INavigationItem)itemDescription).Initialize(ownerTask);
		}

		public void DeInitialize()
		{
			foreach (IControlItemDescription itemDescription in this.Children)
				if (itemDescription is INavigationItem)
					((INavigationItem)itemDescription).DeInitialize();
		}

		#region TargetUi Property
		IComponent targetUi = null;
		public IComponent TargetUi
		{
			get { return this.targetUi; }
		}
		#endregion

		public void Install(IComponent targetUi)
		{
			// Reinstalling first detaches from the previous target.
			if (this.targetUi != null)
				this.UnInstall();
			
			this.targetUi = targetUi;
			this.BeginInstall();

			foreach (IControlItemDescription itemDescription in this.Children)
				if (itemDescription is INavigationItem)
					InstallItem((INavigationItem)itemDescription);

			this.EndInstall();
		}

		protected virtual void BeginInstall()
		{
		}

		protected virtual void EndInstall()
		{
		}

		protected void InstallItem(INavigationItem item)
		{
			item.Navigated += new EventHandler(navigationItem_Navigated);
			item.PropertyChanged += new PropertyChangedEventHandler(NavigationItem_PropertyChanged);
			this.instelledItems.Add(item);
			// A group's UI is registered before its children are installed, so a child's
			// CreateItemUi can find its parent UI by key.
			this.RegistryUi(item.Key, this.CreateItemUi(item));
			
			if (item is INavigationGroupItem)
				foreach (INavigationItem childItem in ((INavigationGroupItem)item).Items)
				{
					// for noop items na
					if (childItem.Parent != item)
						item.Children.Add(childItem);
					// Recursing installs nested groups to any depth, each one after its group's UI
					// is registered.
					InstallItem(childItem);
				}
		}

		private void RegistryUi(string key, object ui)
		{
			// A null UI is rejected with the item key, so every registered key resolves to an
			// object.
			if (ui == null)
				throw new ArgumentNullException("ui", "Key is \"" + key + "\"");

			this.keyToUi.Add(key, ui);
		}

		protected object GetItemUi(string key)
		{
			// Hashtable returns null for an unknown key; RequireItemUi turns that into an
			// exception.
			return this.keyToUi[key];
		}

		protected object RequireItemUi(string key)
		{
			object result = this.GetItemUi(key);
			if (result == null)
				throw new Exception("Control Item ui with key \"" + key + "\" not found.");
			return result;
		}

		protected INavigationItem RequireNavigationItem(string key)
		{
			INavigationItem result = this.FindNavigationItem(key);
			if (result == null)
				throw new Exception("INavigationItem not found. Key \"" + key + "\"");

			return result;
		}

		public INavigationItem FindNavigationItem(string key)
		{
			// Searches the whole description tree, not only installed items.
			ControlItemByKeyFinder finder = new ControlItemByKeyFinder(key);
			this.Traverse(finder);

			// The cast throws if the item found under the key is not an INavigationItem.
			return (INavigationItem)finder.Result;
		}

		protected void DispatchNavigation(string key)
		{
			// Example: a click calls this, marking dispatching, and Navigate raises Navigated.
			// navigationItem_Navigated sees dispatching started and skips SynchronizeNavigation.
			// If instead the selection changed during synchronization, no navigation is
			// dispatched.
			using (navigationDipatching.StartNew())
				if (this.navigationSynchronizing.NotStarted)
					this.RequireNavigationItem(key).Navigate();
		}

		protected bool CanDispatch(string key)
		{
			// During synchronization, selection is always allowed, so the pane's own selection
			// changes are never cancelled.
			return !this.navigationSynchronizing.NotStarted || (this.RequireNavigationItem(key).CanNavigate());
		}

		public void UnInstall()
		{
			// Does nothing when not installed, so Dispose and repeated calls are harmless.
			if (targetUi == null)
				return;
			
			UnInstalling();

			targetUi = null;
		}

		protected virtual void UnInstalling()
		{
			// Subclasses overriding this must call base, or item handlers and the key map stay in
			// place.
			foreach (INavigationItem item in instelledItems)
			{
				item.Navigated -= new EventHandler(navigationItem_Navigated);
				item.PropertyChanged -= new PropertyChangedEventHandler(NavigationItem_PropertyChanged);
			}
			this.instelledItems.Clear();
			this.keyToUi.Clear();
		}
		#region Navigation synchronization
		private OperationState navigationDipatching = new OperationState();
		private OperationState navigationSynchronizing = new OperationState();

		private void navigationItem_Navigated(object sender, EventArgs e)
		{
			// Reflects navigation that happened outside this pane; skipped while this pane is
			// dispatching it.
			using (navigationSynchronizing.StartNew())
				if (this.navigationDipatching.NotStarted)
					SynchronizeNavigation((INavigationItem)sender);
		}

		/// <summary>
		/// The default does nothing; subclasses move their selection to the item's UI.
		/// </summary>
		protected virtual void SynchronizeNavigation(INavigationItem item) {}
		#endregion

		protected abstract object CreateItemUi(INavigationItem item);

		#region ImageListKey
		string imageListKey = String.Empty;
		[DefaultValue("")]
		public string ImageListKey 
		{
			get	{ return this.imageListKey; }
			set { this.imageListKey = value; } 
		}

		public bool HaveImageList
		{
			get { return !StringUtils.IsEmpty(this.ImageListKey); }
		}

		public ImageList ImageList
		{
			get
			{
				// Resolved from the owner task's resources on each read, so it needs Initialize
				// first.
				if (HaveImageList)
					return this.OwnerTask.ResourceCollection.RequireImageList(this.ImageListKey);
				return null;
			}
		}
		#endregion

		public override void Dispose()
		{
			// Detaches from the target UI after base disposal.
			base.Dispose ();
			UnInstall();
			GC.SuppressFinalize(this);
		}

		private void NavigationItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			INavigationItem navigationItem = (INavigationItem)sender;
			AfterNavigatiobItemChanged(navigationItem);
		}

		/// <summary>
		/// Called for every installed item's PropertyChanged; the default ignores it.
		/// </summary>
		protected virtual void AfterNavigatiobItemChanged(INavigationItem item)
		{
		}
	}
}
