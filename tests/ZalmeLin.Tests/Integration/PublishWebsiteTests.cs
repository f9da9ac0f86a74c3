using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Integration.Operations;
using ZalmeLin.TemplateManagement;
using ZalmeLin.Tests.WebsiteManagement;
using ZalmeLin.WebsiteManagement;

namespace ZalmeLin.Tests.Integration
{
	/// <summary>
	/// Publishing a website made from the shipped template to a real FTP server (pyftpdlib on 127.0.0.1):
	/// the steps behind the licence check, in the order the program registers them.
	/// </summary>
	[Collection("EditFlow")]
	public class PublishWebsiteTests : IDisposable
	{
		private string serverRoot = Path.Combine(Path.GetTempPath(), "zl-ftp-" + Guid.NewGuid().ToString("N"));
		private LocalServer server;

		public PublishWebsiteTests()
		{
			Directory.CreateDirectory(serverRoot);
			server = new LocalServer("-m pyftpdlib -i 127.0.0.1 -w -d \"{0}\" -p {1}", serverRoot);
		}

		public void Dispose()
		{
			server.Dispose();
			Directory.Delete(serverRoot, true);
		}

		[Fact]
		public void WebsitePagesTemplateFilesAndJournalReachTheServer()
		{
			WebsiteTestFeatures features = new WebsiteTestFeatures();
			features.Initialize();
			FeatureSet.Initialize(features);
			WebsiteTests.StageApplicationData();
			FileUtils.SilentFolderDelete(new WebsiteFiles().BaseFolder);
			Website website = WebsiteManager.Instance.CreateUnpackedWebsite("Test Shop", TemplateManager.GetInstance().Templates.Default, "Art");
			WebsiteManager.Instance.SetActiveWebsite(website);
			try
			{
				FtpConnectionSettings settings = new FtpConnectionSettings();
				settings.Server = "127.0.0.1";
				settings.Port = server.Port;
				settings.UserName = "anonymous";
				settings.Password = "test@example.org";
				settings.FTPRoot = "/public_html";

				UploadOperationManager manager = new UploadOperationManager();
				manager.Add(new PreparingTemplateImagesOperation(manager, "Starting Update", "Preparing template for publishing...", 0.1));
				manager.Add(new PreparingWebsitePagesOperation(manager, "Starting Update", "Preparing website pages for publishing...", 0.05));
				manager.Add(new PreparingFileOperation(manager, "Starting Update", "Preparing files for upload...", 0.08));
				manager.Add(new PublishFilesByFtpOperation(manager, "Website Update", "Connecting to the publishing server...", 0.77));
				manager.Initialize();
				manager.PropertyBag.Add("IInternetConnector", null);
				manager.PropertyBag.Add("FtpConnectionSettings", settings);
				manager.PropertyBag.Add("Website", website);
				manager.PropertyBag.Add("OutputFolder", website.Files.PublishFolder + Guid.NewGuid().ToString("N"));
				manager.PropertyBag.Add("Template2", website.Template);
				manager.PropertyBag.Add("ForceUpload", false);
				manager.CheckConditionsAll();
				manager.ExecuteAll();

				string root = Path.Combine(serverRoot, "public_html");
				string home = Path.Combine(root, website.GetHomePage().RelativeUri);
				Assert.Contains("href=\"styles/styles.css\"", File.ReadAllText(home));
				Assert.True(File.Exists(Path.Combine(root, "styles/styles.css")));
				Assert.True(File.Exists(Path.Combine(root, "robots.txt")));
				Assert.True(File.Exists(Path.Combine(root, "synchronize.xml")));
			}
			finally
			{
				WebsiteManager.Instance.SetActiveWebsite(null);
				website.Close();
			}
		}
	}
}
