/*
 * Resolves paths for the published site. Media files go by their publish name under the media
 * folder of Base. Base is the local publish folder in local-test mode, or otherwise an HTTP
 * address built from the domain and the FTP publish directory.
 */
using System;
using System.Text;

using ZalmeLin.Framework.CommonUtils.Settings;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement.Paths
{
	public class PublishWebsitePath : AbstractWebsitePath
	{
		public PublishWebsitePath(Website website)
		{
			this.website = website;
		}
	
		public override string MediaBase
		{
			get
			{
				return Base + 
                    Website.MediaFolderName + "/";
			}
		}

		protected override string GetMediaFilePath(IMediaFile mediaFile)
		{
			return mediaFile.NameForPublish;
		}

		public override string Base
		{
			get
			{
				if(LocalTest)
				{
					return website.Files.PublishFolder;
				}
				else
				{
					StringBuilder buffer = new StringBuilder();

					buffer.Append("http://");
					buffer.Append(website.DomainName);
					buffer.Append("/");

					string[] foldersNames = Features.FtpSettings.PublishDirectory.Split(new char[]{'/'});

					foreach (string folderName in foldersNames)
					{
						if(folderName.Length != 0)
						{
							buffer.Append(folderName);
							buffer.Append("/");
						}
					}
					
					return buffer.ToString();
				}
			}
		}

		bool LocalTest
		{
			get
			{
				return SettingsUtils.ApplicationSettings.LocalTest;
			}
		}

		private Website website;
	}
}
