/*
 * Editor task that exposes the category tree block's Title for binding. It casts the base
 * ContentBlock on every access, so a block of another type throws InvalidCastException.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CategoryTreeSection
{
	public class CategoryTreeContentBlockEditorController : ContentBlockEditorTask
	{
		public CategoryTreeContentBlockEditorController()
		{
		}

		public CategoryTreeContentBlock CategoryTreeContentBlock
		{
			get
			{
				return (CategoryTreeContentBlock)ContentBlock;
			}
		}

		public string Title
		{
			get 
			{			
				return CategoryTreeContentBlock.Title; 
			}
			set
			{
				CategoryTreeContentBlock.Title = value;
			}
		}

	}
}
