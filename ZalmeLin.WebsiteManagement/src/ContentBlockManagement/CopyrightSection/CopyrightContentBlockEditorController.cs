using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CopyrightSection
{
	public class CopyrightContentBlockEditorController : ContentBlockEditorTask
	{
		public CopyrightContentBlockEditorController()
		{
		}

		public CopyrightContentBlock CopyrightContentBlock
		{
			get
			{
				// This cast throws InvalidCastException when the inherited block is of another
				// type.
				return (CopyrightContentBlock)base.ContentBlock;
			}
		}

		public string Text
		{
			get 
			{			
				return CopyrightContentBlock.Text; 
			}
			set
			{
				CopyrightContentBlock.Text = value;
			}
		}

	}
}
