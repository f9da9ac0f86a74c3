/*
 * Declares the contracts for moving a website onto another template. Switch receives the website
 * and the target template descriptor. Destination pages and blocks are created by pattern name,
 * and blocks are marked or tested for whether they came from the source page or were generated by
 * the destination page. A merger is found per block, and messages record blocks that could not be
 * moved.
 */
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
	public enum SwitchMessagesTypes
	{
		/// <summary>
		/// The two message kinds cover blocks that cannot be moved, either because they are unique
		/// or because they hold data. AddMessage pairs one kind with the block concerned.
		/// </summary>
		CannotMoveUniqueBlock	= 0,
		CannotMoveDataBlock		= 1
	}

	public interface IContentBlockMerger
	{
		void Merge( ZalmeLin.TemplateManagement.Cms.IContentBlock content, ZalmeLin.TemplateManagement.Cms.IWebpage result );
	}

	public interface ITemplateSwitcher
	{
		bool IsGeneratedByDestinationPage( ZalmeLin.TemplateManagement.Cms.IContentBlock block );
		void MarkAsBlockFromSourcePage( ZalmeLin.TemplateManagement.Cms.IContentBlock block );
		void Switch( ZalmeLin.TemplateManagement.Cms.IWebsite website, ZalmeLin.TemplateManagement.ITemplateDescriptor newTemplateDescriptor );
		/// <summary>
		/// Each block gets its own IContentBlockMerger, whose Merge then takes that block and the
		/// destination webpage.
		/// </summary>
		ZalmeLin.TemplateManagement.TemplateSwitching.IContentBlockMerger FindMergerFor( ZalmeLin.TemplateManagement.Cms.IContentBlock block );
		ZalmeLin.TemplateManagement.Cms.IContentBlock CreateDestinationContentBlock( string patternName );
		ZalmeLin.TemplateManagement.Cms.IWebpage CreateDestinationPage( string patternName );
		void AddMessage( ZalmeLin.TemplateManagement.TemplateSwitching.SwitchMessagesTypes type, ZalmeLin.TemplateManagement.Cms.IContentBlock block );
	}
}
