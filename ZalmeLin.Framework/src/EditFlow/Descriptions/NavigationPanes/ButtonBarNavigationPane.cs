/*
 * Renders navigation items into a Janus ButtonBar. Group items become ButtonBarGroups and plain
 * items become ButtonBarItems inside their parent group. The single item of a container group has
 * its UI part placed into the group's container control. Bar events map back to items by key:
 * Selecting events cancel when the item cannot navigate, and Click events dispatch navigation.
 * SynchronizeNavigation moves the selection when items navigate by other means. An item's
 * ImageIndex is its selected image, and ImageIndex + 1 is its unselected image.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Janus.Windows.ButtonBar;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationPanes
{
	public class ButtonBarNavigationPane : AbstractNavigationPane
	{
		#region TargetButtonBar Conversion Property
		public ButtonBar TargetButtonBar
		{
			// TargetUi must be a ButtonBar, or this cast throws.
			get{return (ButtonBar)this.TargetUi;}
		}
		#endregion

		protected override void UnInstalling()
		{
			base.UnInstalling();
			this.TargetButtonBar.SelectingGroup -= new Janus.Windows.ButtonBar.GroupCancelEventHandler(TargetButtonBar_SelectingGroup);
			this.TargetButtonBar.SelectingItem -= new Janus.Windows.ButtonBar.ItemCancelEventHandler(TargetButtonBar_SelectingItem);
			this.TargetButtonBar.GroupClick -= new Janus.Windows.ButtonBar.GroupEventHandler(TargetButtonBar_GroupClick);
			this.TargetButtonBar.ItemClick -= new Janus.Windows.ButtonBar.ItemEventHandler(TargetButtonBar_ItemClick);
		}

		protected override void BeginInstall()
		{
			base.BeginInstall ();
			// Clears groups and disposes container controls left from a previous install.
			foreach (ButtonBarGroup group in this.TargetButtonBar.Groups)
			{
				if (group.ContainerControl != null)
				{
					this.TargetButtonBar.Controls.Remove(group.ContainerControl);
					group.ContainerControl.Controls.Clear();
					group.ContainerControl.Dispose();
				}
			}
			this.TargetButtonBar.Groups.Clear();
			if (this.HaveImageList)
				this.TargetButtonBar.SmallImageList = this.ImageList;
		}

		protected override void EndInstall()
		{
			// Handlers are attached only after all items are created, so they see a complete key
			// map.
			this.TargetButtonBar.SelectingGroup += new Janus.Windows.ButtonBar.GroupCancelEventHandler(TargetButtonBar_SelectingGroup);
			this.TargetButtonBar.SelectingItem += new Janus.Windows.ButtonBar.ItemCancelEventHandler(TargetButtonBar_SelectingItem);
			this.TargetButtonBar.GroupClick += new Janus.Windows.ButtonBar.GroupEventHandler(TargetButtonBar_GroupClick);
			this.TargetButtonBar.ItemClick += new Janus.Windows.ButtonBar.ItemEventHandler(TargetButtonBar_ItemClick);
			
			base.EndInstall ();
		}

		protected override object CreateItemUi(INavigationItem item)
		{
			if (item is INavigationGroupItem)
			{
				INavigationGroupItem groupItem = (INavigationGroupItem)item;
				ButtonBarGroup groupUi = new ButtonBarGroup();
				groupUi.Key = groupItem.Key;
				groupUi.Text = groupItem.Text;
				groupUi.TextAlignment = Alignment.Near;
				groupUi.View = ButtonBarView.LargeIcon;
				
				// A container group hosts a control instead of buttons.
				if (groupItem.Container)
				{
					groupUi.Container = true;
					groupUi.ContainerControl = new ButtonBarContainerControl();
					this.TargetButtonBar.Controls.Add(groupUi.ContainerControl);
				}
				this.TargetButtonBar.Groups.Add(groupUi);
				return groupUi;
			}
			else
			{
				// Requires item.Parent to be set; the parent UI is looked up by its key.
				object parentUi = this.GetItemUi(item.Parent.Key);
				if ((parentUi != null) && (parentUi is ButtonBarGroup))
				{
					ButtonBarGroup parentGroupUi = (ButtonBarGroup)parentUi;
					if (parentGroupUi.Container)
					{
						// Assumes container groups hold only a ProxyUiPartNavigationItem, which
						// ProxyNavigationGroupItem enforces.
						ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems.ProxyUiPartNavigationItem proxyUiPartNavigationItem = (ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems.ProxyUiPartNavigationItem)item;
						proxyUiPartNavigationItem.Place.PlaceIn(parentGroupUi.ContainerControl);

						// The place is registered as the item's UI, and SynchronizeNavigation
						// recognises it as an IUiPart.
						return proxyUiPartNavigationItem.Place;
					}
					else
					{
						ButtonBarItem itemUi = new ButtonBarItem();
						itemUi.Key = item.Key;
						itemUi.Text = item.Text;
						itemUi.SmallImageFocusIndex = item.ImageIndex;
						// New items start with the unselected image.
						this.FormatItemUiImages(itemUi, false);

						parentGroupUi.Items.Add(itemUi);

						return itemUi;
					}
				}
				else
				{
					// An item without a group parent becomes its own group.
					ButtonBarGroup groupUi = new ButtonBarGroup();
					groupUi.Key = item.Key;
					groupUi.Text = item.Text;
					this.TargetButtonBar.Groups.Add(groupUi);
					return groupUi;
				}
			}
		}

		private void FormatItemUiImages(ButtonBarItem itemUi, bool active)
		{
			if (itemUi == null)
				return;

			INavigationItem item = RequireNavigationItem(itemUi.Key);
			// Example: with ImageIndex 4, a selected item shows 4 and an unselected one shows 5.
			itemUi.SmallImageIndex = (active ? item.ImageIndex : item.ImageIndex + 1);
		}

		private void TargetButtonBar_SelectingGroup(object sender, GroupCancelEventArgs e)
		{
			// Restores the unselected image of the current item before the selection moves.
			this.FormatItemUiImages(this.TargetButtonBar.SelectedItem, false);
			if (e.Group != null)
				e.Cancel = !this.CanDispatch(e.Group.Key);
		}

		private void TargetButtonBar_SelectingItem(object sender, ItemCancelEventArgs e)
		{
			this.FormatItemUiImages(this.TargetButtonBar.SelectedItem, false);
			if (e.Item != null)
			{
				// Cancelling keeps the bar on its current selection when the item cannot navigate.
				e.Cancel = !this.CanDispatch(e.Item.Key);
				if (!e.Cancel)
					this.FormatItemUiImages(e.Item, true);
			}
		}

		private void TargetButtonBar_ItemClick(object sender, ItemEventArgs e)
		{
			this.DispatchNavigation(e.Item.Key);
		}

		private void TargetButtonBar_GroupClick(object sender, GroupEventArgs e)
		{
			this.DispatchNavigation(e.Group.Key);
			// After a group is chosen, no item in it stays selected.
			this.TargetButtonBar.SelectedItem = null;
		}

		protected override void SynchronizeNavigation(INavigationItem item)
		{
			// Throws if the item was never installed into this pane.
			object itemUi = RequireItemUi(item.Key);
			if (itemUi is ButtonBarGroup)
			{
				this.TargetButtonBar.SelectedGroup = (ButtonBarGroup)itemUi;
				this.TargetButtonBar.SelectedItem = null;
			}
			else if (itemUi is ButtonBarItem)
			{
				this.TargetButtonBar.SelectedItem = (ButtonBarItem)itemUi;
			}
			else if (itemUi is IUiPart)
			{

				// For a hosted UI part, the parent container group is selected so that the part is
				// shown.
				object parentUi = this.RequireItemUi(item.Parent.Key);
				ButtonBarGroup parentGroupUi = (ButtonBarGroup)parentUi;
				this.TargetButtonBar.SelectedGroup = parentGroupUi;
			}
			else
				throw new ArgumentException(String.Concat("Invalid item type \"", item, "\""), "item");
		}
	}
}
