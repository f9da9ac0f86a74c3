/*
 * Lists orders filtered by one OrderState, on top of a BaseCollectionBridge over an
 * OrderCollection. Both SetUp and the StateFilter setter go through ApplyStateFilter, which passes
 * the state to the collection, sets the task title and forces a data change. OnRowCountChanged
 * then rebuilds the count text and raises OrderCountInfoChanged. The selection is set from outside
 * through SelectedRows and SelectedItemsCount, and it decides whether editing is allowed and
 * whether a delete removes one row or the whole selection. A handler on the static
 * OrderCatalogue.LastDownloadChanged is added in the constructor, removed in Dispose, and passed
 * on as LastDownloadDateChanged.
 */
using System;
using System.Data;
using ZalmeLin.OrderManagement;
using ZalmeLin.ProductManagement;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Gui;

namespace ZalmeLin.OrderManagement.OrderEditors
{
  /// <summary>
  /// Summary description for OrdersEditorTask.
  /// </summary>
  public class OrdersEditorTask : BaseCollectionBridge
  {
    /// <summary>
    /// Handed to the base bridge through Collection, and gets the state filter in ApplyStateFilter.
    /// </summary>
    private OrderCollection orders = new OrderCollection();

    #region privates

    /// <summary>
    /// Starts as Placed; SetUp applies it even if StateFilter is never assigned.
    /// </summary>
    OrderState stateFilter = OrderState.Placed;

    #endregion privates


    #region events

    public event EventHandler OrderCountInfoChanged;
    
    public event EventHandler LastDownloadDateChanged;
    
    public event EventHandler SelectedOrdersChanged;
    
    public event EventHandler GetSelectedChanged;
    

    #endregion events

    #region collection
    
    protected override Framework.AbstractDbObjectEntity Collection
    {
      get { return Orders; }
    }


    #endregion  collection

    #region public

    #region private fields

    string orderCountInfo = string.Empty;

    #endregion private fields


    #region private selection

    /// <summary>
    /// selectedOrders is rebuilt from SelectedRows, while selectedItemsCount is set on its own
    /// through SelectedItemsCount, so nothing here keeps the two equal.
    /// </summary>
    System.Collections.IList selectedOrders = new System.Collections.ArrayList();
    System.Data.DataRow[] selectedRows = new DataRow[0];
    private int selectedItemsCount = 0;
    private bool getSelected = false;

    #endregion private selection

