/*
 * Maps each navigation item to a tab page keyed by the item's key and keeps tab selection and
 * navigation in step. A pending tab change is cancelled when CanDispatch rejects its key, and a
 * completed change dispatches navigation. SynchronizeNavigation selects the tab of an item
 * navigated to from elsewhere.
 */
using System;
using Janus.Windows.UI.Tab;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.Descriptions.NavigationPanes;

namespace ZalmeLin.LogicManagement.WebsiteEditor
{
	/// <summary>
	/// A navigation pane shown as the tabs of a Janus UITab: WebsiteEditorPart installs the website
	/// editor's "WebsiteEditorTab" pane into its tab strip, one tab an editor; selecting a tab
	/// navigates its item.
	/// </summary>
	public class TabNavigationPane : AbstractNavigationPane
	{
		public UITab TargetTab
		{
			get { return (UITab)this.TargetUi; }
		}

		protected override void BeginInstall()
		{
			base.BeginInstall();
			// Tabs from an earlier install are removed, so a reinstall does not show each item
			// twice.
			this.TargetTab.TabPages.Clear();
		}

		protected override void EndInstall()
		{
			// The handlers are attached only after the install, and UnInstalling detaches them.
			// Removing with new delegate instances works because delegates compare equal by target
			// and method.
			this.TargetTab.ChangingSelectedTab += new TabCancelEventHandler(TargetTab_ChangingSelectedTab);
			this.TargetTab.SelectedTabChanged += new TabEventHandler(TargetTab_SelectedTabChanged);
			base.EndInstall();
		}

		protected override object CreateItemUi(INavigationItem item)
		{
			UITabPage page = new UITabPage();
			page.Key = item.Key;
			page.Text = item.Text;
			this.TargetTab.TabPages.AddRange(new UITabPage[] { page });
			return page;
		}

		protected override void UnInstalling()
		{
			this.TargetTab.ChangingSelectedTab -= new TabCancelEventHandler(TargetTab_ChangingSelectedTab);
			this.TargetTab.SelectedTabChanged -= new TabEventHandler(TargetTab_SelectedTabChanged);
			base.UnInstalling();
		}

		private void TargetTab_ChangingSelectedTab(object sender, TabCancelEventArgs e)
		{
			// A change to a null page is let through unchecked.
			if (e.Page != null)
			{
				e.Cancel = !this.CanDispatch(e.Page.Key);
			}
		}

		private void TargetTab_SelectedTabChanged(object sender, TabEventArgs e)
		{
			if (e.Page != null)
			{
				this.DispatchNavigation(e.Page.Key);
			}
		}

		protected override void SynchronizeNavigation(INavigationItem item)
		{
			this.TargetTab.SelectedTab = (UITabPage)this.RequireItemUi(item.Key);
		}
	}
}
