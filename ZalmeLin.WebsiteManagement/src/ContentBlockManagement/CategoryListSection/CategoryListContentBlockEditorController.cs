/*
 * Editor task for a category list block that passes the categories view type straight through to
 * the edited block. The cast in CategoryListContentBlock fails if the task's block is of another
 * type.
 */
namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CategoryListSection
{
    public class CategoryListContentBlockEditorController : ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow.ContentBlockEditorTask
    {
      public CategoryListContentBlock CategoryListContentBlock
      {
        get
        {
          return (CategoryListContentBlock) ContentBlock;
        }
      }

      public CategoryListView CategoriesViewType
      {
        get
        {
          return CategoryListContentBlock.CategoriesViewType;
        }
        set
        {
          CategoryListContentBlock.CategoriesViewType = value;
        }
      }

        public CategoryListContentBlockEditorController()
        {
        }
    }
}
