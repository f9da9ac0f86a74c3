/*
 * Base feature set that subclasses complete with website features, product names, FTP settings,
 * icon and help file. Initialize builds the shared services: a data source factory with built-in
 * entities restored, HTML features, media library and website features, and the pages editor core
 * task. DataSourceFactory, MediaLibraryFeatures and WebsiteFeatures throw until Initialize has
 * run, while HtmlFeatures just returns null. The upload operation chain is built lazily on first
 * read, and name-based values derive from ManufactureName and ProductName.
 */
using System;
using System.Collections;
using System.Drawing;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.WebsiteService;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.EntityFlow;

using ZalmeLin.WebsiteManagement.WebsitePagesEditor;
using ZalmeLin.Integration;
using ZalmeLin.Integration.Operations;
using ZalmeLin.LogicManagement.CreateNewWebsiteWizard;
using ZalmeLin.MediaLibraryManagement;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.HtmlEditor;

namespace ZalmeLin.Framework.Features.Implementation
{
	/// <summary>
	/// Summary description for AbstractFeatures.
	/// </summary>
	public abstract class AbstractFeatures : IFeatures
	{
		/// <summary>
		/// Set by Initialize; uploadOperationManager is instead created lazily by its property.
		/// </summary>
		private DataSourceFactory dataSourceFactory = null;
		private IUploadOperationManager uploadOperationManager = null;
		private IHtmlFeatures htmlFeatures = null;
		private IMediaLibraryFeatures mediaLibraryFeatures = null;
		private IWebsiteFeatures websiteFeatures = null;

		public AbstractFeatures()
		{
		}

		public IDataSourceFactory DataSourceFactory 
		{
			get 
			{
				if (dataSourceFactory == null) 
				{
					throw new Exception("AbstractFeatures.DataSourceFactory does not initialized.");
				}
				return dataSourceFactory;
			}
		}

		/// <summary>
		/// Exposed read-only as ICollection; Initialize adds one WebsitePagesEditorTask per call.
		/// </summary>
		private ArrayList websiteCoreTasks = new ArrayList();
		public ICollection WebsiteCoreTasks
		{
			get 
			{
				return websiteCoreTasks;
			}
		}
		
		protected void AddWebsiteCoreTask(ITask task)
		{
			websiteCoreTasks.Add(task);
		}

		protected abstract IWebsiteFeatures CreateWebsiteFeatures();

		#region IFeatures Members
		/// <summary>
		/// Built on first read and cached. Five operations are added in this order: license check,
		/// template images, website pages, file preparation, FTP publish. Their fractional
		/// arguments add up to 1.0 (0.02 + 0.1 + 0.05 + 0.08 + 0.75).
		/// </summary>
		public IUploadOperationManager UploadOperationManager
		{
			get
			{

				if (uploadOperationManager == null)
				{
					uploadOperationManager = new UploadOperationManager();

					//registrate licensing operation
					uploadOperationManager.Add(
						new CheckLicenseOperation(
							uploadOperationManager,
							"Starting Update",
							"Validating website information...",
							0.02
						)
					);

					//registrate work with template
					uploadOperationManager.Add(
						new PreparingTemplateImagesOperation(
							uploadOperationManager,
							"Starting Update",
							"Preparing template for publishing...",
							0.1
						)
					);

					//registrate work with website pages
					uploadOperationManager.Add(
						new PreparingWebsitePagesOperation(
							uploadOperationManager,
							"Starting Update",
							"Preparing website pages for publishing...",
							0.05
						)
					);

					//registrate preparing files operation
					uploadOperationManager.Add(
						new PreparingFileOperation(
							uploadOperationManager,
							"Starting Update",
							"Preparing files for upload...",
							0.08
						)
					);

					//registrate ftp publishing operation
					uploadOperationManager.Add(
						new PublishFilesByFtpOperation(
							uploadOperationManager,
							"Website Update",
							"Connecting to the publishing server...",
							0.75
						)
					);
				}

				return uploadOperationManager;
			}
		}
		#endregion

		public IMediaLibraryFeatures MediaLibraryFeatures
		{
			get
			{
				if (mediaLibraryFeatures == null)
				{
					// Thrown before Initialize has set the field.
					throw new NullReferenceException("MediaLibraryFeatures");
				}
				return mediaLibraryFeatures;
			}
		}

		public IWebsiteFeatures WebsiteFeatures
		{
			get
			{
				if (websiteFeatures == null)
				{
					throw new NullReferenceException("WebsiteFeatures");
				}
				return websiteFeatures;
			}
		}

