/*
 * Resolves local-preview paths: pages against the website's preview folder, and media files by
 * their local path against the media library's current files folder.
 */
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement.Paths
{
	public class LocalWebsitePath : AbstractWebsitePath
	{
		public LocalWebsitePath(Website website)
		{
			this.website = website;
		}

		public override string Base
		{
			get
			{
				return website.Files.PreviewFolder;
			}
		}

		protected override string GetMediaFilePath(IMediaFile mediaFile)
		{
			return mediaFile.LocalPath;
		}

		public override string MediaBase
		{
			get
			{
				return website.MediaLibrary.Location.FilesPath;
			}
		}

		private Website website;
	}
}
