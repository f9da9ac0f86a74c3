/*
 * A group item that borrows the items of a pane in a child task's UI. Initializing starts the
 * target if it is postponed, because its TaskUi is needed. It then finds the pane whose key equals
 * this item's Key. A container group takes exactly one ProxyUiPartNavigationItem; otherwise the
 * group collects every navigation item of the pane.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class ProxyNavigationGroupItem : ChildTaskNavigationItem, INavigationGroupItem
	{
		#region NavigationGroupItem Members

		ArrayList items = null;
		public ICollection Items { get { return this.items; } }

		#endregion

		protected override void Initializing()
		{
			base.Initializing();

			this.items = new ArrayList();
			// The target must be started here, because a postponed task's UI is read on the next
			// line.
			if (this.IsNavigationTargetTaskPostponed)
				this.NavigationTargetTaskStart.Start();
			ITaskUi taskUi = this.NavigationTargetTask.TaskUi;

			// The pane is matched by this group's own Key, so both keys must be equal.
			INavigationPane pane = taskUi.Panes[this.Key];
			if (pane == null)
				throw new Exception(String.Concat("Pane not found. Key \"", this.Key, "\". Group Task \"", this.NavigationTargetTask, "\""));

			if (this.Container)
			{
				// A container group hosts a single UI part, which ButtonBarNavigationPane casts
				// directly.
				if ((pane.Children.Count != 1) || (!(pane.Children[0] is ProxyUiPartNavigationItem)))
					throw new Exception(String.Concat("One ProxyUiPartNavigationItem Excepted. Key \"", this.Key, "\". Pane \"", pane, "\"."));

				ProxyUiPartNavigationItem proxyUiPartNavigationItem = (ProxyUiPartNavigationItem)pane.Children[0];
				this.items.Add(proxyUiPartNavigationItem);
			}
			else
				foreach (IControlItemDescription itemDescription in pane.Children)
				{
					// Separators and other non-navigation descriptions in the pane are skipped.
					if (itemDescription is INavigationItem)
						this.items.Add(itemDescription);
				}
		}

		protected override void DeInitializing()
		{
			base.DeInitializing();
		}
	}
}