		/// <summary>
		/// Unlike its neighbours this does not throw; it returns null before Initialize.
		/// </summary>
		public IHtmlFeatures HtmlFeatures
		{
			get
			{
				return htmlFeatures;
			}
		}

		/// <summary>
		/// A new array on each read, in wizard order; subclasses may override to change the pages.
		/// </summary>
		public virtual Type[] CreateNewWebsiteWizardPages
		{
			get
			{
				return new Type[] { typeof(StartScreenPart), 
									  typeof(SelectWebsiteTemplatePart), 
									  typeof(CreateWebsitePart) };
			}
		}
		#region Properties

		/// <summary>
		/// Follows ManufactureName, so an override there also changes this name, e.g. 'M' gives
		/// 'M_Application'.
		/// </summary>
		public string ApplicationMutexName
		{
			get
			{
				return ManufactureName + "_Application";
			}
		}

		public virtual string ManufactureName
		{
			get
			{
				return "ZaltaTia";
			}
		}

		/// <summary>
		/// Gets name of the product
		/// </summary>
		public abstract string ProductName {get ;}

		public abstract SupportRequestType SupportRequestType { get; }
		/// <summary>
		/// Gets name of the product for displaying in captions,
		/// headers and other textual place
		/// </summary>
		public abstract string DisplayProductName { get;}

		public virtual bool UseOnLineGallery
		{
			get
			{
				return true;
			}
		}

		public abstract FtpConnectionSettings FtpSettings { get; }

		public virtual bool HashInheritedFtpSettingsDialog
		{
			get
			{
				return false;
			}
		}

		public virtual int LicenseItemsNumber
		{
			get
			{
				return 0;
			}
		}

		public abstract Icon ApplicationIcon { get;}

		public abstract string ApplicationHelpFileName { get;}

		/// <summary>
		/// With manufacturer 'M' and product 'P' this gives 'M\P', and SoftwareRegistryKey below
		/// gives 'SOFTWARE\M\P'.
		/// </summary>
		public virtual string ProductDirectoryPath
		{
			get
			{
				return ManufactureName + "\\" + ProductName;
			}
		}

		public virtual string SoftwareRegistryKey
		{
			get
			{
				return "SOFTWARE\\" + ManufactureName + "\\" + ProductName;
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// The data source factory is created first because RestoreBuiltInEntity receives it; media
		/// library and website features are then initialized with this object.
		/// </summary>
		public virtual void Initialize()
		{
			dataSourceFactory = new DataSourceFactory();
			EntityUtils.RestoreBuiltInEntity(dataSourceFactory);

			htmlFeatures = new HtmlEditor.HtmlFeatures();

			mediaLibraryFeatures = new MediaLibraryFeatures();
			mediaLibraryFeatures.Initialize(this);

			websiteFeatures = CreateWebsiteFeatures();
			websiteFeatures.Initialize(this);

			
			AddWebsiteCoreTask(new WebsitePagesEditorTask());
		}
		/// <summary>
		/// The argument must be a Website: anything else throws InvalidCastException at the cast,
		/// and null fails when its catalogues are read.
		/// </summary>
		public TaskStartInformationCollection CreateWebsiteEditorsTasks(object website)
		{
			TaskStartInformationCollection tasksStarts = new TaskStartInformationCollection();

			CollectWebsiteEditorsTasks(tasksStarts, (Website)website);

			return tasksStarts;
		}
		/// <summary>
		/// Adds four start entries: the pages editor on the website itself and catalogue editors on
		/// its product, order and report catalogues; override to change the set.
		/// </summary>
		protected virtual void CollectWebsiteEditorsTasks(TaskStartInformationCollection tasksStarts, Website website)
		{
			tasksStarts.Add(new TaskStartInformation(new WebsitePagesEditorTask(), website));
			tasksStarts.Add(new TaskStartInformation(new ZalmeLin.ProductManagement.CatalogueEditor.CatalogueEditorTask(), website.ProductCatalogue));
			tasksStarts.Add(new TaskStartInformation(new ZalmeLin.OrderManagement.OrderCatalogueEditor.OrderCatalogueEditorTask(), website.OrderCatalogue));
			tasksStarts.Add(new TaskStartInformation(new ZalmeLin.ReportManagement.ReportCatalogueEditor.ReportCatalogueEditorTask(), website.ReportCatalogue));
		}
		#endregion public methods
	}
}
