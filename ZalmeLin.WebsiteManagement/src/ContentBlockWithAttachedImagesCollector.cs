/*
 * Gathers media-owning content blocks that are not shared into a sorted map keyed by block id, and
 * walks into every page's content to find them. When an id is already in the map, the block gets a
 * fresh id first, so each block ends up under its own unique key.
 */
using System;
using System.Collections;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;

namespace ZalmeLin.WebsiteManagement
{
	public class ContentBlockWithAttachedImagesCollector: IContentBlockHandler, IWebpageHandler
	{
		#region Ctor
		public ContentBlockWithAttachedImagesCollector()
		{
			
		}
		#endregion

		#region	IContentBlockHandler Members

		public bool Handle(IContentBlock block)
		{
			if (block is IMediaOwner  && !(block is AbstractSharedContentBlock))
			{
				if (ids.Contains(block.Id))
				{				
					((ContentBlock)block).Id = NamingUtils.CreateId();
				}
				ids.Add(block.Id, block);
			}
			return true;
		}
		#endregion

		#region	IWebpageHandler Members
		public bool Handle(IWebpage page)
		{
			page.Content.Traverse(this);
			return true;
		}
		#endregion
		/// <summary>
		/// Keys are block ids and values are the blocks. SortedList keeps the entries ordered by
		/// id.
		/// </summary>
		private IDictionary ids = new SortedList();
		public IDictionary Ids
		{
			get{ return ids;}
		}
	}
}
