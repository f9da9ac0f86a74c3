/*
 * Sets up what the website tests share, and tests a website's life outside the editors.
 * WebsiteTestFeatures supplies the program's features. Data sources, media library, html and
 * website features are real implementations; the rest come from DesingTimeFeatures. WebsiteTests'
 * static constructor installs one instance, points LocationUtils at a temp folder and stages the
 * template and blank catalogue there. So any class calling UseWebsiteFeatures gets that set-up.
 * EditedWebsiteTests builds a fresh website and root task for each test and removes both
 * afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.Framework.WebsiteService;
using ZalmeLin.MediaLibraryManagement;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;
using ZalmeLin.WebsiteManagement.MoreInformation;

namespace ZalmeLin.Tests.WebsiteManagement
{
	/// <summary>
	/// The features a website asks the program for, set up as the program does (data sources, media
	/// library, html features, website features); the rest as at design time.
	/// </summary>
	public class WebsiteTestFeatures : IFeatures
	{
		/// <summary>
		/// Only four features are built here; every other member forwards to designTime.
		/// </summary>
		private DesingTimeFeatures designTime = new DesingTimeFeatures();
		private DataSourceFactory dataSourceFactory = new DataSourceFactory();
		private MediaLibraryFeatures mediaLibraryFeatures = new MediaLibraryFeatures();
		private IHtmlFeatures htmlFeatures = new ZalmeLin.HtmlEditor.HtmlFeatures();
		private TestWebsiteFeatures websiteFeatures = new TestWebsiteFeatures();

		public WebsiteTestFeatures()
		{
			EntityUtils.RestoreBuiltInEntity(dataSourceFactory);
		}

		public void Initialize()
		{
			// The website features are handed this object, whose fields are all set once
			// construction has finished.
			websiteFeatures.Initialize(this);
		}

		public IDataSourceFactory DataSourceFactory { get { return dataSourceFactory; } }
		public IMediaLibraryFeatures MediaLibraryFeatures { get { return mediaLibraryFeatures; } }
		public IHtmlFeatures HtmlFeatures { get { return htmlFeatures; } }
		public IWebsiteFeatures WebsiteFeatures { get { return websiteFeatures; } }
		public IUploadOperationManager UploadOperationManager { get { return designTime.UploadOperationManager; } }
		public Type[] CreateNewWebsiteWizardPages { get { return designTime.CreateNewWebsiteWizardPages; } }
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
	}

	/// <summary>
	/// Fixes the business objective to a shopping cart with online payments turned off. The other
	/// members come from AbstractWebsiteFeatures.
	/// </summary>
	public class TestWebsiteFeatures : AbstractWebsiteFeatures
	{
		public override BusinessObjectives BusinessObjectives { get { return BusinessObjectives.ShoppingCart; } }
		public override bool PaymentsOnline { get { return false; } }
	}

	/// <summary>
	/// Runs before WebsiteTests, whose website is left in the temp folder.
	/// </summary>
	[Collection("EditFlow")]
	public class WebsiteInformationTests : EditedWebsiteTests
	{
		[Fact]
		public void MoreInformationSavesTheNewNameWhileTheMediaFilesStayInTheirOwnFolder()
		{
			// A uniquely named folder keeps the media library apart from the website's own folder
			// and from other runs.
			string folder = Path.Combine(Path.GetTempPath(), "zl-media-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			website.MediaLibrary.MoveTo(FeatureSet.Features.MediaLibraryFeatures.CreateAbsoluteLocation(FileUtils.GetLongFolderPath(folder)));
			// The file is written after the move and must still be in that folder once the new
			// name is saved.
			File.WriteAllText(Path.Combine(folder, "photo.png"), "photo");
			MoreInformationTask information = new MoreInformationTask();
			Assert.True(information.Start(root.CreateChildTaskContext(information, website)));

			Dialogs.FindControl(information, "txtWebsiteName").Text = "Corner Shop";
			information.Finish();

			Assert.Equal("Corner Shop", website.Name);
			Assert.True(File.Exists(Path.Combine(folder, "photo.png")));
		}

		[Fact]
		public void WebsiteWhoseTemplateIsMissingOpensWithACompatibleTemplateAndPreviews()
		{
			// The website is closed first so its Website.xml can be edited on disk, renaming the
			// template it names.
			WebsiteManager.Instance.SetActiveWebsite(null);
			website.Close();
			string xml = Path.Combine(LocationUtils.UnpackedWebsiteFiles.WebsiteFolder, WebsiteFiles.WebsiteXmlFileName);
			File.WriteAllText(xml, File.ReadAllText(xml).Replace(">Default Template<", ">Retired Template<"));

			// Reading the website back raises a prompt, answered OK. The default template must
			// then take the place of the retired one.
			Dialogs.Answering(System.Windows.Forms.DialogResult.OK, delegate { website = WebsiteManager.Instance.ReadUnpackedUniWebsite(); return true; });

			Assert.Equal("Default Template", website.Template.TemplateName);
			Webpage home = (Webpage)website.RootPage;
			home.GenerateLocalPreview();
			Assert.Contains("Test Shop", File.ReadAllText(FileUtils.FileNameFromUri(home.LocalPreviewUri)));
		}
	}

	[Collection("EditFlow")]
	public class WebsiteTests
	{
		private static WebsiteTestFeatures features;

		/// <summary>
		/// Runs once, before the first use of WebsiteTests, including the UseWebsiteFeatures calls
		/// made by other classes.
		/// </summary>
		static WebsiteTests()
		{
			features = new WebsiteTestFeatures();
			features.Initialize();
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
			// Staging runs even when LocationUtils was already set up, so the template files land
			// in whatever folders it points at.
			StageApplicationData();
		}

		/// <summary>
		/// Lays out the shipped template and the blank catalogue where LocationUtils looks, as the build
		/// does for the program (AppData.targets).
		/// </summary>
		internal static void StageApplicationData()
		{
			string source = RepositoryAppData();
			string core = LocationUtils.CoreTemplateFolder;
			// The generic folder is copied from the repository and the template index overwritten.
			// The default template folder is zipped, with its subfolders, into
			// DefaultTemplate.uwt.
			FileUtils.CopyDirectory(Path.Combine(core, "_Generic"), Path.Combine(source, Path.Combine("CoreTemplates", "_Generic")), false);
			File.Copy(Path.Combine(source, Path.Combine("CoreTemplates", "templates.xml")), LocationUtils.TemplateIndexFullFileName, true);
			new FastZip().CreateZip(Path.Combine(core, "DefaultTemplate.uwt"), Path.Combine(source, Path.Combine("CoreTemplates", "DefaultTemplate")), true, null);

			string catalogue = LocationUtils.BlankProductCatalogueFileName;
			Directory.CreateDirectory(Path.GetDirectoryName(catalogue));
			// An empty file is written at the path LocationUtils expects, then built into the
			// blank catalogue.
			File.WriteAllBytes(catalogue, new byte[0]);
			ZalmeLin.Tests.Jet.BlankCatalogueTests.CreateBlankCatalogue(catalogue);
		}

		/// <summary>
		/// Sets up the features and the application data once, and makes this class's features current.
		/// </summary>
		internal static void UseWebsiteFeatures()
		{
			// On the first call the static constructor runs before this line, so the staging is
			// done by the time the features are installed.
			FeatureSet.Initialize(features);
		}

		private static string RepositoryAppData()
		{
			// The folder holding AppData/AppData.targets is the source the template files are
			// staged from.
			return Path.GetDirectoryName(ZalmeLin.Tests.Integration.LocalServer.FindRepositoryFile("AppData/AppData.targets"));
		}

		[Fact]
		public void PageWithTextSectionIsSavedPreviewedAndReadBack()
		{
			// This test makes and closes its own website, so reading the unpacked files back sees
			// only what Save wrote.
			FeatureSet.Initialize(features);
			ITemplateDescriptor template = TemplateManager.GetInstance().Templates.Default;
			Website website = WebsiteManager.Instance.CreateUnpackedWebsite("Test Shop", template, "Art");
			WebsiteManager.Instance.SetActiveWebsite(website);
			string textId;
			try
			{
				Webpage page = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");
				page.Name = "Our Goods";
				website.RootPage.Children.Add(page);
				TextContentBlock text = (TextContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("text-section");
				text.Title = "Welcome";
				text.Text = "<p>Handmade goods since 1990</p>";
				((ContentBlockContainer)page.Content.FindContentBlockById("content")).Children.Add(text);
				textId = text.Id;
				website.Save();

				page.GenerateLocalPreview();
				string html = File.ReadAllText(FileUtils.FileNameFromUri(page.LocalPreviewUri));
				Assert.Contains("<p>Handmade goods since 1990</p>", html);
				// The page named Our Goods must appear in the generated HTML as a link to
				// our_goods.html.
				Assert.Contains("our_goods.html", html);
			}
			finally
			{
				WebsiteManager.Instance.SetActiveWebsite(null);
				website.Close();
			}

			Website reopened = WebsiteManager.Instance.ReadUnpackedUniWebsite();
			try
			{
				Webpage page = ((WebpageCollection)reopened.RootPage.Children).FindWebpgage("Our_Goods");
				Assert.NotNull(page);
				TextContentBlock text = (TextContentBlock)page.Content.FindContentBlockById(textId);
				Assert.Equal("<p>Handmade goods since 1990</p>", text.Text);
				Assert.Equal("Welcome", text.Title);
				// Reading back must attach the text block to the page it was read into.
				Assert.Same(page, text.Webpage);
			}
			finally
			{
				reopened.Close();
			}
		}
	}

	/// <summary>
	/// The base of the test classes that edit a website: a new website made from the shipped template and
	/// made the active one, and a root task to start the editors under.
	/// </summary>
	public abstract class EditedWebsiteTests : IDisposable
	{
		/// <summary>
		/// A test that closes the website itself sets this to null, and Dispose then skips the
		/// close.
		/// </summary>
		protected Website website;
		protected RootTask root;

		protected EditedWebsiteTests()
		{
			WebsiteTests.UseWebsiteFeatures();
			website = WebsiteManager.Instance.CreateUnpackedWebsite("Test Shop", TemplateManager.GetInstance().Templates.Default, "Art");
			WebsiteManager.Instance.SetActiveWebsite(website);
			root = ZalmeLin.Tests.Framework.EditFlow.TaskFlowTests.StartRootTask();
		}

		public void Dispose()
		{
			// The root task is cancelled first, so editors a test left open end while the website
			// still exists.
			root.Cancel();
			WebsiteManager.Instance.SetActiveWebsite(null);
			if (website != null)
			{
				website.Close();
			}
			// The temp folder is reset so the next test creates its unpacked website afresh.
			LocationUtils.ReInitializeTempFolder(true);
		}
	}
}
