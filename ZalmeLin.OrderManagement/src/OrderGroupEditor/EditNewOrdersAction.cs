/*
 * The action for the Placed state. Between Initializing and DeInitializing it listens to the
 * product Catalogue's CatalogueChanged event and marks itself out of date on each change.
 */
using System;

namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for EditNewOrdersAction.
  /// </summary>
  public class EditNewOrdersAction : AbstractOrdersAction
  {
		#region Initialize / DeInitialize

    protected override void Initializing()
    {
      base.Initializing();
      // The handler is added after the base initialization and removed in DeInitializing, on the
      // ActiveInstance at that moment.
      ProductManagement.Catalogue.ActiveInstance.CatalogueChanged += new EventHandler(ActiveInstance_CatalogueChanged);
    }

    protected override void DeInitializing()
    {
      base.DeInitializing();
      ProductManagement.Catalogue.ActiveInstance.CatalogueChanged -= new EventHandler(ActiveInstance_CatalogueChanged);
    }

    #endregion  Init / DeInit
    
    /// <summary>
    /// Hides the base OwnerTask with the same cast to OrderGroupEditorTask.
    /// </summary>
    public new OrderGroupEditorTask OwnerTask
    {
      get { return (OrderGroupEditorTask)base.OwnerTask; }
    }
    
    
    public override OrderState OrderState{get{return OrderState.Placed;}}


    protected override void AfterOutOfDate()
    {
      base.AfterOutOfDate();
    }

    private void ActiveInstance_CatalogueChanged(object sender, EventArgs e)
    {
      OutOfDate();
    }

  }
}
