using System;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.Features;
using ZalmeLin.TemplateManagement;
using ZalmeLin.Tests.WebsiteManagement;
using ZalmeLin.WebsiteManagement;

namespace ZalmeLin.Tests.MediaLibrary
{
	/// <summary>
	/// The website features of the website tests, with the program's ftp settings (the active website's),
	/// from which media links get their published address, and the media library's hyperlink registered.
	/// </summary>
	public class MediaWebsiteFeatures : WebsiteTestFeatures, IFeatures
	{
		FtpConnectionSettings IFeatures.FtpSettings
		{
			get { return WebsiteManager.Instance.ActiveWebsite.FtpSettings; }
		}
	}

	/// <summary>
	/// A new website made from the shipped template and made the active one, as the editors find it.
	/// </summary>
	public class TestWebsite
	{
		private static MediaWebsiteFeatures features;

		static TestWebsite()
		{
			features = new MediaWebsiteFeatures();
			features.Initialize();
			features.MediaLibraryFeatures.Initialize(features);
			FeatureSet.Initialize(features);
			string folder = Path.Combine(Path.GetTempPath(), "zl-website-tests");
			try
			{
				LocationUtils.Initialize(folder, folder, false);
			}
			catch (InvalidOperationException)
			{
				// already initialized by another test class
			}
			WebsiteTests.StageApplicationData();
		}

		public static Website Open()
		{
			FeatureSet.Initialize(features);
			FileUtils.SilentFolderDelete(new WebsiteFiles().BaseFolder);
			Website website = WebsiteManager.Instance.CreateUnpackedWebsite("Media Shop", TemplateManager.GetInstance().Templates.Default, "Art");
			WebsiteManager.Instance.SetActiveWebsite(website);
			return website;
		}

		public static void Close(Website website)
		{
			WebsiteManager.Instance.SetActiveWebsite(null);
			website.Close();
		}
	}
}
