/*
 * Tracks the leaf blocks of a freshly built destination page: Handle registers every non-container
 * block during traversal, and mergers unregister the blocks they reuse. DeleteBlocksFromPage then
 * removes the remaining ones whose pattern allows removal.
 */
using System.Collections;

using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
	public class LeafBlocksRegistry: IContentBlockHandler
	{
		ArrayList blocks = new ArrayList();

		#region IContentBlockHandler Members

		public bool Handle(IContentBlock block)
		{
			if (!block.Pattern.CoreLayoutInformation.Container)
			{
				blocks.Add(block);
			}

			return true;
		}

		#endregion

		public void Reset()
		{
			blocks.Clear();
		}

		public bool Contains(IContentBlock block)
		{
			return blocks.Contains(block);
		}

		public void UnRegistry(IContentBlock block)
		{
			blocks.Remove(block);
		}

		public void DeleteBlocksFromPage()
		{
			foreach(IContentBlock block in this.blocks)
			{
				if (block.Pattern.AllowAddRemove)
				{
					block.Remove();
				}
			}
		}
	}
}
