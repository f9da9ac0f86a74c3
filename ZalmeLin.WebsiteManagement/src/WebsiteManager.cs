/*
 * Holds the one application-wide website manager, which tracks the active Website and creates or
 * loads websites in the unpacked website folder. Its private constructor subscribes to explorer
 * preview navigation, background task start and end, and user settings saves, and forwards each
 * event to the active website or to the page being generated. Switching the active site stops and
 * postpones background tasks around the change. The creation methods copy a blank product
 * catalogue, build a root page from the template, set default values and save, and any failure
 * closes the partial website and rethrows.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Asynchronized;
using static ZalmeLin.Framework.FeatureSet;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.TemplateManagement;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.WebsiteManagement.Exceptions;

namespace ZalmeLin.WebsiteManagement
{
	public class WebsiteManager : IDisposable
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor("WebsiteManager");
		/// <summary>
		/// The first read of Instance creates this object, and nothing in this class resets it
		/// afterwards.
		/// </summary>
		private static WebsiteManager singletonInstance = null;
		private Website activeWebsite = null;
		
		/// <summary>
		/// Holds twenty-three category names in alphabetical order; readonly fixes only the array
		/// reference, so callers can still overwrite its elements.
		/// </summary>
		public static readonly String[] BusinessCategories = {

"Antique and Collectibles",
"Art",
"Books and CDs",
"Charity",
"Clothing & Accessories",
"Consumer Electronics",
"DIY and Tools",
"Education",
"Entertainment",
"Food & Drink",
"Furniture",
"Gifts",
"Health and Beauty",
"Home & Garden",
"Medicine",
"Mobiles",
"Motoring",
"PC and computer accessories",
"Pets",
"Sport",
"Toys and Games",
"Travel",
"Wedding"
											   };
		
		private  WebsiteManager()
		{
			// These static events hold a reference to this instance, so its handlers keep firing
			// for as long as those events are raised.
			ExplorerUtils.ControlledPreviewBeforeNavigate += new PreviewNavigateEventHandler(this.ExplorerUtils_PreviewNavigate);
			AsynchronizedManager.TaskStarted += new AsynchroneTaskEventHandler(this.AsynchronizedManager_TaskStarted);
			AsynchronizedManager.TaskEnded += new AsynchroneTaskEventHandler(this.AsynchronizedManager_TaskEnded);
			SettingsUtils.UserSettings.Saved += new EventHandler(this.UserSettings_Saved);
		}

		public Website ReadUnpackedUniWebsite()
		{
			Website website = new Website();
			try
			{
				// The data source is attached before Load, so loading reads through the unpacked
				// data source.
				website.DataSource = CreateUnpackedDataSource();
				//we have to load such way in order to initialize Products also 
				website.Load();
				website.CheckPassword();
			}
			catch(Exception exc)
			{
				// On any failure, including one from CheckPassword, the half-loaded website is
				// disposed and the temp folder reinitialized before the same exception is
				// rethrown.
				Logger.WarnException("ReadUnpackedUniWebsite", exc);
				website.Dispose();
				LocationUtils.ReInitializeTempFolder(true);
				throw;
			}
			return website;
		}

		private static IDataSource CreateUnpackedDataSource()
		{
			return Features.DataSourceFactory.CreateDataSource("UnpackedUniWebsiteDataSource", LocationUtils.UnpackedWebsiteFiles.BaseFolder);
		}

		public Website ActiveWebsite
		{
			get
			{
				return activeWebsite;
			}			
		}

		public void SetActiveWebsite(Website website)
		{
			// This is a reference comparison, so passing the current website, or null when none is
			// active, returns at once and interrupts no tasks.
			if(website == activeWebsite)
				return;
			try
			{
				Logger.Info("Changing active website Started");
				
				// Running background tasks are broken off and new ones are held back during the
				// switch; null is accepted and simply leaves no website active.
				AsynchronizedManager.BreakAll();
				AsynchronizedManager.Instance.PostponeTaskRun();
				this.activeWebsite = website;
				if(activeWebsite != null)
				{
					activeWebsite.Activate();
				}

				Logger.Info("Changing active website Ended");
			}
			catch(Exception exc)
			{
				Logger.WarnException("SetActiveWebsite Failed", exc);
				// On failure the postponed tasks are cleared first, and the finally block then
				// runs whatever remains postponed, which on success is every task held since the
				// switch began.
				AsynchronizedManager.Instance.ClearPostponedTasks();
				throw;
			}
			finally
			{
				AsynchronizedManager.Instance.RunPostponedTasks();
			}
			
		}
		
		/// <summary>
		/// Both overloads build the same new site: this one checks the template exists, extracts it
		/// from the descriptor and keeps the caller's business category, while the other takes an
		/// existing ITemplate and sets the category to Art.
		/// </summary>
		public Website CreateUnpackedWebsite(string name, ITemplateDescriptor TemplateDescriptorInfo, string businessCategory)
		{
			ITemplate template = null;
			ITemplateManager templateManager = TemplateManager.GetInstance();
			if(!templateManager.Templates.Exists(TemplateDescriptorInfo.TemplateName))
				throw new TemplateNotFound(TemplateDescriptorInfo.TemplateName);
			template = templateManager.Extract(TemplateDescriptorInfo);
			WebsiteFiles websiteFiles = new WebsiteFiles();
			// An existing folder is only logged, not cleared, so files from an earlier site may
			// still be in it.
			if(System.IO.Directory.Exists(websiteFiles.BaseFolder))
			{
				Logger.Info("Website exists, path {0}", websiteFiles.BaseFolder);
			}

			// The File.Copy that follows has no overwrite flag, so it throws IOException if a
			// catalogue file is already there, and because this happens before the try block, no
			// Close runs.
			FileUtils.EnsureFolderExists(websiteFiles.BaseFolder);

			//copy Pruduct Catalogue bank file
			System.IO.File.Copy(LocationUtils.BlankProductCatalogueFileName, websiteFiles.ProductCataglogueFile);
			
			Website website = new Website(websiteFiles);
			try
			{	
				Features.MediaLibraryFeatures.CreateMediaLibrary(websiteFiles.MediaLibraryFiles.BaseFolder);
				
				// The root page comes from the template's webpage factory and must be a
				// RootWebpage; otherwise the cast throws and the catch closes the website.
				website.RootPage = (RootWebpage)template.WebpageFactory.CreateWebpage(WebsiteBuilder.WebpageDescription.RootWebpagePatternName);
				website.Name = name;
				website.WebsiteSearchTitle = website.Name;
				website.BusinessCategory = businessCategory;
				// Default values setup
				website.SharedValues[typeof(ZalmeLin.WebsiteManagement.ContentBlockManagement.LogoSection.LogoContentBlock), "Text"] = "Logo";
				website.SharedValues[typeof(ZalmeLin.WebsiteManagement.ContentBlockManagement.CopyrightSection.CopyrightContentBlock), "Text"] = "Copyright © 2005-2006";
				website.TemplateInformation = template.CreateTemplateInformation();
				// The unpacked data source is attached before Save, and FinalInitialize runs only
				// after Save returns without throwing.
				website.DataSource = CreateUnpackedDataSource();
				website.Save();
				website.FinalInitialize();
			}
			catch(Exception exc)
			{
				Logger.WarnException("CreateUnpackedWebsite Failed", exc);				
				// The partly built site is released with Close, unlike ReadUnpackedUniWebsite,
				// which uses Dispose, and the exception is then rethrown.
				website.Close();
				throw;
			}
			return website;
		}
        
		public Website CreateUnpackedWebsite(string name, ITemplate template)
		{
			ITemplateManager templateManager = TemplateManager.GetInstance();
			if(!templateManager.Templates.Exists(template.TemplateName))
				throw new TemplateNotFound(template.TemplateName);
			WebsiteFiles websiteFiles = new WebsiteFiles();
			
			if(System.IO.Directory.Exists(websiteFiles.BaseFolder))
			{
				Logger.Info("Website exists, path {0}", websiteFiles.BaseFolder);
			}

			FileUtils.EnsureFolderExists(websiteFiles.BaseFolder);

			//copy Pruduct Catalogue bank file
			System.IO.File.Copy(LocationUtils.BlankProductCatalogueFileName, websiteFiles.ProductCataglogueFile);
			
			Website website = new Website(websiteFiles);
			try
			{	
				Features.MediaLibraryFeatures.CreateMediaLibrary(websiteFiles.MediaLibraryFiles.BaseFolder);
				
				website.RootPage = (RootWebpage)template.WebpageFactory.CreateWebpage(WebsiteBuilder.WebpageDescription.RootWebpagePatternName);
				website.Name = name;
				website.WebsiteSearchTitle = website.Name;
				// The category is fixed here rather than passed in; Art is one of the
				// BusinessCategories entries.
				website.BusinessCategory = "Art";
				// Default values setup
				website.SharedValues[typeof(ZalmeLin.WebsiteManagement.ContentBlockManagement.LogoSection.LogoContentBlock), "Text"] = "Logo";
				website.SharedValues[typeof(ZalmeLin.WebsiteManagement.ContentBlockManagement.CopyrightSection.CopyrightContentBlock), "Text"] = "Copyright © 2005-2006";
				website.TemplateInformation = template.CreateTemplateInformation();
				website.DataSource = CreateUnpackedDataSource();
				website.Save();
				website.FinalInitialize();
			}
			catch(Exception exc)
			{
				Logger.WarnException("CreateUnpackedWebsite Failed", exc);				
				website.Close();
				throw;
			}
			return website;
		}

		public static WebsiteManager Instance
		{
			// The first read constructs the manager, which also subscribes its event handlers, and
			// later reads return that same object.
			get{ if (singletonInstance == null) singletonInstance = new WebsiteManager(); return singletonInstance; }
		}
		
		private void ExplorerUtils_PreviewNavigate(object sender, PreviewNavigateEventArgs e)
		{
			// Preview navigation is ignored while no website is active.
			if(ActiveWebsite != null)
				ActiveWebsite.RefreshWebpagePreview(sender, e);
		}

		private void AsynchronizedManager_TaskEnded(object sender, AsynchroneTaskEndedEventArgs e)
		{
			// Only webpage generation tasks are handled; their page is told that preview
			// generation has ended.
			if(e.Task is WebpageAsynchronizedGenerate)
			{
				Webpage webpage = ((WebpageAsynchronizedGenerate)e.Task).Page;
				webpage.NotifyGeneratePreviewEnded();
			}
		}

		private void AsynchronizedManager_TaskStarted(object sender, AsynchroneTaskEndedEventArgs e)
		{
			// This mirrors TaskEnded: only webpage generation tasks notify their page, here that
			// preview generation has started.
			if(e.Task is WebpageAsynchronizedGenerate)
			{
				Webpage webpage = ((WebpageAsynchronizedGenerate)e.Task).Page;
				webpage.NotifyGeneratePreviewStarted();
			}
		}
		public void Dispose()
		{
			// Only the active website is disposed; the field keeps its reference and the singleton
			// stays in place.
			if ( activeWebsite != null )
				activeWebsite.Dispose();
		}

		private void UserSettings_Saved(object sender, EventArgs e)
		{
			// Any save of user settings makes the active website reset all of its previews.
			if ( ActiveWebsite != null )
				ActiveWebsite.NotifyResetWebsitePreviews();
		}
	}
}
