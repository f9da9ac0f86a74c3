/*
 * Rewrites media usage id attributes in HTML using a map from old ids to new ids, for use when the
 * HTML is passed through XmlUtils.PrepareHtml.
 */
using System.Collections;
using ZalmeLin.Framework.HtmlEditorService;

namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaUsageIdsUpdater : DefaultHtmlOwner
	{
		private IDictionary oldUsagesIdsToNewUsagesIds;
		
		public MediaUsageIdsUpdater(IDictionary oldUsagesIdsToNewUsagesIds) 
		{
			this.oldUsagesIdsToNewUsagesIds = oldUsagesIdsToNewUsagesIds;
		}

		protected override void UpdateManagedAttributes()
		{
			string oldUsageId = CurrentAttributes[MediaUtils.MediaUsageIdAttributeName];
			// Ids that are missing from the map are kept as they are; the base class then handles
			// the remaining managed attributes.
			if (oldUsageId != null) 
			{
				string newUsageId = (string)oldUsagesIdsToNewUsagesIds[oldUsageId];
				CurrentAttributes[MediaUtils.MediaUsageIdAttributeName] = 
					(newUsageId != null) ? newUsageId : oldUsageId;
			}
			base.UpdateManagedAttributes();
		}

		
	}
}
