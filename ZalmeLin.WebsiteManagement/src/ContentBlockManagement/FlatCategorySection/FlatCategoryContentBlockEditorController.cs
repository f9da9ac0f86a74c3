/*
 * Editor task that exposes the flat category block's view type to the page, reading and writing it
 * straight through to the underlying block.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.FlatCategorySection
{
	public class FlatCategoryContentBlockEditorController: ContentBlockEditorTask
	{
		#region Constructors
		public FlatCategoryContentBlockEditorController()
		{			
		}
		#endregion

		#region Properties
		public FlatCategoryContentBlock FlatCategoryContentBlock
		{
			// The cast throws InvalidCastException if this task is attached to a block of another
			// type.
			get { return (FlatCategoryContentBlock)ContentBlock; }
		}
		public FlatCategoryView ViewType
		{
			get { return FlatCategoryContentBlock.ViewType; }
			set { FlatCategoryContentBlock.ViewType = value; }
		}
		#endregion
	}
}
