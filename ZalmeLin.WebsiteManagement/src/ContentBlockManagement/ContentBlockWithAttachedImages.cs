/*
 * Base for content blocks that own media. It implements IMediaOwner, using the block's XsltId as
 * the owner id and the website's media library. It gathers the media usage ids still in use
 * through the overridable CollectAliveMediaUsages, and passes itself to a library editing scope
 * that removes dead usages. Before editing, it builds a CMS context in editing mode and lets
 * subclasses refresh their managed HTML through PrepareManagedHtmlTextToEdit.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.MediaLibraryService;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.Framework.CmsService;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ContentBlockWithAttachedImages : ContentBlock, IMediaOwner
	{
		public ContentBlockWithAttachedImages()
		{
		}

		#region IMediaOwner Members
				
		/// <summary>
		/// Implements IMediaOwner interface
		/// </summary>
		public string MediaOwnerId
		{
			get
			{
				return this.XsltId;
			}
		}

		/// <summary>
		/// Implements IMediaOwner interface
		/// </summary>
		public IMediaLibrary MediaLibrary
		{
			get
			{
				Website website = Website;
				return website == null ? null : website.MediaLibrary;
			}
		}
		
		protected virtual void CollectAliveMediaUsages(MediaUsageIdCollection mediaUsagesIds)
		{
		}
		

		public string DuplicateMediaUsages(string htmlText)
		{
			return MediaUtils.DuplicateMediaUsage(htmlText, this);
		}

		public void RemoveDeadUsages()
		{
			using (IMediaLibraryEditingScope editingScope = this.MediaLibrary.CreateEditingScope())
			{
				editingScope.RemoveDeadUsages(this);
			}
		}

		public MediaUsageIdCollection AliveMediaUsageIds
		{
			get 
			{
				// Builds a new collection on each read. The base hook adds nothing, so only
				// subclass overrides contribute ids.
				MediaUsageIdCollection mediaUsageIds = new MediaUsageIdCollection();				
				CollectAliveMediaUsages(mediaUsageIds);
				return mediaUsageIds;
			}
		}

		#endregion

		public override void NotifyBeforeEdit()
		{
			base.NotifyBeforeEdit();

			this.PrepareManagedHtmlTextToEdit(Features.WebsiteFeatures.CreateCmsGeneratorContext(GenerationMode.ForEditing));
		}


		protected virtual void PrepareManagedHtmlTextToEdit(ICmsGeneratorContext cmsGenerationContext)
		{						
		}
	
	}
}
