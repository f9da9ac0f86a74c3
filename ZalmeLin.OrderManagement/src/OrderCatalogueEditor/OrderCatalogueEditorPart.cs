/*
 * Extends the catalogue editor with two behaviours on its left button bar: a live count of new
 * orders shown on the first item, and drag-and-drop passed on to navigation actions. The
 * constructor subscribes to the static OrderCatalogue.NewOrderCountChanged event, and Dispose
 * unsubscribes from it. Load picks the count item, and both Load and that event rewrite the item's
 * text. DragOver and DragDrop each resolve the item under the cursor to an action implementing
 * IDragDropTarget, which decides whether to accept the drag and performs the drop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.Descriptions.NavigationPanes;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.CatalogueEditor;

namespace ZalmeLin.OrderManagement.OrderCatalogueEditor
{
	/// <summary>
	/// Summary description for OrderCatalogueEditorPart.
	/// </summary>
	public class OrderCatalogueEditorPart : ZalmeLin.ProductManagement.CatalogueEditor.CatalogueEditorPart
	{
		#region Fields

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays null until Load finds an item in the first group, and while it is null count
		/// updates do nothing.
		/// </summary>
		private ButtonBarItem newOrdersItem = null;
		#endregion
		#region Constructors

		public OrderCatalogueEditorPart()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The static event holds a delegate to this instance, which keeps the instance
			// reachable until Dispose removes the handler.
			OrderCatalogue.NewOrderCountChanged += new EventHandler(OrderCatalogue_NewOrderCountChanged);

			this.BbrLeftNavigation.AllowDrop = true;
			this.BbrLeftNavigation.DragOver += new DragEventHandler(bbrLeftNavigation_DragOver);
			this.BbrLeftNavigation.DragDrop += new DragEventHandler(BbrLeftNavigation_DragDrop);
		}

		#endregion
		#region Overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate can be used for removal because delegates compare equal when
				// their target and method match.
				OrderCatalogue.NewOrderCountChanged -= new EventHandler(OrderCatalogue_NewOrderCountChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() 
		{
			// 
			// OrderCatalogueEditorPart
			// 
			this.Name = "OrderCatalogueEditorPart";
			this.Load += new System.EventHandler(this.OrderCatalogueEditorPart_Load);

		}
		#endregion

		#region Event Handlings

		private void OrderCatalogueEditorPart_Load(object sender, System.EventArgs e)
		{
			if(this.BbrLeftNavigation.Groups.Count > 0 && this.BbrLeftNavigation.Groups[0].Items.Count > 0)
			{
				newOrdersItem = this.BbrLeftNavigation.Groups[0].Items[0];
			}
			
			AddOrdersCountToItemText();
		}

		private void OrderCatalogue_NewOrderCountChanged(object sender, EventArgs e)
		{
			AddOrdersCountToItemText();
		}
		#endregion
		#region Private Methods

		private void AddOrdersCountToItemText()
		{
			if(this.newOrdersItem != null)
			{
				// Example: with text "New Orders" and a count of 3 the text becomes "New Orders
				// (3)", and a later count of 0 strips it back to "New Orders".
				if(OrderCatalogue.ActiveInstance.NewOrdersCount >= 1)
				{
					ClearCountInItemText();
					
					this.newOrdersItem.Text = this.newOrdersItem.Text + String.Format(" {0}{1}{2}", "(", OrderCatalogue.ActiveInstance.NewOrdersCount, ")");
				}
				else
				{
					ClearCountInItemText();
				}				
			}
		}

		private void ClearCountInItemText()
		{
			// Everything from the first " (" to the end is cut, which removes any suffix added
			// earlier so counts never pile up.
			int index = this.newOrdersItem.Text.IndexOf(" (");

			if(index != -1)
			{
				this.newOrdersItem.Text = this.newOrdersItem.Text.Remove(index, this.newOrdersItem.Text.Length - index);
			}
		}

		#endregion
		
		#region Drag and Drop implementation

		private void bbrLeftNavigation_DragOver(object sender, DragEventArgs e)
		{
			IDragDropTarget target = FindDrapDropTarget(e);

			if(target != null)
			{
				// The target is assigned on every drag-over, before the acceptance check.
				target.TargetControl = this.BbrLeftNavigation;
			}

			if(target != null && target.IsDragAccepted(e))
			{
				e.Effect = DragDropEffects.Move;
				return;
			}

			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Returns null at each failed step: no task, a navigation pane that is missing or not a
		/// ButtonBarNavigationPane, no item under the cursor, no action navigation item, or an
		/// action that is not an IDragDropTarget.
		/// </summary>
		private IDragDropTarget FindDrapDropTarget(DragEventArgs e)
		{
			if(this.Task == null)
			{
				return null;
			}

			INavigationPane pane = this.Task.TaskUi.Panes[TaskUiPartName.Navigation.ToString()];
			
			if(pane == null || !(pane is ButtonBarNavigationPane))
			{
				return null;
			}

			ButtonBar targetButtonBar = ((ButtonBarNavigationPane)pane).TargetButtonBar;

			// Drag coordinates arrive in screen space and are converted to the bar's client space
			// before hit-testing.
			Point dropPoint = new Point(e.X, e.Y);
			Point navigationDropPoint = targetButtonBar.PointToClient(dropPoint);

			ButtonBarItem dropItem = targetButtonBar.GetItemFromPoint(navigationDropPoint);

			if(dropItem == null)
			{
				return null;
			}

			INavigationItem navItem = pane.FindNavigationItem(dropItem.Key);

			if(navItem == null || !(navItem is IActionNavigationItem))
			{
				return null;
			}
			
			IActionNavigationItem actionNavItem = (IActionNavigationItem)navItem;

			if(actionNavItem.Action is IDragDropTarget)
			{
				return (IDragDropTarget)actionNavItem.Action;
			}

			return null;
		}

		private void BbrLeftNavigation_DragDrop(object sender, DragEventArgs e)
		{
			// The lookup is repeated at the drop point instead of reusing the drag-over result.
			IDragDropTarget target = FindDrapDropTarget(e);

			if(target != null)
			{
				target.Drop(e);
			}
		}
		#endregion
	}
}
