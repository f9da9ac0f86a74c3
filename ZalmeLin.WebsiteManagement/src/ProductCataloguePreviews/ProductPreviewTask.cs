/*
 * Previews the store's detailed product page for one chosen product and keeps the task title in
 * step with it. Setting ProductId marks the preview out of date. The next UpdatingPreview copies
 * the id into the ProductDetailsWebpage and retitles the task from the product's name. An id the
 * page already shows causes no redraw.
 */
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement.ProductGroupEditor;

namespace ZalmeLin.WebsiteManagement.ProductCataloguePreviews
{
  public class ProductPreviewTask : CataloguePreviewTask, IProductPreviewTask
  {
    public ProductPreviewTask()
    {
      InitializeComponent();
    }

    private int currentProductId = 0;
    /// <summary>
    /// Every assignment calls OutOfDate, including one that repeats the current id.
    /// </summary>
    public int ProductId
    {
      get { return currentProductId; }
      set
      {
        currentProductId = value;
        OutOfDate();
      }
    }

    protected override Webpage FindPreviewPage()
    {
      return Website.GetDetailedProductPage();
    }

	protected override string DefaultTitleKey
	{
		get
		{
			return "#title_preview_product_default";
		}
	}

    private void InitializeComponent()
    {
    }

    /// <summary>
    /// Returns false when the page already holds the current id, except on the first update, which
    /// always proceeds and shows the select prompt before the id is applied.
    /// </summary>
    protected override bool UpdatingPreview()
    {
      base.UpdatingPreview();
      ProductDetailsWebpage productPage = (ProductDetailsWebpage) PreviewPage;

	  if(IsFirstUpdate)
	  {
		  TaskTitle = PleaseSelectTitle;
	  }
	  else if(productPage.CurrentProductId == currentProductId)
	  {
		  return false;
	  }

      productPage.CurrentProductId = currentProductId;

      ZalmeLin.ProductManagement.Product currentProduct = productPage.CurrentProduct;
      // A null product, for example when the id matches nothing, falls back to the please-select
      // prompt.
      TaskTitle = 
        currentProduct == null?
          PleaseSelectTitle
        : ResourceCollection
            .FormatString("#title_preview_product", currentProduct.Name);

        return true;
    }

    private string PleaseSelectTitle 
    { 
      get 
      {
        return ResourceCollection.RequireString("#title_please_select_product"); 
      }
    }
    
  }
}
