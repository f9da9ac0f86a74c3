/*
 * Editor task for a brands list block that reads and writes the view type straight through on the
 * edited block. The cast in BrandsContentBlock fails if the task's block is of another type.
 */
namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.BrandsSection
{
    public class BrandsListEditorController : ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow.ContentBlockEditorTask
    {
        public BrandsContentBlock BrandsContentBlock
        {
            get
            {
                return (BrandsContentBlock)ContentBlock;
            }
        }
        public BrandsListEditorController()
        {
        }

        public BrandsListViewType ViewType
        {
            get
            {
                return BrandsContentBlock.ViewType;
            }
            set
            {
                BrandsContentBlock.ViewType = value;
            }
        }
    }
}
