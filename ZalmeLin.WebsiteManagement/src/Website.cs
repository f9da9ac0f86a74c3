/*
 * Represents one stored site and ties together its page tree, design template, license,
 * catalogues, media library, password and search settings. Loading ends in OnLoaded, which
 * rebuilds the file layout from the stored entry and calls FinalInitialize to open the media
 * library and build the product, order and report catalogues. Activate then sets those catalogues
 * as the static active instances, and DeActivate, Close and Dispose undo this. Setting
 * TemplateInformation extracts or reuses a template, falling back to a compatible one. Each
 * template change copies template files into the preview folder and raises ResetWebsitePreview,
 * and each save drops media usages of content blocks that vanished since the previous store.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Net.Mail;
using System.Xml.Serialization;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Exceptions;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Password;
using ZalmeLin.Framework.Relations;
using ZalmeLin.OrderManagement;
using ZalmeLin.ProductManagement;
using ZalmeLin.Registration;
using ZalmeLin.ReportManagement;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.Exceptions;
using ZalmeLin.WebsiteManagement.Exceptions;
using ZalmeLin.WebsiteManagement.VerifyWebsitePassword;
using System.Collections;
using ZalmeLin.Framework.LongTimeOperations;

namespace ZalmeLin.WebsiteManagement
{
	public class Website : AbstractStorableEntityObject, IWebsite
	{
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (Website));
		/// <summary>
		/// Pattern names that GetPageByPatternName matches against Webpage.PatternName to locate
		/// the special pages of the tree.
		/// </summary>
		public static readonly string DetailsPagePatternName = "page-product-details";
		public static readonly string CategoryPagePatternName = "page-category";
		public static readonly string WebsiteMapPagePatternName = "page-website-map";
		public static readonly string ShoppingCartPagePatternName = "page-shopping-cart";
		public static readonly string FeedbackConfirmPagePatternName = "page-feedback-confirmation";
		public static readonly string MediaFolderName = "media";

		private bool disposed = false;
		private bool allowSearchIndexing = true;
		private string name = string.Empty;
		private string websiteSearchTitle = string.Empty;
		private string websiteSearchDescription = string.Empty;
		private string websiteSearchKeywords = string.Empty;
		private string lastPublished = string.Empty;
		private string templateCategory = string.Empty;
		private string version = "1.0";
		private ILicense internalLicense = null;
		private ITemplate template = null;
		private Catalogue productCatalogue = null;
		private OrderCatalogue orderCatalogue = null;
		private Password websitePassword = null;
		private ReportCatalogue reportCatalogue = null;
		private RootWebpage rootPage = null;
		private SharedValuesCollection sharedValues = null;
		private TemplateInformation templateInformation = null;
		private WebsiteFiles files = null;
		private string zippedWebsiteFile = string.Empty;
        /// <summary>
        /// Content block id mapped to the block, as seen at the last load or save; OnSaved compares
        /// against it to find blocks that have since been removed.
        /// </summary>
        private IDictionary contentBlockIdToContentBlockUsedInLastStore = new SortedList();
		private FtpConnectionSettings ftpSettings = null;
		private IMediaLibrary mediaLibrary = null;

		public Website() : this(new WebsiteFiles())
		{}

		public Website(WebsiteFiles websitefiles)
		{
            // The path objects receive this instance before files is assigned, so they must not
            // read Files during construction.
            publishPath = new ZalmeLin.WebsiteManagement.Paths.PublishWebsitePath(this);
            localPath = new ZalmeLin.WebsiteManagement.Paths.LocalWebsitePath(this);
			files = websitefiles;

			websitePassword = new Password();
			sharedValues = new SharedValuesCollection();
			ftpSettings = FtpConnectionSettings.GetEmptyFTPConnectionSettings();
		}

		/// <summary>
		/// Runs Dispose when the object is finalized without an explicit Dispose call; Dispose
		/// suppresses finalization, so this path runs at most once.
		/// </summary>
		~Website()
		{
			Dispose();
		}

		#region WebpageAdded, WebpageRemove notifier

		internal void NotifyWebpageAdded(IWebpage page)
		{
			if (WebpageAdded != null)
			{
				// The event carries the page's current parent and index, so it must be raised
				// after the page is already attached.
				WebpageAdded(this, new WebpageEventArgs(page, page.Parent, page.Index));
			}
		}

		/// <summary>
		/// Parent and index are passed in because a removed page no longer knows where it sat.
		/// </summary>
		internal void NotifyWebpageRemoved(IWebpage page, IWebpage parent, int index)
		{
			if (WebpageRemoved != null)
			{
				WebpageRemoved(this, new WebpageEventArgs(page, parent, index));
			}
		}

		#endregion

		#region public Paths

        private IWebsitePath localPath = null;
        private IWebsitePath publishPath = null;

        public IWebsitePath LocalPath
        {
			get
            {
                return this.localPath;
            }
		}

        public IWebsitePath PublishPath
        {
			get
            {
                return this.publishPath;
            }
		}

		#endregion

		#region public Properties

        public static bool DeveloperMode
        {
			get
            {
                return SettingsUtils.ApplicationSettings.DeveloperMode;
            }
		}

        public static bool LocalTest
        {
			get
            {
                return SettingsUtils.ApplicationSettings.LocalTest;
            }
		}

		[PartOfCompositeEntity]
		public Password WebsitePassword
		{
			get
			{
				return websitePassword;
			}
		}

		public ILicense InternalLicense
		{
			get
			{
				return internalLicense;
			}
			set
			{
				// An invalid license is stored as null, so SafeLicense falls back to
				// NullLicense.Instance instead of handing out an invalid object.
				if (value == null || !value.IsValid)
				{
                    value = null;
				}
				internalLicense = value;
			}
		}

		/// <summary>
		/// Never returns null, which lets DomainName, ShopContextName and HasLicense read license
		/// data without null checks.
		/// </summary>
		public ILicense SafeLicense
		{
			get
			{
				if (internalLicense != null)
				{
					return internalLicense;
				}
                return NullLicense.Instance;
			}
		}

		public bool HasLicense
		{
			get
			{
				return SafeLicense.IsValid;
			}
		}

		[PartOfCompositeEntity]
		public SharedValuesCollection SharedValues
		{
			get
			{
				return sharedValues;
			}
		}

		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		private string ShopContextName
		{
			get
			{
				return SafeLicense.HostingInformation.CommerceEngineContext;
			}
		}

		/// <remarks>
		/// Trailing (/) must be appended
		/// </remarks>
		public string ShopContext
		{
			get
			{
				// Concatenates without adding a separator after Base, so Base is expected to end
				// with a slash: Base "site/" and context "shop" give "site/shop/".
				return PublishPath.Base + ShopContextName + "/";
			}
		}

		/// <summary>
		/// Represents Name of website.
		/// </summary>
		[PrimaryKeyAttribute]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				// Characters not allowed in file names are stripped, e.g. "My:Shop" becomes
				// "MyShop"; the change event is raised even when the value is unchanged.
				name = FileUtils.RemoveInvalidFileNameChars(value);
				NotifyWebsiteNameChanged();
			}
		}

		public TemplateInformation TemplateInformation
		{
			get
			{
				return templateInformation;
			}
			set
			{
				// Assigning the same reference is ignored, so template application runs only for a
				// new TemplateInformation object.
				if (templateInformation == value)
				{
					return;
				}

				templateInformation = value;

                // For one specific display product name the information is stored without applying
                // a template.
                if (FeatureSet.Features.DisplayProductName != "UniDesigner 2006")
                {
					ApplyTemplate();
				}
			}
		}

		public ITemplate Template
		{
			get
			{
				return template;
			}
		}


		public IRootWebpage RootPage
		{
			set
			{
				// Any value that is not a RootWebpage throws InvalidCastException; null is
				// accepted and leaves the page tree empty.
				rootPage = (RootWebpage) value;

				if (rootPage != null)
				{
					// A newly set root page is bound to this website and to the current template
					// so its pages render with it.
					rootPage.OwnerWebsite = this;
					rootPage.Template = Template;
				}
			}
			get
			{
				return rootPage;
			}
		}

		public string WebsiteSearchTitle
		{
			get
			{
				return websiteSearchTitle;
			}
			set
			{
				websiteSearchTitle = value;
			}
		}

		public string WebsiteSearchDescription
		{
			get
			{
				return websiteSearchDescription;
			}
			set
			{
				websiteSearchDescription = value;
			}
		}

		public string WebsiteSearchKeywords
		{
			get
			{
				return websiteSearchKeywords;
			}
			set
			{
				websiteSearchKeywords = value;
			}
		}

		public bool AllowSearchIndexing
		{
			get
			{
				return allowSearchIndexing;
			}
			set
			{
				allowSearchIndexing = value;
			}
		}

		public bool IsShoppingCartPresent
		{
			get
			{
				return GetPageByPatternName(ShoppingCartPagePatternName) != null;
			}
		}

		public bool IsDeliveryAddressPresent
		{
			get
			{
			    return  GetPageByPatternName("page-delivery-address") != null;
			}
		}

		public IConnection ProductCatalogueConnection
		{
			get
			{
				if (productCatalogue == null)
					return null;

				return productCatalogue.Connection;
			}
		}

		public Catalogue ProductCatalogue
		{
			get
			{
				return productCatalogue;
			}
		}

		public OrderCatalogue OrderCatalogue
		{
			get
			{
				return orderCatalogue;
			}
		}

		public ReportCatalogue ReportCatalogue
		{
			get
			{
				return reportCatalogue;
			}
		}

		/// <summary>
		/// Gets <see cref="ZalmeLin.Framework.CommonUtils.Files.WebsiteFiles"/> object.
		/// </summary>
		/// <value>
		/// <see cref="ZalmeLin.Framework.CommonUtils.Files.WebsiteFiles"/> object.
		/// </value>

		public WebsiteFiles Files
		{
			get
			{
				return files;
			}
		}

		public string LastPublished
		{
			get
			{
				return lastPublished;
			}
			set
			{
				lastPublished = value;
			}
		}

		public bool HasBeenUploaded
		{
			get
			{
				return !StringUtils.IsEmpty(lastPublished);
			}
		}

		public string DomainName
		{
			get
			{
				return SafeLicense.Domain;
			}
		}

		public string BusinessCategory
		{
			get
			{
				return templateCategory;
			}
			set
			{
				templateCategory = value;
			}
		}

		[PartOfCompositeEntity]
		public FtpConnectionSettings FtpSettings
		{
			get
			{
				return ftpSettings;
			}
		}

		public IMediaLibrary MediaLibrary
		{
			get { return mediaLibrary; }
		}

		#endregion

		#region Event Managment

		public event EventHandler WebsiteNameChanged;

		public event EventHandler ResetWebsitePreview;

		public event WebpageEventHandler WebpageAdded;

		public event WebpageEventHandler WebpageRemoved;

        /// <summary>
        /// Maps a preview URL back to a page; a URL that matches no page is silently ignored.
        /// </summary>
        internal void RefreshWebpagePreview(object sender, PreviewNavigateEventArgs e) 
        {
			Webpage requestedWebpage = FindWebpage(new Uri(e.Url));
            if (requestedWebpage != null)
            {
                // BeforeNavigate receives the URL parameters before the preview is generated, so
                // the page can use them while rendering.
                requestedWebpage.BeforeNavigate(e.UrlParams);
                requestedWebpage.GenerateLocalPreview(FileUtils.FileNameFromUri(e.UrlWithInPathParameters));
            }
        }

        protected virtual void OnWebsiteNameChanged(EventArgs e)
		{
			if (WebsiteNameChanged != null)
			{
				WebsiteNameChanged(this, e);
			}
		}

		protected void NotifyWebsiteNameChanged()
		{
			OnWebsiteNameChanged(EventArgs.Empty);
		}

		#endregion

		#region public Methods

		/// <summary>
		/// Switches to the given template, which must not be null. The old template is unhooked
		/// before disposal so its TemplateChanged no longer reaches this website.
		/// templateInformation is then rebuilt from the new template, overwriting whatever was set
		/// before.
		/// </summary>
		public void ApplyTemplate(ITemplate templateToApply)
		{
			Logger.Info("ApplyTemplate Started. Template Information {0}", this.templateInformation);

			// Re-applying the current instance does nothing; in particular it does not dispose it.
			if (template == templateToApply)
			{
				return;
			}

			if (template != null)
			{
				template.TemplateChanged -= new EventHandler(template_TemplateChanged);
				template.Dispose();
				GC.Collect();
			}

			template = templateToApply;
			templateInformation = templateToApply.CreateTemplateInformation();

			if (RootPage != null)
			{
				Logger.Info("ApplyRootPageTemplate Start.");
                RootPage.Template = template;
				Logger.Info("ApplyRootPage Template Ended.");
			}

			template.TemplateChanged += new EventHandler(template_TemplateChanged);
			template.ActivateImageConstraints();

			// Calling the handler directly copies the new template files into the preview folder
			// and resets previews without waiting for a change event.
			template_TemplateChanged(this, EventArgs.Empty);

			Logger.Info("ApplyTemplate Ended.");
		}

		/// <summary>
		/// Applies templateInformation by looking up its template by name. A different descriptor
		/// is extracted and switched to; the same descriptor just reapplies the information to the
		/// live template. Any failure falls through to the recovery path below.
		/// </summary>
		private void ApplyTemplate()
		{
		    ITemplateDescriptor templateDescriptorWhichWeAimToApply = null;
		    ITemplateDescriptor alreadyAppliedTemplateDescriptor = null;

            TemplateManager templateManager = TemplateManager.GetInstance();

			try
			{
				Logger.Info("ApplyTemplate Started. Template Information {0}", this.templateInformation);

                TemplateCollection templates = templateManager.Templates;

                if (templates.Exists(templateInformation.TemplateName))
                {
                    templateDescriptorWhichWeAimToApply = templates[templateInformation.TemplateName];
                    alreadyAppliedTemplateDescriptor = (template != null) ? templates[template.TemplateName] : null;

                    // The current template must accept its own descriptor through CanApply;
                    // otherwise the exception is caught below and recovery starts.
                    if ((template != null) && !template.CanApply(alreadyAppliedTemplateDescriptor))
                    {
                        throw new ZalmeLin.TemplateManagement.Exceptions.TemplateApplyCrashException(
							new Exception("Not compatible templates"), 
                            "Not compatible templates");
                    }

                    if (alreadyAppliedTemplateDescriptor != templateDescriptorWhichWeAimToApply)
                    {
                        ITemplate newTemplate = templateManager.Extract(templateDescriptorWhichWeAimToApply);
                        newTemplate.ApplyTemplateInfo(TemplateInformation);
                        ApplyTemplate(newTemplate);
                    }
                    else
                    {
                        template.ApplyTemplateInfo(TemplateInformation);
                        template.ActivateImageConstraints();
                        template_TemplateChanged(this, EventArgs.Empty);
                    }
                }
                else
                {
                    throw new TemplateNotFound(templateInformation.TemplateName);
                }
			}
			catch (Exception e)
			{
				Logger.WarnException("Can't apply exists template: ", e);
                bool templateIsReplaced = false;

                DialogUtils.ShowInformation(ResourceMgr.GetRS(GetType(), "#website_canntloadtemplate"));

                TemplateCollection possibleTemplateCollection = new TemplateCollection();

				try
				{
					// Compatible templates are only looked up when the stored name, schema name
					// and schema version pass validation; a failing lookup leaves the collection
					// empty.
					if (templateManager.IsValide(templateInformation.TemplateName, templateInformation.TemplateSchemaName, templateInformation.TemplateSchemaVersion))
					{
						possibleTemplateCollection = templateManager.GetCompatibilitiesTemplates(templateInformation);
					}
				}
				catch (Exception ex)
				{
					Logger.WarnException("Can't found compatibility template: ", ex);
				}

                if (possibleTemplateCollection.Count > 0)
                {
                    ITemplate bestCompatibilityTemplate;

                    foreach (ITemplateDescriptor compatibilityTemplateDescriptor in possibleTemplateCollection)
                    {
						try
						{
							// A candidate that fails validation or throws while applying is
							// skipped and the next one is tried.
							if (templateManager.IsValide(compatibilityTemplateDescriptor))
							{
								bestCompatibilityTemplate = templateManager.Extract(compatibilityTemplateDescriptor);
								try
								{
									ApplyTemplate(bestCompatibilityTemplate);
								}
								catch
								{
									if (bestCompatibilityTemplate != null && template != bestCompatibilityTemplate)
									{
										bestCompatibilityTemplate.Dispose();
									}
									throw;
								}
								templateIsReplaced = true;
								break;
							}
						}
						catch (Exception ex)
						{
							Logger.WarnException("Can't apply compatibility template: ", ex);
						}
                    }
                }
                // When no candidate worked, the user is told and the original exception is
                // rethrown wrapped in TemplateApplyCrashException.
                if (!templateIsReplaced)
                {
                    string message = ResourceMgr.GetRS(GetType(), "#website_notemplate");

                    DialogUtils.ShowInformation(message, true);
                    throw new TemplateApplyCrashException(e, message);
                }
            }

			Logger.Info("ApplyTemplate Ended.");
		}

		private void template_TemplateChanged(object sender, EventArgs e)
		{
			// Needs both a template and a preview folder; with either missing, nothing is copied
			// and no preview reset is raised.
			if ((Template != null) && (Files.PreviewFolder != null))
			{
				Template.CreateCopyTemplateFilesOperation(Files.PreviewFolder)
					.Execute();
				NotifyResetWebsitePreviews();
			}
		}

		public void NotifyResetWebsitePreviews()
		{
			if (ResetWebsitePreview != null)
			{
				ResetWebsitePreview(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Drops query and fragment with GetLeftPart, makes the path relative to the local base and
		/// lowercases it. For example, base folder "site/" and a request for
		/// "site/Products.html?id=3" are looked up as "products.html".
		/// </summary>
		public Webpage FindWebpage(Uri uri)
		{
            string hostName = uri.GetLeftPart(UriPartial.Path);
            Uri hostUri = new Uri(hostName);
            string strippedUri = this.LocalPath.BaseUri.MakeRelative(hostUri).ToLower();
			WebpageByRelativeUriFinder finder = new WebpageByRelativeUriFinder(strippedUri);
			rootPage.Traverse(finder);

			return (Webpage) finder.Result;
		}

		public ProductDetailsWebpage GetDetailedProductPage()
		{
			return (ProductDetailsWebpage) GetPageByPatternName(DetailsPagePatternName);
		}

		public CategoryWebpage GetCategoryPage()
		{
			return (CategoryWebpage) GetPageByPatternName(CategoryPagePatternName);
		}

		public Webpage GetHomePage()
		{
			return rootPage;
		}

		public Webpage GetPageByPatternName(string patternName)
		{
			return FindWebpage(patternName, rootPage);
		}

		/// <summary>
		/// Depth-first search that checks a page before its children and returns the first match;
		/// startPage must not be null, so RootPage has to be set before any pattern lookup.
		/// </summary>
		private static Webpage FindWebpage(string patternName, Webpage startPage)
		{
			if (startPage.PatternName == patternName)
			{
				return startPage;
			}

			Webpage matched;

			foreach (Webpage child in startPage.Children)
			{
				matched = FindWebpage(patternName, child);

				if (matched != null)
				{
					return matched;
				}
			}

			return null;
		}

		/// <summary>
		/// Closes catalogues and disposes the template only on the first call; later calls just set
		/// the flag again.
		/// </summary>
		public virtual void Dispose()
		{
			if (!disposed)
			{
				Close();

				if (template != null)
				{
					template.Dispose();
					template = null;
				}
			}

			disposed = true;

			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Indicates that this website has a shopping cart page
		/// </summary>
		/// <value>
		///     <see langword="true" />  - if website has any shopping cart page; otherwise <see langword="false" />.
		/// </value>
		public bool ShoppingCartPageExists()
		{
			Webpage page = GetPageByPatternName(ShoppingCartPagePatternName);
			return (page != null);
		}

		#endregion

		#region internal Methods

		/// <summary>
		/// Makes this website's catalogues the process-wide active instances; FinalInitialize must
		/// have run first, because mediaLibrary is used here.
		/// </summary>
		internal void Activate()
		{
			Catalogue.ActiveInstance = ProductCatalogue;
			OrderCatalogue.ActiveInstance = OrderCatalogue;
			ReportCatalogue.ActiveInstance = ReportCatalogue;
			mediaLibrary.ApplyImageConstraints();
		}

		internal void DeActivate()
		{
			// Static instances are cleared only when they still belong to this website, so
			// deactivating an inactive website leaves another website's catalogues in place.
			if (Catalogue.ActiveInstance == ProductCatalogue)
			{
				Catalogue.ActiveInstance = null;
			}
			if (productCatalogue != null && productCatalogue.Connection != null )
			{
				productCatalogue.Connection.Close();
			}
			if (OrderCatalogue.ActiveInstance == OrderCatalogue)
			{
				OrderCatalogue.ActiveInstance = null;
			}
			if (ReportCatalogue.ActiveInstance == ReportCatalogue)
			{
				ReportCatalogue.ActiveInstance = null;
			}
		}


		/// <summary>
		/// Order matters: the media library is loaded before the product catalogue that takes it,
		/// and the order and report catalogues are built on the product catalogue.
		/// </summary>
		protected internal void FinalInitialize()
		{
            mediaLibrary = FeatureSet.Features.MediaLibraryFeatures.LoadMediaLibrary(Files.MediaLibraryFiles.BaseFolder);

			ProductCatalogueConnectionFactory productFactory = new ProductCatalogueConnectionFactory();

			IConnection productConnection = productFactory.Create(Files.ProductCataglogueFile);

			productCatalogue = new Catalogue(productConnection, mediaLibrary);
			productCatalogue.CatalogueChanged += new EventHandler(productCatalogue_CatalogueChanged);

			orderCatalogue = new OrderCatalogue(productCatalogue);

			reportCatalogue = new ReportCatalogue(productCatalogue);

            // Forbidden blocks are removed before the ids are collected, so the saved-state
            // baseline reflects the stripped tree.
            FeatureSet.Features.WebsiteFeatures.RemoveForbiddenBlocks(RootPage);

			ContentBlockWithAttachedImagesCollector collector = new ContentBlockWithAttachedImagesCollector();
			RootPage.Traverse(collector);
			// This baseline is what the first OnSaved compares against.
			contentBlockIdToContentBlockUsedInLastStore = collector.Ids;
		}

		/// <summary>
		/// After Close the catalogue properties return null, so Activate must not be called again
		/// without running FinalInitialize.
		/// </summary>
		public void Close()
		{
			DeActivate();

			// Pending asynchronous operations are broken before the catalogue connection is closed
			// and the catalogues are dropped.
			ZalmeLin.Framework.Asynchronized.AsynchronizedManager.BreakAll();

			if (ProductCatalogueConnection != null)
			{
				ProductCatalogueConnection.Close();
			}

			productCatalogue = null;
			reportCatalogue = null;
			orderCatalogue = null;
		}

		#endregion

		#region Update LIcense, validation

		/// <summary>
		/// The setter drops invalid licenses; a license change also raises the global change event
		/// and saves the website at once.
		/// </summary>
		public void UpdateLicense(ILicense license)
		{
			InternalLicense = license;
			lastPublished = null;
			LicenseUtils.ChangeLicenseEvent();
			Save();
		}

		#endregion

		#region FinalInitialize helpers

		public Webpage FindWebpageById(string pageId)
		{
			WebpageByIdFinder finder = new WebpageByIdFinder(pageId);
			rootPage.Traverse(finder);

			return (Webpage) finder.Result;
		}

		#region Generation of Robots.text file

		private static string RobotsAllowSearchIndexingFileName = "ZalmeLin.WebsiteManagement.RobotsAllowSearchIndexing.txt";
		private static string RobotsDisallowSearchIndexingFileName = "ZalmeLin.WebsiteManagement.RobotsDisallowSearchIndexing.txt";

		public string GenerateRobotsTxt()
		{
			// Picks the embedded resource by AllowSearchIndexing and inserts the shop context name
			// as format argument {0}; any literal braces in the resource must be doubled, or
			// string.Format throws FormatException.
			string resourceName = AllowSearchIndexing ? RobotsAllowSearchIndexingFileName : RobotsDisallowSearchIndexingFileName;
			string robotsRaw = FileUtils.ReadTextFile(FileUtils.RequireAttachedFile(GetType(), resourceName));
			return string.Format(robotsRaw, ShopContextName);
		}

		#endregion

		#endregion

		/// <summary>
		/// Any catalogue change resets previews, since generated pages may show catalogue data.
		/// </summary>
		private void productCatalogue_CatalogueChanged(object sender, EventArgs e)
		{
			NotifyResetWebsitePreviews();
		}

		[IgnoreStoring]
		public string ZippedWebsiteFile
		{
			get { return zippedWebsiteFile; }
			set	{ zippedWebsiteFile = value; }
		}

		/// <summary>
		/// Media usages are released for every block present at the last store but missing now,
		/// e.g. last store held blocks A and B and the tree now has only A, so B's usages are
		/// removed. The baseline is replaced even when there is no media library.
		/// </summary>
		protected override void OnSaved(EventArgs e)
		{
			base.OnSaved(e);
            ContentBlockWithAttachedImagesCollector collector = new ContentBlockWithAttachedImagesCollector();
            RootPage.Traverse(collector);
            IDictionary current = collector.Ids;
            if (mediaLibrary != null)
			{
                using (IMediaLibraryEditingScope scope = mediaLibrary.CreateEditingScope())
                {
                    foreach (DictionaryEntry entry in contentBlockIdToContentBlockUsedInLastStore)
                    {
                        // Only entries whose block implements IMediaOwner can have usages removed;
                        // other removed blocks are skipped.
                        if (!current.Contains(entry.Key) && entry.Value is IMediaOwner)
                        {
                            scope.RemoveAllUsages((IMediaOwner)entry.Value);
                        }
                    }
                }
			}
            contentBlockIdToContentBlockUsedInLastStore = current;
		}

		protected override void OnLoaded(EventArgs e)
		{
			base.OnLoaded(e);

			// The file layout is rebuilt from the folder that holds the stored website entry,
			// keyed by the constant DataEntityId.
			using (IDataSourceAccessor accessor = DataSource.CreateAccessor())
			{
				IDataEntry dataEntry = accessor.Entries[DataEntityId];
				files = new WebsiteFiles(Path.GetDirectoryName(dataEntry.LocalPath));
			}

			// Loading must have restored the template; without one the website cannot be
			// initialized.
			if (Template == null)
			{
				throw new InvalidOperationException(string.Format("Template is null. Template information {0}", templateInformation));
			}

			FinalInitialize();

			GC.Collect();
		}


		/// <summary>
		/// Every website uses the same entry id, the website XML file name, so one folder holds one
		/// website.
		/// </summary>
		public override string DataEntityId
		{
			get
			{
				return WebsiteFiles.WebsiteXmlFileName;
			}
		}

		/// <summary>
		/// Does nothing when no password is set. Otherwise it shows the verification dialog and
		/// throws only when it is cancelled; any other task result lets loading continue.
		/// </summary>
		public void CheckPassword()
		{
			//Website Database Password Protection - Website Protection
			if (WebsitePassword.IsExist)
			{
				VerifyWebsitePasswordTask verifyWebsitePasswordTask = new VerifyWebsitePasswordTask();

				verifyWebsitePasswordTask.WebsitePassword = WebsitePassword;

				if (TaskManager.StartModalTask(verifyWebsitePasswordTask, null) == TaskResult.Cancel)
				{
					throw new PasswordAuthenticationFailedException("#website_password_authentication_failed");
				}
			}

		}
    }
}
