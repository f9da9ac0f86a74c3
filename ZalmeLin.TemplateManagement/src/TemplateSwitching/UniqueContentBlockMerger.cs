/*
 * Merges a block whose pattern appears at most once on a page.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
    public class UniqueContentBlockMerger : AbstractLeafContentBlockMerger
    {
        public UniqueContentBlockMerger(ITemplateSwitcher switcher)
            : base(switcher)
        {
        }

        protected override void DoMerge()
        {
            Cms.IContentBlockContainer parentBlock = FindDestinationContainer();
            Cms.IContentBlock destinationBlock = FindDestinationContentBlock();

            // When the destination container keeps a fixed order and the destination page already
            // has a block of this pattern, that block is unmarked so it is not deleted and
            // receives the source data.
            if (parentBlock != null &&
                parentBlock.Pattern.TemplateLayoutInformation.ContentConstrains ==
                    ZalmeLin.TemplateManagement.Layout.ContentConstrains.FixedOrder &&
                    destinationBlock != null)
            {
                Switcher.MarkAsBlockFromSourcePage(destinationBlock);
                MergeBlockData(SourceBlock, destinationBlock);
                return;
            }

            // Otherwise a new copy is appended only if the destination pattern allows adding and a
            // container was found; if not, the block is reported as not movable.
            if (DestinationPattern.AllowAddRemove && parentBlock != null)
            {
                parentBlock.Children.Add(CreateMergedContentBlock(SourceBlock));
            }
            else
            {
                Switcher.AddMessage(SwitchMessagesTypes.CannotMoveUniqueBlock, SourceBlock);
            }

        }
    }
}
