/*
 * A task that sits above the order-state actions and opens the orders list for a chosen state.
 * StartOrActivateOrdersEditor reuses the existing OrdersEditorTask child if there is one, changing
 * its filter and activating it. Otherwise it starts a new child and then sets its filter.
 */
using System;
using ZalmeLin.OrderManagement.OrderEditors;
using ZalmeLin.Framework.EditFlow;
using System.Windows.Forms;
using ZalmeLin.Framework;
using System.ComponentModel;

namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for OrderGroupEditorTask.
  /// </summary>
  public class OrderGroupEditorTask : OrderCatalogueTask
  {
    private System.ComponentModel.Container components = null;


    /// <summary>
    /// This constructor is for the designer: the container takes part in disposing the task.
    /// </summary>
    public OrderGroupEditorTask(System.ComponentModel.IContainer container)
    {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);

      InitializeComponent();
    }


    public OrderGroupEditorTask()
    {
      InitializeComponent();
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    #region Designer generated code

    private void InitializeComponent()
    {
      this.TaskTitle = "Select item to view from category";
    }


    #endregion


    /// <summary>
    /// Start or activate the orders editor for the given order state
    /// </summary>
    public bool StartOrActivateOrdersEditor(OrderState orderState)
    {

      Type type = typeof(OrdersEditorTask);

      // If a child editor already exists, only its filter changes and the result of Activate is
      // returned.
      OrdersEditorTask ordersEditorTask = (OrdersEditorTask) Children.Find(type);
      if(ordersEditorTask != null)
      {
        ordersEditorTask.StateFilter = orderState;
        return ordersEditorTask.Activate();
      }

      ordersEditorTask = (OrdersEditorTask) Activator.CreateInstance(type);
      // The filter is assigned after Start. Because the setter returns early on an equal value,
      // passing Placed leaves the editor's default state as it is.
      bool result = ordersEditorTask.Start(CreateChildTaskContext(ordersEditorTask, null));
      ordersEditorTask.StateFilter = orderState;
      return result;
    }
  }
}
