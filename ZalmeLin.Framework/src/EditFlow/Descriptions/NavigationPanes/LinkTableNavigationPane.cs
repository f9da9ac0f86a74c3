/*
 * Turns each navigation item into an ItemDescription link while installing, collects the links in
 * a list, and hands the whole list to the target link table when installing ends. A clicked link
 * reports its Name, which holds the item key, and that key is dispatched as navigation.
 * Uninstalling unhooks and disposes each link and empties the list.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using ZalmeLin.Framework.Components;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationPanes
{
	/// <summary>
	/// Shows the navigation items of a pane as links (ItemDescription: header, description,
	/// image) in a link table pane (ILinkTablePane); clicking a link navigates its item.
	/// </summary>
	public class LinkTableNavigationPane : AbstractNavigationPane
	{
		private ArrayList links = new ArrayList();

		public ILinkTablePane TargetLinkTable
		{
			get { return (ILinkTablePane)this.TargetUi; }
		}

		protected override void BeginInstall()
		{
			base.BeginInstall();
			// Cleared so that a reinstall does not pass the previous links to the table again.
			this.links.Clear();
		}

		protected override object CreateItemUi(INavigationItem item)
		{
			ItemDescription link = this.TargetLinkTable.CreateItemDescription();
			link.Name = item.Key;
			link.HeaderText = item.Text;
			link.DescriptionText = item.DescriptionText;
			link.ImageIndex = item.ImageIndex;
			link.ItemClicked += new EventHandler(link_ItemClicked);
			this.links.Add(link);
			return link;
		}

		protected override void EndInstall()
		{
			// Each link must be a Control, because ToArray with typeof(Control) fails on any other
			// element.
			this.TargetLinkTable.Initialize((Control[])this.links.ToArray(typeof(Control)));
			base.EndInstall();
		}

		protected override void UnInstalling()
		{
			base.UnInstalling();
			foreach (ItemDescription link in this.links)
			{
				// A new delegate for the same method and target compares equal, so this removes
				// the handler added in CreateItemUi.
				link.ItemClicked -= new EventHandler(link_ItemClicked);
				link.Dispose();
			}
			this.links.Clear();
		}

		private void link_ItemClicked(object sender, EventArgs e)
		{
			this.DispatchNavigation(((Control)sender).Name);
		}
	}
}
