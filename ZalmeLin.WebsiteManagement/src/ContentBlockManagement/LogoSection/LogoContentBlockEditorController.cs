/*
 * Forwards the edited logo block's Text for binding; the cast throws InvalidCastException if the
 * task's block is not a LogoContentBlock.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.LogoSection
{
	public class LogoContentBlockEditorController : ContentBlockEditorTask
	{
		public LogoContentBlockEditorController() : base()
		{
		}

		public LogoContentBlock LogoContentBlock
		{
			get
			{
				return (LogoContentBlock)ContentBlock;
			}
		}

		public string Text
		{
			get
			{
				return LogoContentBlock.Text;
			}
			set
			{
				LogoContentBlock.Text = value;
			}
		}
	}
}
