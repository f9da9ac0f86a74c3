/*
 * Merges a container block by handing each child to the merger the switcher picks for it, so
 * nested containers recurse until leaf blocks reach a leaf merger.
 */
namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
	public class ContainerMerger: IContentBlockMerger
	{
		private TemplateSwitching.ITemplateSwitcher switcher;

		public ContainerMerger(ITemplateSwitcher switcher)
		{
			this.switcher = switcher;
		}
		
		public void Merge(Cms.IContentBlock sourceBlock, Cms.IWebpage result)
		{
			// The cast relies on FindMergerFor choosing this merger only for container patterns.
			Cms.IContentBlockContainer sourceContainer = (Cms.IContentBlockContainer)sourceBlock;
			foreach (Cms.IContentBlock block in sourceContainer.Children)
			{
				IContentBlockMerger merger = switcher.FindMergerFor(block);
				merger.Merge(block, result);
			}
		}
	}
}
