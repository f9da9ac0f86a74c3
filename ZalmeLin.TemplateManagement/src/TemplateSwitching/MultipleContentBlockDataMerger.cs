/*
 * Merges a block whose pattern may occur many times: it reuses the first unclaimed generated block
 * of the same pattern in the destination container, or else appends a new copy.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
	public class MultipleContentBlockDataMerger: AbstractLeafContentBlockMerger
	{
		public MultipleContentBlockDataMerger(ITemplateSwitcher switcher):base(switcher)
		{
			
		}

		protected override void DoMerge()
		{
			Cms.IContentBlockContainer parentBlock = FindDestinationContainer();
			if (parentBlock == null)
			{
				Switcher.AddMessage(SwitchMessagesTypes.CannotMoveDataBlock, SourceBlock);
				return;
			}

			Cms.IContentBlock destinationBlock = null;

			foreach (Cms.IContentBlock item in parentBlock.Children)
			{
				if (item.PatternName == SourceBlock.PatternName && 
					Switcher.IsGeneratedByDestinationPage(item))
				{
					destinationBlock = item;
					break;
				}
			}

			// Unmarking the reused block keeps it from deletion and stops the next source block of
			// this pattern from claiming it; two source blocks against one generated block fill it
			// and then append one new block.
			if (destinationBlock != null)
			{
				MergeBlockData(SourceBlock, destinationBlock);
				Switcher.MarkAsBlockFromSourcePage(destinationBlock);
			}
			else
			{
				parentBlock.Children.Add(CreateMergedContentBlock(SourceBlock));
			}
		}
	}
}
