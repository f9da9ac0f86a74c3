/*
 * Base class for merging a single non-container content block from a source page into a newly
 * built destination page. Merge stores the source block and the destination page in fields, then
 * calls the subclass's DoMerge. DoMerge uses the protected helpers to locate a destination
 * container or an existing block, and to copy or create blocks through the switcher. Because that
 * state is held per instance, each Merge call must finish before the next one on the same merger.
 */
using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
	public abstract class AbstractLeafContentBlockMerger: IContentBlockMerger
	{
		private ITemplateSwitcher switcher;
        private Cms.IContentBlock sourceBlock;
		private Cms.IWebpage result;
		
		public AbstractLeafContentBlockMerger(ITemplateSwitcher switcher)
		{
			this.switcher = switcher;
		}

		public void Merge(Cms.IContentBlock sourceBlock, Cms.IWebpage result)
		{
			this.sourceBlock = sourceBlock;
			this.result = result;
			DoMerge();
		}

		protected Cms.IContentBlock SourceBlock
		{
			get
			{
				return sourceBlock;
			}
		}

		protected void MergeBlockData(Cms.IContentBlock sourceBlock, Cms.IContentBlock destinationBlock)
		{
			sourceBlock.OperationsProperties.SimpleCopyTo(destinationBlock);
		}

		protected Cms.IContentBlock CreateMergedContentBlock(Cms.IContentBlock sourceBlock)
		{
			Cms.IContentBlock merged = switcher.CreateDestinationContentBlock(sourceBlock.PatternName);
			MergeBlockData(sourceBlock, merged);
			return merged; 
		}

		public ITemplateSwitcher Switcher
		{
			get
			{
				return switcher;
			}
		}

		protected abstract void DoMerge();

		/// <summary>
		/// Searches the whole destination page content, not one container, for a block with the
		/// source block's pattern name.
		/// </summary>
		protected Cms.IContentBlock FindDestinationContentBlock()
		{
			return result.Content.FindContentBlockByPatternName(sourceBlock.PatternName);
		}

		protected IContentBlockPattern DestinationPattern
		{
			get
			{
				return result.Template.ContentBlockPatterns[sourceBlock.PatternName];
			}
		}

		/// <summary>
		/// Picks the location registered for the source's parent container id, else the pattern's
		/// default location; returns null when neither exists or that container id is not on the
		/// destination page, and throws when the id names a block that is not a container.
		/// </summary>
		protected Cms.IContentBlockContainer FindDestinationContainer()
		{
			string containerId = sourceBlock.Parent.Id;
			IContentBlockPattern destinationPattern = result.Template.ContentBlockPatterns[sourceBlock.PatternName];
			TemplateManagement.Layout.ContentBlockLocationCollection locations = 
				destinationPattern.TemplateLayoutInformation.AvaliableLocations;
			ZalmeLin.TemplateManagement.Layout.ContentBlockLocation blockLocation = locations.GetLocationByContainerId(containerId);
			if (blockLocation == null)
			{
				blockLocation = locations.DefaultLocation;
			}
			if (blockLocation == null)
			{
				return null;
			}

			Cms.IContentBlock block = result.Content.FindContentBlockById(blockLocation.ContainerId);
			if (block == null)
			{
				return null;
			}
			
			if (!(block is Cms.IContentBlockContainer))
			{
				throw new InvalidOperationException("Content block container expected. Id \"" + blockLocation.ContainerId + "\".");
			}

			return (Cms.IContentBlockContainer)block;
		}
	}
}
