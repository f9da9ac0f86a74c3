/*
 * Supplies tasks nested under an order catalogue editor with its order catalogue and catalogue.
 * SetUp runs the base setup first, then walks up the parent task chain to the nearest
 * OrderCatalogueEditorTask and caches its OrderCatalogue. It throws if there is no such ancestor
 * or if the ancestor has no catalogue. FindCatalogue does the same walk again to return the
 * ancestor's Catalogue.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ZalmeLin.ProductManagement;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.OrderManagement.OrderCatalogueEditor;

namespace ZalmeLin.OrderManagement
{
  /// <summary>
  /// Summary description for OrderCatalogueTask.
  /// </summary>
  public class OrderCatalogueTask : CatalogueTask
  {
    private System.ComponentModel.Container components = null;
    
    /// <summary>
    /// Stays null until SetUp has run, so OrderCataloge returns null before then.
    /// </summary>
    private OrderCatalogue orderCataloge = null;



    #region constructor / destructor


    /// <summary>
    /// This constructor is for the designer: it adds the task to the given container, which then
    /// disposes it along with the container.
    /// </summary>
    public OrderCatalogueTask(System.ComponentModel.IContainer container)
    {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);

      InitializeComponent();
    }


    public OrderCatalogueTask()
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
    #endregion


    #region Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }


    #endregion


    #region public
    
    /// <summary>
    /// Current order catalogue instance
    /// </summary>
    public OrderCatalogue OrderCataloge
    {
      get { return orderCataloge; }
    }

    protected override void SetUp()
    {
      base.SetUp();

      this.orderCataloge = RequireOrderCatalogueEditorTask().OrderCatalogue;

      if (orderCataloge == null)
        throw new Exception("Order Cataloge not found in \"" + this + "\"");
    }


    private OrderCatalogueEditorTask RequireOrderCatalogueEditorTask()
    {
      // Follows each ancestor's Context.ParentTask until the chain ends in null, and returns the
      // first match, so the nearest editor ancestor wins.
      for (ITask pt = Context.ParentTask; pt != null; pt = pt.Context.ParentTask)
      {
        if (pt is OrderCatalogueEditorTask)
          return (OrderCatalogueEditorTask)pt;
      }
      
      throw new Exception("Order Catalogue not found for \"" + this + "\".");
    }


    /// <summary>
    /// Walks the chain on every call rather than reusing anything cached by SetUp.
    /// </summary>
    protected override Catalogue FindCatalogue()
    {
      return RequireOrderCatalogueEditorTask().Catalogue;
    }

    #endregion
  }
}
