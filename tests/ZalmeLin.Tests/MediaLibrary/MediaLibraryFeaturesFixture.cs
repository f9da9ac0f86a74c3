using System;
using System.Collections;
using System.Drawing;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.Framework.WebsiteService;
using ZalmeLin.MediaLibraryManagement;

namespace ZalmeLin.Tests.MediaLibrary
{
	/// <summary>
	/// The features the media library asks the program for (data source factory and media library
	/// features), set up as the program's Initialize does; the rest as at design time (the html features
	/// load the website part's resolvers, which the tests don't build).
	/// </summary>
	public class MediaLibraryTestFeatures : IFeatures
	{
		private DesingTimeFeatures designTime = new DesingTimeFeatures();
		private DataSourceFactory dataSourceFactory;
		private MediaLibraryFeatures mediaLibraryFeatures;

		public static MediaLibraryFeatures Install()
		{
			MediaLibraryTestFeatures features = new MediaLibraryTestFeatures();
			features.Initialize();
			FeatureSet.Initialize(features);
			return features.mediaLibraryFeatures;
		}

		public void Initialize()
		{
			dataSourceFactory = new DataSourceFactory();
			EntityUtils.RestoreBuiltInEntity(dataSourceFactory);
			mediaLibraryFeatures = new MediaLibraryFeatures();
		}

		public IDataSourceFactory DataSourceFactory { get { return dataSourceFactory; } }
		public IMediaLibraryFeatures MediaLibraryFeatures { get { return mediaLibraryFeatures; } }
		public IHtmlFeatures HtmlFeatures { get { return designTime.HtmlFeatures; } }
		public IUploadOperationManager UploadOperationManager { get { return designTime.UploadOperationManager; } }
		public Type[] CreateNewWebsiteWizardPages { get { return designTime.CreateNewWebsiteWizardPages; } }
		public IWebsiteFeatures WebsiteFeatures { get { return designTime.WebsiteFeatures; } }
		public FtpConnectionSettings FtpSettings { get { return designTime.FtpSettings; } }
		public ICollection WebsiteCoreTasks { get { return designTime.WebsiteCoreTasks; } }
		public string ApplicationMutexName { get { return designTime.ApplicationMutexName; } }
		public Icon ApplicationIcon { get { return designTime.ApplicationIcon; } }
		public string ApplicationHelpFileName { get { return designTime.ApplicationHelpFileName; } }
		public string ManufactureName { get { return designTime.ManufactureName; } }
		public string DisplayProductName { get { return designTime.DisplayProductName; } }
		public bool UseOnLineGallery { get { return designTime.UseOnLineGallery; } }
		public string ProductName { get { return designTime.ProductName; } }
		public string ProductDirectoryPath { get { return designTime.ProductDirectoryPath; } }
		public string SoftwareRegistryKey { get { return designTime.SoftwareRegistryKey; } }
		public bool HashInheritedFtpSettingsDialog { get { return designTime.HashInheritedFtpSettingsDialog; } }
		public int LicenseItemsNumber { get { return designTime.LicenseItemsNumber; } }
		public SupportRequestType SupportRequestType { get { return designTime.SupportRequestType; } }
		public TaskStartInformationCollection CreateWebsiteEditorsTasks(object website) { return designTime.CreateWebsiteEditorsTasks(website); }

		/// <summary>
		/// A new empty folder for one website's media library.
		/// </summary>
		public static string NewWebsiteFolder()
		{
			string folder = Path.Combine(Path.Combine(Path.GetTempPath(), "zl-media-tests"), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}
	}

	/// <summary>
	/// A page or product that uses media of the library.
	/// </summary>
	public class TestMediaOwner : IMediaOwner
	{
		private string id;
		private IMediaLibrary library;

		public TestMediaOwner(string id, IMediaLibrary library)
		{
			this.id = id;
			this.library = library;
		}

		public string MediaOwnerId { get { return id; } }
		public IMediaLibrary MediaLibrary { get { return library; } }
		public MediaUsageIdCollection AliveMediaUsageIds { get { return new MediaUsageIdCollection(); } }
		public void RemoveDeadUsages() { }
	}
}
