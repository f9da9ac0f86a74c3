/*
 * Answers every IFeatures member with a fixed blank value, so code that reads the features runs in
 * a designer without an initialized application. Service members return null, strings are empty,
 * flags are false and the count is zero. Initialize does nothing, so calling it or not changes no
 * answer.
 */
using System;
using System.Collections;
using System.Drawing;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.Framework.WebsiteService;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Features used while forms and controls are open in a designer, where no application has
	/// initialized the <see cref="FeatureSet"/>. It offers no services.
	/// </summary>
	public class DesingTimeFeatures : IFeatures
	{
		public DesingTimeFeatures()
		{
		}

		#region IFeatures Members

		/// <summary>
		/// Null, like the other service properties here, so code that can run in a designer has to
		/// test for it before use.
		/// </summary>
		public IDataSourceFactory DataSourceFactory
		{
			get { return null; }
		}

		public IUploadOperationManager UploadOperationManager
		{
			get { return null; }
		}

		public IMediaLibraryFeatures MediaLibraryFeatures
		{
			get { return null; }
		}

		public Type[] CreateNewWebsiteWizardPages
		{
			// Each read returns a fresh empty array, and so do the other collection members, so
			// callers can iterate or fill one without affecting the next read.
			get { return new Type[0]; }
		}

		public IHtmlFeatures HtmlFeatures
		{
			get { return null; }
		}

		public IWebsiteFeatures WebsiteFeatures
		{
			get { return null; }
		}

		public FtpConnectionSettings FtpSettings
		{
			get { return null; }
		}

		public ICollection WebsiteCoreTasks
		{
			get { return new ArrayList(); }
		}

		public string ApplicationMutexName
		{
			// This is the only non-blank answer. GetType gives the runtime type, so a subclass
			// gets a mutex name from its own full name.
			get { return GetType().FullName; }
		}

		public Icon ApplicationIcon
		{
			get { return null; }
		}

		public string ApplicationHelpFileName
		{
			get { return string.Empty; }
		}

		public string ManufactureName
		{
			get { return string.Empty; }
		}

		public string DisplayProductName
		{
			get { return string.Empty; }
		}

		public bool UseOnLineGallery
		{
			get { return false; }
		}

		public string ProductName
		{
			get { return string.Empty; }
		}

		public string ProductDirectoryPath
		{
			get { return string.Empty; }
		}

		public string SoftwareRegistryKey
		{
			get { return string.Empty; }
		}

		public bool HashInheritedFtpSettingsDialog
		{
			get { return false; }
		}

		public int LicenseItemsNumber
		{
			get { return 0; }
		}

		public SupportRequestType SupportRequestType
		{
			// default gives the enum's zero value, whichever member that is.
			get { return default(SupportRequestType); }
		}

		public TaskStartInformationCollection CreateWebsiteEditorsTasks(object website)
		{
			return new TaskStartInformationCollection();
		}

		public void Initialize()
		{
		}

		#endregion
	}
}
