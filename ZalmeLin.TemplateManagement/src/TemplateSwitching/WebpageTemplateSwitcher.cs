/*
 * Switches one page at a time: it builds a blank destination page of the same pattern, merges the
 * source content into it, and moves the result into the source page.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
    /// <summary>
    /// Control the process of switching.
    /// </summary>
    public class WebpageTemplateSwitcher : IWebpageHandler
    {
        private TemplateManagement.TemplateSwitching.ITemplateSwitcher switcher;
        private LeafBlocksRegistry blockRegistry = new LeafBlocksRegistry();

        public WebpageTemplateSwitcher(TemplateManagement.TemplateSwitching.ITemplateSwitcher switcher)
        {
            this.switcher = switcher;
        }

        public bool Handle(IWebpage page)
        {
            Cms.IWebpage result = switcher.CreateDestinationPage(page.PatternName);
            // The registry is cleared and refilled from the new page, so it lists only that page's
            // generated leaf blocks while the mergers claim them.
            blockRegistry.Reset();
            result.Content.Traverse(blockRegistry);
            IContentBlockMerger merger = switcher.FindMergerFor(page.Content);
            merger.Merge(page.Content, result);
            page.Content = result.Content;
            // Runs after the merge, so blocks reused by mergers have already been unregistered and
            // survive.
            blockRegistry.DeleteBlocksFromPage();
            return true;
        }

        public bool IsGeneratedByDestinationPage(Cms.IContentBlock block)
        {
            return blockRegistry.Contains(block);
        }

        public void MarkAsBlockFromSourcePage(Cms.IContentBlock block)
        {
            blockRegistry.UnRegistry(block);
        }
    }
}
