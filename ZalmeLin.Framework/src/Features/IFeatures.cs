/*
 * Declares the application's feature set: factories and managers for data sources, uploads, media,
 * HTML and websites, plus FTP settings, product identity, icon, help file, registry key, licensed
 * item count and support request type. It also builds website editor task starts and has its own
 * Initialize.
 */
using System.Collections;
using System.Drawing;

namespace ZalmeLin.Framework.Features{
	using EditFlow;
	using DataSource;
	using SynchronizeService;
	using MediaLibraryService;
	using HtmlEditorService;

	public interface IFeatures{
		IDataSourceFactory DataSourceFactory {get;}
		IUploadOperationManager UploadOperationManager {get;}

		IMediaLibraryFeatures MediaLibraryFeatures{get;}
		/// <summary>
		/// Holds page types, not instances, for the new website wizard.
		/// </summary>
		System.Type[] CreateNewWebsiteWizardPages{get;}
		IHtmlFeatures HtmlFeatures{get;}
		WebsiteService.IWebsiteFeatures WebsiteFeatures{get;}
		FtpConnectionSettings FtpSettings{get;}

		ICollection WebsiteCoreTasks{get;}
		string ApplicationMutexName {get;}
		Icon ApplicationIcon {get;}
		string ApplicationHelpFileName {get;}
		string ManufactureName {get;}
		string DisplayProductName {get;}

		bool UseOnLineGallery{get;}
		string ProductName { get; }
		string ProductDirectoryPath { get; }
		string SoftwareRegistryKey { get; }
		bool HashInheritedFtpSettingsDialog { get; }
		int LicenseItemsNumber { get; }
		SupportRequestType SupportRequestType { get;}

		TaskStartInformationCollection CreateWebsiteEditorsTasks(object website);

		void Initialize();
	}
}
