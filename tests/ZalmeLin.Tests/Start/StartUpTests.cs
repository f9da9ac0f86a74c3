/*
 * Starts the whole program in-process. RunningProgram installs the feature set once, stores a
 * fresh website file and records it as the last website, then shows MainForm and waits for the
 * root and website editor tasks. Tests run menu commands through WebsiteEditorTask.ExecuteMethod
 * while a 200 ms timer collects each new modal form and answers it with a test delegate; results
 * are read from tasks, forms and files. Dispose cancels the root and drains the quit message its
 * teardown posts. One test instead starts the program as a separate mono process and reads its
 * debug log.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using UniWebsite;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.LogicManagement;
using ZalmeLin.LogicManagement.CreateNewWebsiteWizard;
using ZalmeLin.LogicManagement.ExceptionHandling;
using ZalmeLin.LogicManagement.WebsiteEditor;
using ZalmeLin.Registration;
using ZalmeLin.TemplateManagement;
using ZalmeLin.Tests.WebsiteManagement;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;
using ZalmeLin.ProductManagement.CatalogueEditor;
using ZalmeLin.ProductManagement.ProductEditors;
using ZalmeLin.ProductManagement.ProductGroupEditor;
using ZalmeLin.WebsiteManagement.ProductCataloguePreviews;
using ZalmeLin.OrderManagement.OrderCatalogueEditor;
using ZalmeLin.ReportManagement.ReportCatalogueEditor;
using Janus.Windows.UI.Tab;
using ZalmeLin.WebsiteManagement.TemplateOperations;
using Timer = System.Windows.Forms.Timer;

namespace ZalmeLin.Tests.Start
{
	/// <summary>
	/// The program as UniWebsite.exe puts it together (its features, the main window and its root task),
	/// reopening the website of the last session; a command runs the way the website editor's menu runs
	/// it (ExecuteMethod), and a timer answers each dialog it shows.
	/// </summary>
	public class RunningProgram : IDisposable
	{
		/// <summary>
		/// Built once per test process and reused; later calls re-register the same object instead
		/// of building it again.
		/// </summary>
		private static UniWebsiteFeatures features;

		public MainForm MainForm;
		public ZalmeLinTask Root;
		public WebsiteEditorTask Editor;
		public string WebsiteFile;

		public delegate void Answer(Form dialog);

		public static void InstallFeatures()
		{
			if (features == null)
			{
				WebsiteTests.StageApplicationData();
				features = new UniWebsiteFeatures();
				FeatureSet.Initialize(features);
				features.Initialize();
			}
			// Registered again on every call, because another test, such as the report sheet test,
			// may have installed a different feature set in between.
			FeatureSet.Initialize(features);
		}

		/// <summary>
		/// Starts the main window after a session that edited a new website saved in the file.
		/// </summary>
		public RunningProgram() : this(true)
		{
		}

		/// <summary>
		/// Starts the main window after a first session (no last website: the new-website wizard starts).
		/// </summary>
		public RunningProgram(bool lastWebsite)
		{
			InstallFeatures();
			// Each program gets its own folder under the system temp path, named by a new GUID, so
			// runs do not share website files or temp folders.
			string folder = Path.Combine(Path.Combine(Path.GetTempPath(), "zl-start-tests"), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Cleared first, so that with lastWebsite false the program starts with no last
			// website and opens the new-website wizard.
			RegUtils.LastWebsiteFileName = string.Empty;
			if (lastWebsite)
			{
				WebsiteFile = Path.Combine(folder, "Corner Shop" + LocationUtils.WebsiteExtension);
				// a fresh temp folder, as the program takes before it creates a website
				LocationUtils.ReInitializeTempFolder(false);
				// The website is created, stored as a zipped file and closed before MainForm
				// exists; it is then recorded as the last website, so the main window reopens it
				// from that file.
				Website website = WebsiteManager.Instance.CreateUnpackedWebsite("Corner Shop", TemplateManager.GetInstance().Templates.Default, "Art");
				new WebsiteFileExporter().Store(website, WebsiteFile);
				website.Close();
				RegUtils.LastWebsiteFileName = WebsiteFile;
			}
			RegUtils.LastTempFolderName = Path.Combine(folder, "temp");

			MainForm = new MainForm();
			MainForm.Show();
			// Fetched from TaskManager by type once the form has been shown.
			Root = (ZalmeLinTask)TaskManager.GetTask(typeof(ZalmeLinTask));
			if (lastWebsite)
			{
				// WaitFor gives null if the editor does not appear in time;
				// TheMainWindowReopensTheLastWebsite asserts that it is not null.
				Editor = (WebsiteEditorTask)WaitFor(typeof(WebsiteEditorTask));
			}
		}

		public static ITask WaitFor(Type taskType)
		{
			// Polls at most 300 times at 50 ms, about 15 seconds, pumping messages each time so
			// the UI thread can start the task; on timeout it returns null instead of throwing.
			for (int i = 0; i < 300 && !TaskManager.TaskExists(taskType); i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return TaskManager.TaskExists(taskType) ? TaskManager.GetTask(taskType) : null;
		}

		/// <summary>
		/// Runs the command of the menu; answer sees each dialog it shows and must close it.
		/// Returns the dialogs shown.
		/// </summary>
		public ArrayList Run(string command, Answer answer)
		{
			// ExecuteMethod runs on this thread, so a modal dialog the command opens keeps the
			// call from returning until an answer closes it.
			return Run(delegate { Editor.ExecuteMethod(command); }, answer);
		}

		public ArrayList Run(MethodInvoker job, Answer answer)
		{
			ArrayList shown = new ArrayList();
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// The open forms are copied before the loop, because the live collection changes
				// as dialogs open and close.
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					// Only visible modal forms other than the main window count, and each only
					// once. A dialog still open at the next tick is not answered twice, and the
					// returned list holds each dialog in the order it was found.
					if (form != MainForm && form.Visible && form.Modal && !shown.Contains(form))
					{
						shown.Add(form);
						// answered after the tick, so that the dialogs its answer opens are answered too
						form.BeginInvoke(answer, form);
					}
				}
			};
			timer.Start();
			try
			{
				job();
			}
			finally
			{
				// Disposed even when the job throws, so a leftover timer cannot answer the dialogs
				// of a later test.
				timer.Dispose();
			}
			return shown;
		}

		public void Dispose()
		{
			// A command such as Exit may already have ended the root, so Cancel is called only on
			// a live one.
			if (Root.IsAlive)
			{
				Root.Cancel();
			}
			MainForm.Dispose();
			RegUtils.LastWebsiteFileName = string.Empty;
			// the root task's TearDown ends the application (Application.Exit): a short modal loop takes
			// the quit message, so that later dialogs of the test run show
			Form drain = new Form();
			// The timer closes the drain form after 100 ms; ShowDialog's own message loop runs
			// until then and takes the pending quit message.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate { drain.Close(); };
			timer.Start();
			drain.ShowDialog();
			timer.Dispose();
			drain.Dispose();
		}
	}

	[Collection("EditFlow")]
	public class StartUpTests
	{
		private static string RepositoryRoot()
		{
			// The first GetDirectoryName drops the file name and the second drops the AppData
			// folder, leaving the folder that holds it.
			return Path.GetDirectoryName(Path.GetDirectoryName(ZalmeLin.Tests.Integration.LocalServer.FindRepositoryFile("AppData/AppData.targets")));
		}

		[Fact]
		public void TheProgramStartsTheNewWebsiteWizardOnItsFirstStart()
		{
			string home = Path.Combine(Path.Combine(Path.GetTempPath(), "zl-start-tests"), Guid.NewGuid().ToString("N"));
			string temp = Path.Combine(home, "tmp");
			Directory.CreateDirectory(temp);
			ProcessStartInfo start = new ProcessStartInfo("mono", "UniWebsite.exe");
			start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
			start.UseShellExecute = false;
			// HOME and TMPDIR point the child process at empty folders, so it finds no last
			// website; XDG_CONFIG_HOME points it at the built program's AppData folder.
			start.EnvironmentVariables["HOME"] = home;
			start.EnvironmentVariables["TMPDIR"] = temp;
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(RepositoryRoot(), Path.Combine("UniWebsite", Path.Combine("bin", Path.Combine("Debug", "AppData"))));
			// The program writes its debug log under the temp folder given to it; the test looks
			// there for task-start lines.
			string log = Path.Combine(Path.Combine(temp, "ZalmeLinLogs"), "debug.log");
			string wizardStarted = "Start Task " + typeof(CreateWebsiteWizardTask).FullName;

			using (Process program = Process.Start(start))
			{
				try
				{
					// Waits at most 120 times 500 ms, one minute, stopping early if the program
					// exits or the wizard's start line appears.
					for (int i = 0; i < 120 && !program.HasExited && !LogContains(log, wizardStarted); i++)
					{
						Thread.Sleep(500);
					}
					Assert.True(LogContains(log, wizardStarted));
					Assert.True(LogContains(log, "Start Task " + typeof(ZalmeLinTask).FullName));
				}
				finally
				{
					// The program keeps running after the checks, so it is killed unless it has
					// already exited.
					if (!program.HasExited)
					{
						program.Kill();
					}
				}
			}
		}

		private static bool LogContains(string log, string text)
		{
			if (!File.Exists(log))
			{
				return false;
			}
			// FileShare.ReadWrite lets the log be read while the running program may still have it
			// open for writing.
			using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				return new StreamReader(stream).ReadToEnd().Contains(text);
			}
		}

		[Fact]
		public void TheWizardSavesTheNewWebsiteThatTheNextStartReopens()
		{
			using (RunningProgram program = new RunningProgram(false))
			{
				CreateWebsiteWizardTask wizard = (CreateWebsiteWizardTask)RunningProgram.WaitFor(typeof(CreateWebsiteWizardTask));
				// A GUID part keeps the name unique, because the website file lands in the shared
				// MyWebsitesFolder; the loop then steps to the last step before Finish.
				string name = "Wizard Shop " + Guid.NewGuid().ToString("N").Substring(0, 8);
				wizard.Name = name;
				wizard.BusinessCategory = "Art";
				while (wizard.CurrentStep < wizard.StepCount - 1)
				{
					wizard.NextStep();
				}
				wizard.Finish();

				string file = Path.Combine(LocationUtils.MyWebsitesFolder, name + LocationUtils.WebsiteExtension);
				Assert.True(File.Exists(file));
				// Finish must record the new file as the last website, which is what the next
				// start reopens, and open the website in the editor.
				Assert.Equal(file, RegUtils.LastWebsiteFileName);
				WebsiteEditorTask editor = (WebsiteEditorTask)RunningProgram.WaitFor(typeof(WebsiteEditorTask));
				Assert.Equal(name, editor.Website.Name);
				File.Delete(file);
			}
		}

		[Fact]
		public void TheMainWindowReopensTheLastWebsite()
		{
			using (RunningProgram program = new RunningProgram())
			{
				Assert.NotNull(program.Editor);
				Assert.Equal("Corner Shop", program.Editor.Website.Name);
				Assert.Equal(program.WebsiteFile, program.Editor.Website.ZippedWebsiteFile);
				Assert.Equal(FeatureSet.Features.DisplayProductName + " - Corner Shop", program.MainForm.Text);
			}
		}
	}

	[Collection("EditFlow")]
	public class WebsiteEditorCommandTests
	{
		/// <summary>
		/// Setting DialogResult on a modal form closes it and makes ShowDialog return Cancel to the
		/// code that showed it.
		/// </summary>
		private static void Cancel(Form dialog)
		{
			dialog.DialogResult = DialogResult.Cancel;
		}

		private static T Find<T>(Form dialog, string name) where T : Control
		{
			// Searches all nested controls by name and takes the first match; when there is none,
			// indexing throws and the test fails at that control.
			return (T)dialog.Controls.Find(name, true)[0];
		}

		[Fact]
		public void RenameWebsiteRenamesTheSiteAndTheWindowCaption()
		{
			using (RunningProgram program = new RunningProgram())
			{
				program.Run("RenameWebsite", delegate(Form dialog)
				{
					Find<TextBox>(dialog, "txtName").Text = "Market Stall";
					dialog.DialogResult = DialogResult.OK;
				});

				Assert.Equal("Market Stall", program.Editor.Website.Name);
				Assert.EndsWith(" - Market Stall", program.MainForm.Text);
			}
		}

		[Fact]
		public void ExitSavesTheWebsiteToItsFileWithoutAskingAndEndsTheRootTask()
		{
			using (RunningProgram program = new RunningProgram())
			{
				program.Editor.Website.Name = "Saved On Exit";
				// The file is deleted first, so its presence afterwards shows that Exit wrote it;
				// Run must see no dialog, and the root task must have ended.
				File.Delete(program.WebsiteFile);

				ArrayList shown = program.Run("Exit", Cancel);

				Assert.Empty(shown);
				Assert.False(program.Root.IsAlive);
				Assert.True(File.Exists(program.WebsiteFile));
			}
		}

		[Fact]
		public void NewWebsiteAsksFirstAndThenStartsTheWizard()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// The first answer cancels the question, and no wizard may start; the second says
				// Yes, and the wizard must replace the website editor.
				Assert.Single(program.Run("WebsiteNew", Cancel));
				Assert.False(TaskManager.TaskExists(typeof(CreateWebsiteWizardTask)));

				program.Run("WebsiteNew", delegate(Form dialog)
				{
					dialog.DialogResult = DialogResult.Yes;
				});

				Assert.NotNull(RunningProgram.WaitFor(typeof(CreateWebsiteWizardTask)));
				Assert.False(TaskManager.TaskExists(typeof(WebsiteEditorTask)));
			}
		}

		[Fact]
		public void InternetConnectionSettingsRefuseDialUpWithoutAConnectionName()
		{
			using (RunningProgram program = new RunningProgram())
			{
				Form settings = null;
				ArrayList shown = program.Run("EditInternetConnections", delegate(Form dialog)
				{
					// The settings dialog comes first: dial-up is switched on without a connection
					// name and OK is set, which must bring up a second dialog.
					if (settings == null)
					{
						settings = dialog;
						Find<CheckBox>(dialog, "chUseDial").Checked = true;
						dialog.DialogResult = DialogResult.OK;
					}
					else
					{
						// the validation message; the settings stay open until cancelled
						Cancel(dialog);
						// The settings are still open once the message has been cancelled. This
						// timer cancels them every 300 ms while they are visible and disposes
						// itself once they are hidden.
						Timer later = new Timer();
						later.Interval = 300;
						later.Tick += delegate
						{
							if (settings.Visible)
							{
								Cancel(settings);
							}
							else
							{
								later.Dispose();
							}
						};
						later.Start();
					}
				});

				// The two dialogs are the settings and, second, the validation message, which is a
				// CommonDialogFrame.
				Assert.Equal(2, shown.Count);
				Assert.IsType<CommonDialogFrame>(shown[1]);
			}
		}

		[Fact]
		public void LicenseInformationShowsTheWebsitesLicenceAndLetsNothingPass()
		{
			using (RunningProgram program = new RunningProgram())
			{
				string key = null;
				string debugInformation = null;
				program.Run("ShowLicenseInformation", delegate(Form dialog)
				{
					key = Find<Control>(dialog, "ebKey").Text;
					debugInformation = Find<TextBox>(dialog, "txtDebugInformation").Text;
					Find<Button>(dialog, "bntOk").PerformClick();
				});

				// The dialog must show an empty key and name NullLicense in its debug text, and
				// the licence must not be valid.
				Assert.Equal(string.Empty, key);
				Assert.Contains(typeof(NullLicense).FullName, debugInformation);
				Assert.False(LicenseUtils.GetLicense().IsValid);
			}
		}

		[Fact]
		public void SupportRequestWizardBuildsTheRequestFilesFromTheContactDetailsAndNotes()
		{
			using (RunningProgram program = new RunningProgram())
			{
				System.Collections.Generic.List<string> entries = new System.Collections.Generic.List<string>();
				string request = null;
				string data = null;
				ArrayList shown = program.Run("ShowSupportRequestWizard", delegate(Form dialog)
				{
					// Any dialog other than the wizard is cancelled, so the run does not wait on
					// it.
					if (!(dialog is SupportRequestWizardForm))
					{
						Cancel(dialog);
						return;
					}
					// Next is clicked once to leave the first page, once after the contact
					// details, once after the notes and once more before the request files are
					// read.
					Button next = Find<Button>(dialog, "btnNext");
					next.PerformClick();
					Find<Control>(dialog, "txtName").Text = "Ann Smith";
					Find<Control>(dialog, "txtCompany").Text = "Corner Shop Ltd";
					Find<Control>(dialog, "txtPhone").Text = "0123 456";
					Find<Control>(dialog, "txtEmail").Text = "ann@example.org";
					next.PerformClick();
					Find<Control>(dialog, "txtNotes").Text = "The preview does not open.";
					next.PerformClick();
					next.PerformClick();
					// The SystemInfo of the wizard page that holds the notes box gives the request
					// archive's path and the data file.
					SystemInfo info = ((BaseSupportWizardPage)DialogUtils.FindTypedParent(Find<Control>(dialog, "txtNotes"), typeof(BaseSupportWizardPage))).SystemInfo;
					request = info.RequestFileName;
					data = info.DataFile;
					// The request file is opened as a zip archive. Its entry names are collected,
					// and ut_request.xml is read back as text into the same request variable.
					using (ZipFile zip = new ZipFile(request))
					{
						foreach (ZipEntry entry in zip)
						{
							entries.Add(entry.Name);
						}
						using (Stream stream = zip.GetInputStream(zip.GetEntry("ut_request.xml")))
						{
							request = new StreamReader(stream).ReadToEnd();
						}
					}
					Find<Button>(dialog, "btnCancel").PerformClick();
				});

				Assert.Single(shown);
				Assert.Contains("ut_request_data.zip", entries);
				Assert.Contains("ut_request.xml", entries);
				Assert.Contains("Ann Smith", request);
				Assert.Contains("The preview does not open.", request);
				Assert.Contains("<OSVersion>", data);
			}
		}

		[Fact]
		public void DownloadOrdersOfAWebsiteNeverPublishedOnlySaysSo()
		{
			using (RunningProgram program = new RunningProgram())
			{
				// For a website that was never published, the command shows just one message,
				// which is cancelled.
				ArrayList shown = program.Run("DownloadOrders", Cancel);

				Assert.IsType<CommonDialogFrame>(Assert.Single(shown));
			}
		}

		[Theory]
		[InlineData("PasswordProtect", "Password Protect Website")]
		[InlineData("UpdateImageConstraints", "Update Image Constraints")]
		[InlineData("EditApplicationSettings", "Application Settings")]
		[InlineData("EditListFTPSettings", "FTP Settings")]
		[InlineData("EditOrderSettings", "Order Settings")]
		[InlineData("SearchInfoEdit", "Search Engine Information")]
		[InlineData("ImportProducts", "Import Products")]
		[InlineData("PublishWebsite", "Publish website to")]
		[InlineData("ShowAbout", "UniWebsite 2006")]
		public void CommandShowsItsDialog(string command, string caption)
		{
			using (RunningProgram program = new RunningProgram())
			{
				ArrayList shown = program.Run(command, Cancel);

				Assert.Single(shown);
				// The caption only has to begin with the given text, so captions with more text
				// after it still match.
				Assert.StartsWith(caption, ((Form)shown[0]).Text);
			}
		}

		[Theory]
		[InlineData("ChangeTemplate", typeof(ChangeWebsiteTemplateTask))]
		[InlineData("CustomizeTemplateStyles", typeof(TemplateOperationsGroupEditorTask))]
		[InlineData("ChangeTemplateColourScheme", typeof(CreateCustomColourSchemeTemplateTask))]
		public void TemplateCommandShowsItsEditorInTheMainWindow(string command, Type editorType)
		{
			using (RunningProgram program = new RunningProgram())
			{
				// These commands open their editor inside the main window rather than as a modal
				// dialog, so Run sees no dialog at all.
				Assert.Empty(program.Run(command, Cancel));
				Assert.True(TaskManager.TaskExists(editorType));
			}
		}

		[Theory]
		[InlineData("Products", typeof(CatalogueEditorTask))]
		[InlineData("Orders", typeof(OrderCatalogueEditorTask))]
		[InlineData("Reports", typeof(ReportCatalogueEditorTask))]
		public void ATabShowsItsEditorAndThePagesTabShowsThePagesEditorAgain(string tab, Type editorType)
		{
			using (RunningProgram program = new RunningProgram())
			{
				UITab tabs = (UITab)program.MainForm.Controls.Find("tcMain", true)[0];

				tabs.SelectedTab = FindTab(tabs, tab);
				// IsShown accepts the editor or any task below it as the active task.
				Assert.True(IsShown(program.Root, RunningProgram.WaitFor(editorType)));

				tabs.SelectedTab = FindTab(tabs, "Pages");
				Assert.True(IsShown(program.Root, program.Editor.Children.Find(typeof(WebsitePagesEditorTask))));
				// Going back to Pages must make the other editor inactive, not merely show the
				// pages editor as well.
				Assert.False(IsShown(program.Root, TaskManager.GetTask(editorType)));
			}
		}

		[Fact]
		public void ProductPreviewPlacesTheProductPickerInItsHeaderAndSaysThereAreNoShopPages()
		{
			using (RunningProgram program = new RunningProgram())
			{
				UITab tabs = (UITab)program.MainForm.Controls.Find("tcMain", true)[0];
				tabs.SelectedTab = FindTab(tabs, "Products");
				ITask group = RunningProgram.WaitFor(typeof(CatalogueEditorTask)).Children.Find(typeof(ProductGroupEditorTask));
				ITask products = group.Children.Find(typeof(ProductsEditorTask));
				ITask preview = group.Children.Find(typeof(ProductPreviewTask));
				// The preview's main part and the group's inner tab control are fetched before
				// switching, so they can be checked afterwards.
				Control previewPart = (Control)preview.TaskUi.Parts[TaskUiPartName.Main];
				UITab views = (UITab)((Control)group.TaskUi.Parts[TaskUiPartName.Client]).Controls.Find("uiTab1", true)[0];

				// The tab is selected through Run, so any dialog it opened would be closed and
				// counted; none may appear.
				ArrayList shown = program.Run(delegate { views.SelectedTab = FindTab(views, "Product Preview"); }, delegate(Form dialog) { dialog.Close(); });

				Assert.Empty(shown);
				// The products navigator must now sit in the preview's placeholder panel, and the
				// error label must show the message that there are no shop pages.
				Assert.Same(previewPart.Controls.Find("pnlNavigatorPlace", true)[0], ((Control)products.TaskUi.Parts["ProductsNavigator"]).Parent);
				Assert.Equal(preview.ResourceCollection.RequireString("#message_please_add_online_shop"), previewPart.Controls.Find("lblError", true)[0].Text);
			}
		}

		/// <summary>
		/// The task or one of its children is the active task.
		/// </summary>
		private static bool IsShown(ZalmeLinTask root, ITask task)
		{
			// Walks from the active task up through its parents, stopping at the root or where
			// there is no parent; the task is met on the way only if it is active or an ancestor
			// of the active task.
			for (ITask active = root.ActiveTask; active != null && active != root; active = active.Context.ParentTask)
			{
				if (active == task)
				{
					return true;
				}
			}
			return false;
		}

		private static UITabPage FindTab(UITab tabs, string text)
		{
			foreach (UITabPage page in tabs.TabPages)
			{
				if (page.Text == text)
				{
					return page;
				}
			}
			// Throws with the missing text when no tab matches, so a renamed tab fails the test at
			// this point.
			throw new ArgumentException(text);
		}
	}
}