    public OrdersEditorTask()
    {
      InitializeComponent();

      // The event is static, so the handler keeps this task reachable until Dispose(true) removes
      // it.
      OrderCatalogue.LastDownloadChanged += 
        new EventHandler(ActiveInstance_LastDownloadChanged);
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // A new delegate for the same target and method counts as equal, so this removes the
        // handler added in the constructor.
        OrderCatalogue.LastDownloadChanged -= new EventHandler(ActiveInstance_LastDownloadChanged);
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// Gets Orders object
    /// </summary>
    protected OrderCollection Orders
    {
      get { return orders; }
    }



    protected override Type RowEditorTaskType
    {
      get { return typeof(OrderEditorTask); }
    }


    public override bool IsInsertOperationAllowed
    {
      get { return false; }
    }

    /// <summary>
    /// Order state filter
    /// </summary>
    public OrderState StateFilter
    {
      get { return stateFilter; }
      set
      {
        // Setting the same state again returns early, with no new title and no data refresh.
        if (stateFilter == value) return;
        stateFilter = value;
        ApplyStateFilter();
      }
    }


    protected override void SetUp()
    {
      base.SetUp ();
      
      this.ApplyStateFilter();
    }


    private void ApplyStateFilter()
    {
      orders.StateFilter = stateFilter;
      // The title resource is looked up by the enum member's name.
      this.TaskTitle = ResourceCollection.RequireString(stateFilter.ToString());
      ForseDataChanged(false);
    }


    public override bool IsInsertLinkVisible
    {
      get { return false; }
    }


    public override bool DeleteCurrentRow()
    {
      // Exactly one selected item is deleted through the base row path. Zero or several selected
      // items go to the bulk path over SelectedOrders; with an empty list, it confirms, deletes
      // nothing and reports 0.
      if(selectedItemsCount == 1)
      {
        bool cancel = base.DeleteCurrentRow();
        
        // after deleting, reset the order catalogue hash and notify the count change
        OrderCatalogue.ActiveInstance.ResetHash();
        OrderCatalogue.ActiveInstance.NotifyNewOrderCountChanged();

        return cancel;
      }
      else
      {
        // GetSelected is flipped and GetSelectedChanged is raised before SelectedOrders.Count is
        // read into the confirmation text.
        this.GetSelected = !GetSelected;
        if(GetSelectedChanged != null) GetSelectedChanged(this, EventArgs.Empty);
           
        String deleteMessage = String.Format(ResourceMgr.GetRS(this.GetType(), "#multi_delete_order"), SelectedOrders.Count);
        if(DialogUtils.ShowDeleteDialog(deleteMessage) == System.Windows.Forms.DialogResult.Yes)
        {
          int deletedItemCount = 0;
          using(WaitCursor crs = new WaitCursor())
          {
            // Each order is marked deleted and saved on its own. With three selected orders,
            // deletedItemCount ends at 3 and the result message shows 3.
            foreach(Order order in SelectedOrders)
            {
              order.Delete();
              order.Save(true);
              deletedItemCount++;
            }
            // Runs once after the loop, still under the wait cursor, so the refresh and count
            // notice cover all the deletions together.
            OrderCatalogue.ActiveInstance.ResetHash();
            Catalogue.ActiveInstance.ForseCatalogueChanged();
            OrderCatalogue.ActiveInstance.NotifyNewOrderCountChanged();
          }
          deleteMessage = String.Format(ResourceMgr.GetRS(this.GetType(), "#deleted_order_count"), deletedItemCount);
          DialogUtils.ShowInformation(deleteMessage);
          return true;
        }
        
        // The user declined, so nothing was deleted or refreshed.
        return false;
      }
    }


    private void InitializeComponent()
    {
      this.TaskTitle = "";
    }


    /// <summary>
    /// Current selected row
    /// </summary>
    public override DataRow CurrentRow
    {
      get { return base.CurrentRow; }
      set { base.CurrentRow = value; }
    }


    /// <summary>
    /// Id of selected Order
    /// </summary>
    public int CurrentOrderId
    {
      get
      {
        // Without a current row the result is -1; otherwise it is the row's "Id" column, unboxed
        // as int.
        if (this.CurrentRow != null)
          return (int) this.CurrentRow["Id"];
        return -1;
      }
    }


    public string OrderCountInfo
    {
      get { return orderCountInfo; }
    }

    
    /// <summary>
    /// Informs if task is out of date -> have to update state
    /// </summary>
    protected override void AfterOutOfDate()
    {
      base.AfterOutOfDate();
    }



    /// <summary>
    /// Called after changed rows to be displayed
    /// </summary>
    /// <param name="e"></param>
    protected override void OnRowCountChanged(EventArgs e)
    {
      base.OnRowCountChanged (e);


      OrderStateRender render = new OrderStateRender();

      // Gives "<state text> Orders: <RowCount>", for example "… Orders: 12" for twelve rows.
      orderCountInfo = string.Format("{0} {1}: {2}",
        render.GetText(StateFilter),
        "Orders", 
        RowCount);

      if (OrderCountInfoChanged != null) OrderCountInfoChanged(this, EventArgs.Empty);
    }


    public string LastDownloadDate
    {
      get
      {
        string dateStr = Catalogue.ActiveInstance.GetSettings().LastOrderDownloadDate;

        // A parse failure gives DateTime.MinValue, year 1, which falls below 2006 and shows
        // "Never", as does any parsed date before 2006.
        DateTime date = DateTimeToString(dateStr);
        if(date.Year < 2006)
        {
          return string.Format("Last downloaded: Never");
        }
        // The date is converted to local time, then passed through DaylightSavingTimeToLocal, and
        // then formatted as dd-MMM-yyyy, HH:mm.
        date = OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(date.ToLocalTime());
        return string.Format("Last downloaded: {0}", date.ToString("dd-MMM-yyyy, HH:mm"));
      }
    }


    /// <summary>
    /// Any exception from DateTime.Parse, including ArgumentNullException for a null string, is
    /// swallowed and turned into DateTime.MinValue.
    /// </summary>
    private DateTime DateTimeToString(String date)
    {
      try
      {
        return DateTime.Parse(date);
      }
      catch
      { 
        return DateTime.MinValue;
      }
    }


    private void ActiveInstance_LastDownloadChanged(object sender, EventArgs e)
    {
      if (LastDownloadDateChanged != null) LastDownloadDateChanged(this, EventArgs.Empty);
    }


    public void PrintOrder()
    {
      // The report type is created by name through reflection and cast to IDetailsOrderReport.
      // With no current row it is passed -1.
      IDetailsOrderReport report = (IDetailsOrderReport)Framework.CommonUtils.ReflectionUtils.CreateObject("ZalmeLin.ReportManagement.DetailsOrderReport");
      report.CreateReport(this.CurrentOrderId);
    }


    public void PrintAllOrders()
    {
      using(new WaitCursor())
      {
        IDetailsOrderReport report = (IDetailsOrderReport)Framework.CommonUtils.ReflectionUtils.CreateObject("ZalmeLin.ReportManagement.DetailsOrderReport");
        report.CreateAllOrders();
      }
    }


    public void EditOrderSettings()
    {
      ZalmeLin.OrderManagement.OrderSettingsEditor.OrderSettingsEditorTask task = new OrderSettingsEditor.OrderSettingsEditorTask();
      // Opens the settings editor as a modal child, with the user's order settings as its context
      // data.
      task.StartModal(CreateChildTaskContext(task, Framework.CommonUtils.Settings.SettingsUtils.UserSettings.GetOrderSettings()));
    }


    public void SendCustomerEmail()
    {
      if(this.CurrentRow != null)
      {
        Order order = (Order)GetDbRowObjectByDataRow(CurrentRow);
        Customer customer = OrderCatalogue.ActiveInstance.GetCustomerByOrderId(order.Id);

        EMailUtils.BeginSendCustomerEMail(customer.FullName, customer.EMail, order.ServerId);
      }
      else
      {
        // Without a current row, an InfoException carrying a resource key is thrown instead of
        // sending an email.
        throw new ZalmeLin.Framework.InfoException("#select_order_message");
      }
    }


    public System.Collections.IList SelectedOrders
    {
      get
      {
        return this.selectedOrders;
      }
      set
      {
        this.selectedOrders = value;
      }
    }


    public System.Data.DataRow[] SelectedRows
    {
      get{return this.selectedRows;}
      set
      {
        // The list is cleared and refilled in place, so any list given through SelectedOrders must
        // accept Clear and Add.
        this.selectedOrders.Clear();
        this.selectedRows = value;
        foreach(DataRow dataRow in value)
        {
          // Each DataRow is mapped to its row object in order; SelectedOrdersChanged is raised
          // only after all of them are added.
          this.selectedOrders.Add(this.GetDbRowObjectByDataRow(dataRow));
        }
        if(this.SelectedOrdersChanged != null) this.SelectedOrdersChanged(this, EventArgs.Empty);
      }
    }


    public override bool IsEditOperationAllowed
    {
      get
      {
        // Editing is allowed only when exactly one item is selected.
        return this.selectedItemsCount == 1;
      }
    }


    public int SelectedItemsCount
    {
      get{return this.selectedItemsCount;}
      set
      {
        this.selectedItemsCount = value;
        // Listeners to the edit permission are notified on every assignment, even when the count
        // does not change.
        this.OnIsEditOperationAllowedChanged();
      }
    }


    public bool GetSelected
    {
      get{return getSelected;}
    set{getSelected = value;}
    }

    #endregion public
  }
}
