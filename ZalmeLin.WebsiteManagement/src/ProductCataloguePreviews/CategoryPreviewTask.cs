/*
 * Previews the store's category page for one chosen category and keeps the task title in step with
 * it. Setting CategoryId marks the preview out of date. The next UpdatingPreview pushes the id
 * into the CategoryWebpage and retitles the task with the category's name. If the page already
 * shows that id, nothing is redrawn.
 */
using System.ComponentModel;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement.ProductGroupEditor;

namespace ZalmeLin.WebsiteManagement.ProductCataloguePreviews
{
  public class CategoryPreviewTask : CataloguePreviewTask, ICategoryPreviewTask
  {
    public CategoryPreviewTask()
    {
      InitializeComponent();
    }

    protected override Webpage FindPreviewPage()
    {
      return Website.GetCategoryPage();
    }

	protected override string DefaultTitleKey
	{
		get
		{
			return "#title_preview_category_default";
		}
	}

    private void InitializeComponent()
    {
    }

    private int currentCategoryId = 0;
    /// <summary>
    /// Each assignment calls OutOfDate, even when the id is unchanged, so the preview is queued for
    /// refresh.
    /// </summary>
    public int CategoryId
    {
      get { return currentCategoryId; }
      set
      {
        currentCategoryId = value;
        OutOfDate();
      }
    }

    /// <summary>
    /// Returns false to skip redrawing and true once the page and title are updated. On the first
    /// update the id comparison is skipped, so the page is always populated once.
    /// </summary>
    protected override bool UpdatingPreview()
    {
      base.UpdatingPreview();
      CategoryWebpage categoryPage = (CategoryWebpage) PreviewPage;

	  if(IsFirstUpdate)
	  {
		  TaskTitle = PleaseSelectTitle;
	  }
	  else if(categoryPage.CurrentCategoryId == currentCategoryId)
	  {
		  return false;
	  }

      categoryPage.CurrentCategoryId = currentCategoryId;
      ZalmeLin.ProductManagement.Category currentCategory = categoryPage.CurrentCategory;
      // A missing category, such as the initial id 0 if no category has that id, gives the
      // please-select prompt rather than a formatted name.
      TaskTitle = 
        currentCategory == null?
          PleaseSelectTitle
        : ResourceCollection
            .FormatString("#title_preview_category", currentCategory.Name);
      return true;
    }

    private string PleaseSelectTitle 
    { 
      get 
      {
        return ResourceCollection.RequireString("#title_please_select_category"); 
      }
    }
    
  }
}
