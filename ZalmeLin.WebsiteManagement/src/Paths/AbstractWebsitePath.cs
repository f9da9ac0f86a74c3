/*
 * Base for resolvers that turn relative media and page references into absolute ones by prefixing
 * a base that subclasses supply.
 */
using System;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement.Paths
{
	public abstract class AbstractWebsitePath : IWebsitePath
	{
		public abstract string MediaBase
		{
			get;
		}

		public string GetMediaFileAbsolutePath(IMediaFile mediaFile)
		{
			string mediaFilePath = GetMediaFilePath(mediaFile);

			// Values with a colon or a rooted path are kept. Others are plainly appended, so
			// MediaBase must end with a separator: C:\Media\ plus img\a.jpg gives
			// C:\Media\img\a.jpg.
			if(mediaFilePath.IndexOf(":") >= 0 || System.IO.Path.IsPathRooted(mediaFilePath))
			{
				return mediaFilePath;
			}

			return MediaBase + mediaFilePath;
		}
		protected abstract string GetMediaFilePath(IMediaFile mediaFile);

		public abstract string Base
		{
			get;
		}

		public string GetWebpageAbsolutePath(string relativeUri)
		{
			if(relativeUri.IndexOf(":") >= 0)
			{
				return relativeUri;
			}

			return Base + relativeUri;
		}

		public Uri BaseUri
		{
			get
			{
				return new Uri(Base);
			}
		}
	}
}
