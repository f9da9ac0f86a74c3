/*
 * Starts a pyftpdlib server over a new temporary folder for each test instance, publishes a
 * website opened from the test template to it, and then reads the uploaded files straight from
 * that folder. The test gives the home page an image section backed by a generated JPEG and fills
 * the website's own FTP settings. It then runs four operations through one UploadOperationManager,
 * and they pass data to each other through its property bag. Dispose stops the server and then
 * removes the folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Integration.Operations;
using ZalmeLin.Tests.MediaLibrary;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;

namespace ZalmeLin.Tests.Integration
{
	/// <summary>
	/// Publishing a website made from the shipped template to a real FTP server (pyftpdlib on 127.0.0.1):
	/// the steps behind the licence check, in the order the program registers them.
	/// </summary>
	[Collection("EditFlow")]
	public class PublishWebsiteTests : IDisposable
	{
		/// <summary>
		/// A new name for each instance keeps this test's server files apart from those of any
		/// other run.
		/// </summary>
		private string serverRoot = Path.Combine(Path.GetTempPath(), "zl-ftp-" + Guid.NewGuid().ToString("N"));
		private LocalServer server;

		public PublishWebsiteTests()
		{
			Directory.CreateDirectory(serverRoot);
			// -w lets the anonymous login write, which the upload needs, and -d serves serverRoot,
			// so the results can be checked on the local disk.
			server = new LocalServer("-m pyftpdlib -i 127.0.0.1 -w -d \"{0}\" -p {1}", serverRoot);
		}

		public void Dispose()
		{
			// The server is stopped before its folder is deleted, so nothing still serves or holds
			// the files being removed.
			server.Dispose();
			Directory.Delete(serverRoot, true);
		}

		[Fact]
		public void WebsitePagesTemplateFilesAndJournalReachTheServer()
		{
			Website website = TestWebsite.Open();
			try
			{
				string imagePath = Path.Combine(MediaLibraryTestFeatures.NewWebsiteFolder(), "b.jpg");
				using (Bitmap bitmap = new Bitmap(30, 20))
				{
					bitmap.Save(imagePath, ImageFormat.Jpeg);
				}
				ImageContentBlock section = (ImageContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("image");
				((ContentBlockContainer)website.GetHomePage().Content.FindContentBlockById("content")).Children.Add(section);
				IMediaFile image;
				using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
				{
					image = scope.Files.AddNew(imagePath);
					// Registering a usage for the section and storing its id in ImageId puts the
					// image on the page, which the src assertion below checks.
					section.ImageId = image.Usages.AddNew(section).Id;
				}
				// the website's own settings, as the program's features give them, filled as in its ftp dialog
				FtpConnectionSettings settings = website.FtpSettings;
				// An empty publish directory puts the site straight into FTPRoot, which is why the
				// checks look in public_html itself.
				settings.PublishDirectory = string.Empty;
				settings.Server = "127.0.0.1";
				settings.Port = server.Port;
				settings.UserName = "anonymous";
				settings.Password = "test@example.org";
				settings.FTPRoot = "/public_html";

				UploadOperationManager manager = new UploadOperationManager();
				// The four shares, 0.1 + 0.05 + 0.08 + 0.77, add up to 1.0.
				manager.Add(new PreparingTemplateImagesOperation(manager, "Starting Update", "Preparing template for publishing...", 0.1));
				manager.Add(new PreparingWebsitePagesOperation(manager, "Starting Update", "Preparing website pages for publishing...", 0.05));
				manager.Add(new PreparingFileOperation(manager, "Starting Update", "Preparing files for upload...", 0.08));
				manager.Add(new PublishFilesByFtpOperation(manager, "Website Update", "Connecting to the publishing server...", 0.77));
				manager.Initialize();
				manager.PropertyBag.Add("IInternetConnector", null);
				manager.PropertyBag.Add("FtpConnectionSettings", settings);
				manager.PropertyBag.Add("Website", website);
				// A new name under the publish folder means the preparing steps write into an
				// output folder that no earlier run has filled.
				manager.PropertyBag.Add("OutputFolder", website.Files.PublishFolder + Guid.NewGuid().ToString("N"));
				manager.PropertyBag.Add("Template2", website.Template);
				// Against an empty server every file is new, so all of them are sent even without
				// forcing.
				manager.PropertyBag.Add("ForceUpload", false);
				manager.CheckConditionsAll();
				manager.ExecuteAll();

				string root = Path.Combine(serverRoot, "public_html");
				string home = Path.Combine(root, website.GetHomePage().RelativeUri);
				Assert.Contains("href=\"styles/styles.css\"", File.ReadAllText(home));
				Assert.True(File.Exists(Path.Combine(root, "styles/styles.css")));
				// the image section's image at the address the code gives it for publishing, the file in the media folder
				Assert.Contains("src=\"" + website.PublishPath.GetMediaFileAbsolutePath(image) + "\"", File.ReadAllText(home));
				Assert.True(File.Exists(Path.Combine(root, "media/b.jpg")));
				Assert.True(File.Exists(Path.Combine(root, "robots.txt")));
				// synchronize.xml is the journal, and it is written at the FTP root.
				Assert.True(File.Exists(Path.Combine(root, "synchronize.xml")));
			}
			finally
			{
				// Closing in finally frees the website even when an assertion fails.
				TestWebsite.Close(website);
			}
		}
	}
}
