/*
 * Checks how the FTP publishing steps decide what to send, against a pyftpdlib server started over
 * a new temporary folder. Publish writes settings for the site folder "shop" under /public_html
 * and runs the file preparation step and then the FTP step through one UploadOperationManager.
 * WriteLocal fills the output folder those steps read, and ServerFile maps the same name to where
 * the server stores it. A file's modification time shows whether it was sent again: MarkServerFile
 * stamps a year-2001 date, and IsMarked still finds it only if the publish left the file alone.
 * Other tests drive FtpFileSynchronizer directly, use an active-mode-only server, and replace the
 * licence lookup.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Integration.Ftp;
using ZalmeLin.Integration.Ftp.Ftp;
using ZalmeLin.Integration.Operations;
using ZalmeLin.Registration;

namespace ZalmeLin.Tests.Integration
{
	/// <summary>
	/// Publishing the prepared files to a real FTP server (pyftpdlib on 127.0.0.1), the steps behind the
	/// licence check run one after the other as the upload operation manager runs them.
	/// </summary>
	public class PublishingTests : IDisposable
	{
		private string serverRoot = Path.Combine(Path.GetTempPath(), "zl-ftp-" + Guid.NewGuid().ToString("N"));
		private string outputFolder = Path.Combine(Path.GetTempPath(), "zl-publish-" + Guid.NewGuid().ToString("N"));
		private LocalServer server;

		public PublishingTests()
		{
			try
			{
				// Reading Features serves as a probe: an InvalidOperationException here is taken
				// to mean that no feature set is installed yet, so the design-time one is
				// installed instead.
				Assert.NotNull(FeatureSet.Features);
			}
			catch (InvalidOperationException)
			{
				FeatureSet.Initialize(new DesingTimeFeatures());
			}
			try
			{
				// The folder name is fixed, so every run and every class points the settings at
				// the same place.
				string settingsFolder = Path.Combine(Path.GetTempPath(), "zl-publishing-tests");
				LocationUtils.Initialize(settingsFolder, settingsFolder, false);
			}
			catch (InvalidOperationException)
			{
				// already initialized by another test class
			}
			Directory.CreateDirectory(serverRoot);
			Directory.CreateDirectory(outputFolder);
			server = new LocalServer("-m pyftpdlib -i 127.0.0.1 -w -d \"{0}\" -p {1}", serverRoot);
		}

		public void Dispose()
		{
			server.Dispose();
			Directory.Delete(serverRoot, true);
			Directory.Delete(outputFolder, true);
		}

		private void Publish(bool force)
		{
			Publish(force, server.Port);
		}

		private void Publish(bool force, int port)
		{
			FtpConnectionSettings settings = new FtpConnectionSettings();
			settings.Server = "127.0.0.1";
			settings.Port = port;
			settings.UserName = "anonymous";
			settings.Password = "test@example.org";
			settings.FTPRoot = "/public_html";
			// With "shop" the files land under public_html/shop, while the journal synchronize.xml
			// is checked at public_html itself.
			settings.PublishDirectory = "shop";

			UploadOperationManager manager = new UploadOperationManager();
			// The two shares, 0.2 and 0.8, add up to 1.0.
			manager.Add(new PreparingFileOperation(manager, "Starting Update", "Preparing files for upload...", 0.2));
			manager.Add(new PublishFilesByFtpOperation(manager, "Website Update", "Connecting to the publishing server...", 0.8));
			manager.Initialize();
			manager.PropertyBag.Add("IInternetConnector", null);
			manager.PropertyBag.Add("FtpConnectionSettings", settings);
			manager.PropertyBag.Add("OutputFolder", outputFolder);
			manager.PropertyBag.Add("ForceUpload", force);
			manager.CheckConditionsAll();
			manager.ExecuteAll();
		}

		private void WriteLocal(string name, string text)
		{
			string path = Path.Combine(outputFolder, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
		}

		private string ServerFile(string name)
		{
			// For example, "img/logo.png" maps to serverRoot/public_html/shop/img/logo.png.
			return Path.Combine(serverRoot, Path.Combine("public_html", Path.Combine("shop", name)));
		}

		private void MarkServerFile(string name)
		{
			// A file that is sent again gets a current time, so this old date survives only on
			// files the publish skipped.
			File.SetLastWriteTime(ServerFile(name), new DateTime(2001, 1, 1));
		}

		private bool IsMarked(string name)
		{
			return File.GetLastWriteTime(ServerFile(name)).Year == 2001;
		}

		[Fact]
		public void SecondPublishingSendsNewAndModifiedFilesDeletesRemovedOnesAndSkipsIdenticalOnes()
		{
			WriteLocal("index.html", "home");
			WriteLocal("img/logo.png", "logo");
			WriteLocal("old.html", "old");
			Publish(false);

			Assert.Equal("home", File.ReadAllText(ServerFile("index.html")));
			Assert.Equal("logo", File.ReadAllText(ServerFile("img/logo.png")));
			Assert.True(File.Exists(Path.Combine(serverRoot, "public_html/synchronize.xml")));

			// The logo stays the same locally, so the second publish must leave the marked copy
			// alone, while index.html changes, old.html goes and new.html appears.
			MarkServerFile("img/logo.png");
			WriteLocal("index.html", "home, changed");
			File.Delete(Path.Combine(outputFolder, "old.html"));
			WriteLocal("new.html", "new");
			Publish(false);

			Assert.Equal("home, changed", File.ReadAllText(ServerFile("index.html")));
			Assert.False(File.Exists(ServerFile("old.html")));
			Assert.Equal("new", File.ReadAllText(ServerFile("new.html")));
			Assert.True(IsMarked("img/logo.png"));
		}

		[Fact]
		public void AnIdenticalFileMissingOnTheServerIsSentAgain()
		{
			WriteLocal("index.html", "home");
			WriteLocal("img/logo.png", "logo");
			Publish(false);
			MarkServerFile("index.html");
			// The logo is unchanged locally but gone from the server, so a run that relied on the
			// journal alone would skip it.
			File.Delete(ServerFile("img/logo.png"));

			Publish(false);

			Assert.Equal("logo", File.ReadAllText(ServerFile("img/logo.png")));
			Assert.True(IsMarked("index.html"));
		}

		[Fact]
		public void ForcedPublishingSendsEveryFile()
		{
			WriteLocal("index.html", "home");
			Publish(false);
			MarkServerFile("index.html");

			// Forcing must send even the unchanged file, and sending it clears the mark.
			Publish(true);

			Assert.False(IsMarked("index.html"));
		}

		[Fact]
		public void TheSameSynchronizerPublishesAgainAfterAFinishedRun()
		{
			FtpConnectionSettings settings = new FtpConnectionSettings();
			settings.Server = "127.0.0.1";
			settings.Port = server.Port;
			settings.UserName = "anonymous";
			settings.Password = "test@example.org";
			settings.FTPRoot = "/public_html";
			settings.PublishDirectory = "shop";
			// One synchronizer serves both runs, which shows it can start again once a run has
			// finished.
			FtpFileSynchronizer synchronizer = new FtpFileSynchronizer(settings);

			WriteLocal("index.html", "home");
			Synchronize(synchronizer, settings);
			WriteLocal("index.html", "home, changed");
			Synchronize(synchronizer, settings);

			Assert.False(synchronizer.IsInProgress);
			Assert.Equal("home, changed", File.ReadAllText(ServerFile("index.html")));
		}

		private void Synchronize(FtpFileSynchronizer synchronizer, FtpConnectionSettings settings)
		{
			UploadOperationManager manager = new UploadOperationManager();
			// The preparing step runs alone, with no condition check, and fills FilesToFTP and
			// LocalJournalFile in the property bag, which are handed to the synchronizer below.
			manager.Add(new PreparingFileOperation(manager, "Starting Update", "Preparing files for upload...", 1.0));
			manager.Initialize();
			manager.PropertyBag.Add("FtpConnectionSettings", settings);
			manager.PropertyBag.Add("OutputFolder", outputFolder);
			manager.ExecuteAll();

			// Initialiaze is called before every run, and the file list and the journal are set
			// after it.
			synchronizer.Initialiaze();
			synchronizer.FilesToFTP = (LocalFtpFileDataCollection)manager.PropertyBag["FilesToFTP"];
			synchronizer.LocalJournalFile = (XmlDocument)manager.PropertyBag["LocalJournalFile"];
			synchronizer.Start();
		}

		[Fact]
		public void WithoutTheWebsitesOwnFtpDialogTheConnectionSettingsPassiveModeIsUsed()
		{
			// Without the website's own FTP dialog, the passive-mode choice comes from the user's
			// connection settings, and this test turns it off.
			Assert.False(FeatureSet.Features.HashInheritedFtpSettingsDialog);
			IFtpSettings ftpSettings = SettingsUtils.UserSettings.GetConnectionSettings().FtpSettings;
			ftpSettings.FtpPassiveMode = false;
			try
			{
				// The repository script gets its own path and serverRoot, and with passive mode
				// off the upload to it works only if the setting is taken from the connection
				// settings.
				using (LocalServer activeOnly = new LocalServer("\"{0}\" \"{1}\" {2}",
					LocalServer.FindRepositoryFile("tests/ZalmeLin.Tests/Integration/active_ftp_server.py"), serverRoot))
				{
					WriteLocal("index.html", "home");
					Publish(false, activeOnly.Port);
				}
				// The files stay in serverRoot after the server is disposed, so the check can come
				// afterwards.
				Assert.Equal("home", File.ReadAllText(ServerFile("index.html")));
			}
			finally
			{
				// The setting is restored to true, not to the value read before, whatever the test
				// did.
				ftpSettings.FtpPassiveMode = true;
			}
		}

		[Fact]
		public void PublishingStopsAtTheLicenceCheckWithoutAValidLicence()
		{
			FindLicenseEventHandler previous = LicenseUtils.FindLicenseHandler;
			// Every licence lookup now yields NullLicense, which is the case without a valid
			// licence.
			LicenseUtils.FindLicenseHandler = delegate(object sender, FindLicenseEventArgs e) { e.License = NullLicense.Instance; };
			try
			{
				UploadOperationManager manager = new UploadOperationManager();
				CheckLicenseOperation operation = new CheckLicenseOperation(manager, "Starting Update", "Validating website information...", 0.02);
				manager.Add(operation);
				manager.PropertyBag.Add("IInternetConnector", null);

				// Only the condition check is run, and it must throw PlannedException.
				Assert.Throws<PlannedException>(delegate { operation.CheckConditions(); });
			}
			finally
			{
				// The previous handler is put back even if the assertion fails, because the
				// handler is static and outlives this test.
				LicenseUtils.FindLicenseHandler = previous;
			}
		}
	}
}
