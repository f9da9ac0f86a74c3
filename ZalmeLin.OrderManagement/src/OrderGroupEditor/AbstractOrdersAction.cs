using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using Janus.Windows.ButtonBar;

namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for AbstractOrdersAction.
  /// </summary>
  public abstract class AbstractOrdersAction : AbstractAction, IDragDropTarget
  {
    public abstract OrderState OrderState{get;}

    public new OrderGroupEditorTask OwnerTask
    {
      get { return (OrderGroupEditorTask)base.OwnerTask; }
    }


    protected override void PerformExecute()
    {
      OwnerTask.StartOrActivateOrdersEditor(this.OrderState);
    }


    #region IDragDropTarget Members
    private Control targetControl;
    private Rectangle lastBounds;


    private void DrawSelection(Point point)
    {
      if(targetControl == null) return;
      if(!(targetControl is ButtonBar)) return;

      ButtonBar bar = (ButtonBar) targetControl;

      ButtonBarItem item = bar.GetItemFromPoint(bar.PointToClient(point));

      if(item != null)
      {
        //invalidate the last selected item if it isn't the same
        if(lastBounds != item.Bounds)
        {
          lastBounds.Inflate(4, 0);
          bar.Invalidate(lastBounds);
        }

        //box this item
        Rectangle r = item.Bounds;
        r.Inflate(-4, 0);

        Pen penLine = new Pen(Color.Black, 1);

        using(Graphics g = bar.CreateGraphics())
        {
          g.DrawRectangle(penLine, r);
        }

        //store this as the last selection
        lastBounds = item.Bounds;
      }
    }


    /// <summary>
    /// Determines whether the dragged objects are accepted by this action
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public bool IsDragAccepted(System.Windows.Forms.DragEventArgs e)
    {
      if(!e.Data.GetDataPresent(typeof(ArrayList))) return false;
      IList array = (ArrayList)e.Data.GetData(typeof(ArrayList));

      if(array.Count == 0 || !(array[0] is Order)) return false; //the order of these checks matters

      Order order = (Order)array[0]; 
    
      if(this.OrderState != OrderState.Archived && order.OrderStateTyped != this.OrderState) return true;
      if(this.OrderState == OrderState.Archived)
      {
        if(order.OrderStateTyped == OrderState.Completed || order.OrderStateTyped == OrderState.Cancelled || order.OrderStateTyped == OrderState.Returned) return true;
      }

      return false;
    }


    /// <summary>
    /// Called when the dragged orders are dropped on this action
    /// </summary>
    /// <param name="e"></param>
    public void Drop(DragEventArgs e)
    {
      IList array = (ArrayList)e.Data.GetData(typeof(ArrayList));

      foreach(Order order in array)
      {
        order.OrderState = Enum.GetName(typeof(OrderState), this.OrderState);
        order.Save(true);
      }

      //refresh the catalogue after the changes
      OrderCatalogue.ActiveInstance.ResetHash();
      Catalogue.ActiveInstance.ForseCatalogueChanged();
      OrderCatalogue.ActiveInstance.NotifyNewOrderCountChanged();
    }




    public System.Windows.Forms.Control TargetControl
    {
      get { return this.targetControl; }
      set { this.targetControl = value; }
    }
    #endregion
  }
}
