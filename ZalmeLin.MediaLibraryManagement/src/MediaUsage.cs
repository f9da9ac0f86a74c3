/*
 * A record's claim on one media file, identified by an id and the owning record's id. CreateNew
 * builds a usage with an id from the owner's library id service; SetFile must attach the file
 * before Duplicate or Remove, which both work through the file's usage collection.
 */
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement
{		
	public class MediaUsage : EntityObject, IMediaUsage
	{
		private string id;
		private IMediaFile file;
		private string mediaOwnerId;

		public MediaUsage()
		{
			
		}
		#region IMediaUsage Members

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public IMediaFile File
		{
			get
			{
				return file;
			}
		}

		/// <summary>
		/// Until this runs, File is null.
		/// </summary>
		internal void SetFile(IMediaFile file)
		{
			this.file = file;
		}

		public string MediaOwnerId
		{
			get
			{
				return mediaOwnerId;
			}
			set
			{
				mediaOwnerId = value;
			}
		}

		public IMediaUsage Duplicate(IMediaOwner mediaOwner)
		{
			// Creates a second usage of the same file for another owner.
			return file.Usages.AddNew(mediaOwner); 
		}

		public void Remove()
		{
			file.Usages.Remove(this);
		}

		#endregion


		internal static IMediaUsage CreateNew(IMediaOwner mediaOwner)
		{
			MediaUsage mediaUsage = new MediaUsage();
			mediaUsage.Id = mediaOwner.MediaLibrary.IdService.Create(typeof(MediaUsage));
			mediaUsage.MediaOwnerId = mediaOwner.MediaOwnerId;
			return mediaUsage;
		}
	}
}
