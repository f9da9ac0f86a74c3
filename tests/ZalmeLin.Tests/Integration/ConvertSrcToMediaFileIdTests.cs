/*
 * Tests the conversion of image sources at two levels. The first is
 * CategoryConvertOperation.ConvertText on an html fragment. The second is a full round trip:
 * create a website, save it with its schema version set to "0.1", export it to a .uws archive and
 * put a blank image catalogue into that archive. The site is then reopened through
 * WebsiteFileImporter, and the test checks that the src was converted and the version reads "1.0".
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.PatchManagement.Patches.UniWebsite;
using ZalmeLin.TemplateManagement;
using ZalmeLin.Tests.WebsiteManagement;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;

namespace ZalmeLin.Tests.Integration
{
	/// <summary>
	/// The patch of older websites: a src into the old image catalogue becomes the media file id.
	/// </summary>
	[Collection("EditFlow")]
	public class ConvertSrcToMediaFileIdTests
	{
		[Fact]
		public void ImageCatalogueSourcesBecomeMediaFileIdsAndOtherSourcesStay()
		{
			// A src under images\ keeps only the file name. The absolute http src, the alt
			// attribute and the formatting stay as they were, and no <html> wrapper is added.
			string html = new CategoryConvertOperation().ConvertText(
				"<p>Our <b>shop</b><img src=\"images\\Logo.png\" alt=\"logo\"><img src=\"http://example.org/a.png\"></p>");

			Assert.Contains("src=\"Logo.png\"", html);
			Assert.Contains("alt=\"logo\"", html);
			Assert.Contains("src=\"http://example.org/a.png\"", html);
			Assert.Contains("<b>shop</b>", html);
			Assert.DoesNotContain("<html", html);
		}

		/// <summary>
		/// Websites of the older schema kept their image catalogue (a blank one here) in the website folder.
		/// </summary>
		private static void AddImageCatalogue(string fileName)
		{
			using (ZipFile zip = new ZipFile(fileName))
			{
				string websiteXml = null;
				// The website's own folder inside the archive is found from the entry that ends in
				// the website xml file name.
				foreach (ZipEntry entry in zip)
				{
					if (entry.Name.EndsWith("/" + WebsiteFiles.WebsiteXmlFileName))
					{
						websiteXml = entry.Name;
					}
				}
				// The password is set before BeginUpdate, so the archive written with ZipUtils.Key
				// can be read and updated.
				zip.Password = ZipUtils.Key;
				zip.BeginUpdate();
				zip.Add(new StaticDiskDataSource(LocalServer.FindRepositoryFile("AppData/BlankImageCatalogue/Images.xml")),
					websiteXml.Substring(0, websiteXml.LastIndexOf('/') + 1) + AttachedImagesFiles.ImagesXmlFileName);
				// CommitUpdate writes the new entry into the file before the ZipFile is disposed.
				zip.CommitUpdate();
			}
		}

		[Fact]
		public void OpeningAWebsiteOfTheOlderSchemaConvertsItsImageReferences()
		{
			WebsiteTestFeatures features = new WebsiteTestFeatures();
			features.Initialize();
			FeatureSet.Initialize(features);
			WebsiteTests.StageApplicationData();
			// Clears the websites base folder so that earlier runs leave nothing behind.
			FileUtils.SilentFolderDelete(new WebsiteFiles().BaseFolder);
			string fileName = Path.Combine(Path.GetTempPath(), "zl-old-site-" + Guid.NewGuid().ToString("N") + ".uws");
			Website website = WebsiteManager.Instance.CreateUnpackedWebsite("Old Shop", TemplateManager.GetInstance().Templates.Default, "Art");
			WebsiteManager.Instance.SetActiveWebsite(website);
			string textId;
			try
			{
				Webpage page = (Webpage)website.GetHomePage();
				TextContentBlock text = (TextContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("text-section");
				text.Text = "<p>Welcome<img src=\"images\\Logo.png\"></p>";
				((ContentBlockContainer)page.Content.FindContentBlockById("content")).Children.Add(text);
				// The section id is kept so the same block can be found in the reopened site.
				textId = text.Id;
				website.Save();
				// a website saved by the version before media file ids
				((DefaultDataSource)website.DataSource).SchemaVersion = "0.1";
				((DefaultDataSource)website.DataSource).Save();
				new WebsiteFileExporter().Store(website, fileName);
				AddImageCatalogue(fileName);
			}
			finally
			{
				// The active website is cleared and the site is closed even if the export fails.
				WebsiteManager.Instance.SetActiveWebsite(null);
				website.Close();
			}

			// opened as WebsiteOpenTask opens a file
			WebsiteFileImporter importer = new WebsiteFileImporter(fileName);
			// Validate runs before Restore, in the same order used when opening a file.
			importer.Validate();
			Website opened = importer.Restore();
			try
			{
				TextContentBlock text = (TextContentBlock)((Webpage)opened.GetHomePage()).Content.FindContentBlockById(textId);
				Assert.Contains("src=\"Logo.png\"", text.Text);
				// The restored data source reports schema version "1.0".
				Assert.Equal("1.0", ((DefaultDataSource)opened.DataSource).SchemaVersion);
			}
			finally
			{
				opened.Close();
				File.Delete(fileName);
			}
		}
	}
}
