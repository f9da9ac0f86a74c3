/*
 * Runs each category description that is not empty through ConvertText and saves the category,
 * reporting progress against the total category count.
 */
using ZalmeLin.ProductManagement;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.PatchManagement.Patches.UniWebsite
{
    public class CategoryConvertOperation : AbstractConvertOperation
    {
        protected override void PerformOperation()
        {
            Category[] allCategories = Catalogue.ActiveInstance.AllCategories;
            int idx = 0;
            foreach (Category category in allCategories)
            {
                // Empty descriptions are skipped without saving and without advancing idx.
                if (category.Description == string.Empty)
                {
                    continue;
                }

                category.Description = ConvertText(category.Description);
                category.Save(true);
                NotifyProgress(string.Format("Category {0}", category.Name), idx, allCategories.Length);
                idx++;
            }
        }
    }
}
