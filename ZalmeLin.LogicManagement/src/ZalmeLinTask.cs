/*
 * Runs the application's top-level lifecycle. On start it recovers an unpacked website left in the
 * previous temp folder, reopens the last edited website, or starts the create-website wizard. The
 * crash-recovery, open and wizard paths all end in EditWebsite, which keeps the website in the
 * website field and starts a WebsiteEditorTask child. Open, new and exit requests first go through
 * CurrentWebsiteSaved, which may run a save-as task. Child tasks report back through Disposed
 * handlers, so the next step happens only when the child ends. UnInitializeCurrentWebsite and
 * TearDown close and dispose the active website.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Asynchronized;
using ZalmeLin.Framework.CommonDialog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.EditFlow;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.Registration;
using ZalmeLin.TemplateManagement;
using ZalmeLin.WebsiteManagement;

namespace ZalmeLin.LogicManagement
{
	/// <summary>
	/// This is the root task of the application.
	/// </summary>
	public class ZalmeLinTask : RootTask
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (ZalmeLinTask));

		private MainForm mainForm;
		private WebsiteManager websiteManager = WebsiteManager.Instance;
		private Website website = null;
		private Container components = null;

		/// <summary>
		/// Creates the task and starts it with a context whose model and form are both the given
		/// main form.
		/// </summary>
		public static ZalmeLinTask StartZalmeLinTask(MainForm form)
		{
			ZalmeLinTask task = new ZalmeLinTask();

			TaskContext context = new TaskContext(typeof (ZalmeLinTask), form, null, task, form);

			task.Start(context);
			return task;
		}

		#region Construction and Destruction

		public ZalmeLinTask(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public ZalmeLinTask()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
		}

		#endregion

		#region TaskOverriding

		protected override void SetUp()
		{
			base.SetUp();
			// The editor model must be a MainForm, or the cast throws.
			mainForm = (MainForm) ObjectEditor.Model;
			mainForm.Icon = Features.ApplicationIcon;
			mainForm.SetCaption(string.Empty);
			// License lookups are answered through the editor child from now on (see
			// LicenseUtils_FindLicenseHandler).
			LicenseUtils.FindLicenseHandler = LicenseUtils_FindLicenseHandler;	
		}

		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted(e);

			// Reuses the previous run's temp folder so an unpacked website left there can be
			// recovered.
			LocationUtils.ReInitializeTempFolder(RegUtils.LastTempFolderName);

			WebsiteFiles websiteFiles = new WebsiteFiles();
			if (File.Exists(websiteFiles.XmlFileName) && RecoverAfterCrash())
			{
				return;
			}

			// Reached only when there was nothing to recover or recovery was declined or failed,
			// so a fresh temp folder is made and recorded for the next run.
			LocationUtils.ReInitializeTempFolder(true);
			RegUtils.LastTempFolderName = LocationUtils.TempFolder;

			if (File.Exists(LastWebsiteFileName) && OpenLastEditedWebsite())
			{
				return;
			}
			// Clears the stored name so a missing or unopenable file is not tried again on the
			// next start.
			LastWebsiteFileName = string.Empty;
			CreateNewWebsite();
		}

		private bool RecoverAfterCrash()
		{
			try
			{
				if (DialogResult.Yes != Messages.AskQuestion("#recover_after_crash_question"))
				{
					return false;
				}

				// Installs the template found among the unpacked files before the website itself
				// is read.
				TemplateManager.GetInstance().CheckAndInstallUnpackedTemplate(LocationUtils.UnpackedWebsiteFiles);

				Website newWebsite = WebsiteManager.Instance.ReadUnpackedUniWebsite();
				EditWebsite(newWebsite);
				// With no archive name, a later save asks the user first and then shows the file
				// dialog instead of writing silently.
				newWebsite.ZippedWebsiteFile = string.Empty;
				return true;
			}
			catch (Exception ex)
			{
				// Returning false lets OnStarted fall through to a fresh temp folder.
				Activate();
				ExceptionHandler.HandleException(this, new CannotOpenWebsiteException(ex));
				return false;
			}
		}

		protected override void TearDown()
		{
			base.TearDown();

			try
			{
				// Moves the working directory out of the folders that are about to be deleted.
				Directory.SetCurrentDirectory(Path.GetTempPath());

				if (website != null)
				{
					website.Close();
					// The base folder is read before Dispose, then removed with all its contents.
					string baseFolder = website.Files.BaseFolder;
					website.Dispose();

					Directory.Delete(baseFolder, true);
					website = null;
				}
				// Any failure is only logged; the application exits either way.
				Directory.Delete(LocationUtils.TempFolder, true);
			}
			catch (Exception ex)
			{
				Logger.WarnException("Delete Temp Folder Failed", ex);
			}

			Application.Exit();
		}

		private void EditWebsite(Website newWebsite)
		{
			website = newWebsite;
			if (website != null)
			{
				website.WebsiteNameChanged += website_WebsiteNameChanged;
			}
		    // Called directly so the caption shows the new name at once; with a null website it
		    // leaves the caption unchanged.
		    website_WebsiteNameChanged(null, null);

			websiteManager.SetActiveWebsite(website);
			// Records the temp folder in use so a crash while editing can be recovered on the next
			// start.
			RegUtils.LastTempFolderName = LocationUtils.TempFolder;

			if (website != null)
			{
			    WebsiteEditor.WebsiteEditorTask child = new WebsiteEditor.WebsiteEditorTask();
				child.Start(CreateChildTaskContext(child, website));
				child.Activate();
			}
		}

		private void website_WebsiteNameChanged(object sender, EventArgs e)
		{
			if (website != null)
			{
				mainForm.SetCaption(website.Name);
			}
		}

		private void createWebsiteWizard_Disposed(object sender, EventArgs e)
		{
			// A cancelled or failed wizard leaves things as they are.
			if (((ITask) sender).TaskResult != TaskResult.OK)
				return;

            TaskCash.Instance.Reset();
			GC.Collect();

            CreateNewWebsiteWizard.CreateWebsiteWizardTask createTask = (CreateNewWebsiteWizard.CreateWebsiteWizardTask)sender;
            Website newWebsite = createTask.Website; 
            // Stores the new archive name so the next start reopens this website.
            LastWebsiteFileName = newWebsite.ZippedWebsiteFile; 
            EditWebsite(newWebsite);
		}

		private void LicenseUtils_FindLicenseHandler(object sender, FindLicenseEventArgs e)
		{
			WebsiteEditor.WebsiteEditorTask editor = (WebsiteEditor.WebsiteEditorTask) Children.Find(typeof (WebsiteEditor.WebsiteEditorTask));
			// NullLicense is the result when there is no editor child, or no license and
			// registration was not requested.
			e.License = NullLicense.Instance;
			if (editor != null)
			{
				if (editor.Website.HasLicense)
				{
					e.License = editor.Website.SafeLicense;
				}
				else if (e.RunRegistrationIfRequired)
				{
					IRegistrator registrator = new HtmlRegistrator();
					e.License = registrator.Register();
					if (e.License != null)
					{
						website.UpdateLicense(e.License);
					}
				}
			}
		}

		public bool ReadyToExit()
		{
			// Starts as Yes, so with AskBeforeClose off the application closes without a dialog.
			DialogResult result = DialogResult.Yes;
			if (SettingsUtils.UserSettings.AskBeforeClose)
			{
				string question = string.Format(ResourceMgr.GetRS(GetType(), "#mainform_closeconfirmation_message"), Features.DisplayProductName);
				string checkMessage = string.Format(ResourceMgr.GetRS(GetType(), "#mainform_closeconfirmation_check_message"),
					Features.DisplayProductName);
				result = DialogUtils.ShowConfirmationDialog(question, string.Empty, checkMessage,
								"AskBeforeClose", DialogType.YesNo);
			}
			return (result == DialogResult.Yes);
		}

		/// <summary>
		/// Returns false to stop the caller when the editor won't activate or saving fails or is
		/// cancelled; returns true when there is no editor, the user declines to save an unnamed
		/// website, or the save succeeds.
		/// </summary>
		public bool CurrentWebsiteSaved()
		{
            WebsiteEditor.WebsiteEditorTask editor = (WebsiteEditor.WebsiteEditorTask)Children.Find(typeof(WebsiteEditor.WebsiteEditorTask));
			if (editor != null)
			{
				if (! editor.Activate())
				{
					return false;
				}
				WebsiteSaveAsTask saveAsTask = new WebsiteSaveAsTask();
				// A website with an archive name is saved there without a file dialog.
				if (!StringUtils.IsEmpty(website.ZippedWebsiteFile))
				{
					saveAsTask.FileName = website.ZippedWebsiteFile;
					saveAsTask.ShowFileDialog = false;
				}
				else if (Messages.AskQuestion("#save_website_question") != DialogResult.Yes)
				{
					return true;
				}

				try
				{
					saveAsTask.Start(editor.CreateChildTaskContext(saveAsTask, website));
					if (saveAsTask.TaskResult != TaskResult.OK)
					{
						return false;
					}
				}
				catch (Exception ex)
				{
					Logger.WarnException("CanApplicationExit Failed", ex);
					// Clears both names so the failed file is neither used as a silent save target
					// nor reopened on the next start.
					website.ZippedWebsiteFile = string.Empty;
					LastWebsiteFileName = string.Empty;
					ExceptionHandler.HandleException(this, new CannotSaveWebsiteException(ex));
					return false;
				}
			}
			return true;
		}

		public bool WebsiteOpen(string fileName)
		{
			if (!CurrentWebsiteSaved())
				return false;

			WebsiteOpenTask task = new WebsiteOpenTask();
			if (!StringUtils.IsEmpty(fileName))
			{
				task.FileName = fileName;
				task.ShowFileDialog = false;
			}
			task.Disposed += websiteOpenTask_Disposed;
			// The open task runs under the first child, usually the editor, if there is one;
			// otherwise under this task.
			ITask parent = (Children.Count == 0) ? this : Children[0];
			// Only reports whether the task started; the website switch happens in
			// websiteOpenTask_Disposed.
			return task.Start(parent.CreateChildTaskContext(task, null));
		}

		private void websiteOpenTask_Disposed(object sender, EventArgs e)
		{
			WebsiteOpenTask task = (WebsiteOpenTask) sender;
			if (task.TaskResult == TaskResult.OK)
			{
				Children.CancelAll();
				EditWebsite(task.OpenedWebsite);
			}
			else
			{
				// If opening failed and no editor remains, the wizard is started instead of
				// leaving no website.
				if (Children.Find(typeof(WebsiteEditor.WebsiteEditorTask)) == null)
				{
					Children.CancelAll();
					CreateNewWebsite();
				}
			}
		}

		private void CreateNewWebsite()
		{
			UnInitializeCurrentWebsite();
			ITask createWebsiteWizard = new CreateNewWebsiteWizard.CreateWebsiteWizardTask();
			createWebsiteWizard.Disposed += createWebsiteWizard_Disposed;
			createWebsiteWizard.Start(CreateChildTaskContext(createWebsiteWizard, null));
		}

		private bool OpenLastEditedWebsite()
		{
			try
			{
				UnInitializeCurrentWebsite();
				// True means only that the open task started; its outcome is handled in
				// websiteOpenTask_Disposed.
				WebsiteOpen(LastWebsiteFileName);
				return true;
			}
			catch (Exception ex)
			{
				Activate();
				ExceptionHandler.HandleException(this, new CannotOpenWebsiteException(ex));
				UnInitializeCurrentWebsite();
				return false;
			}
		}

		public string LastWebsiteFileName
		{
			get
			{
				// The application setting takes priority; the registry value is used when it is
				// empty, while the setter writes only the registry.
				string fileName = SettingsUtils.ApplicationSettings.OpenWebsiteFile;
				if (StringUtils.IsEmpty(fileName))
				{
					fileName = RegUtils.LastWebsiteFileName;
				}
				return fileName;
			}
			set
			{
				RegUtils.LastWebsiteFileName = value;
			}
		}

		protected internal void UnInitializeCurrentWebsite()
		{
			if (website != null)
			{
				website.WebsiteNameChanged -= website_WebsiteNameChanged;
				website.Close();
				website.Dispose();
				website = null;
			}
			// The temp folder is recreated even when there was no website, and cached tasks are
			// reset.
			LocationUtils.ReInitializeTempFolder(true);
			TaskCash.Instance.Reset();
			GC.Collect();
		}

		public bool WebsiteNew()
		{
			if (Messages.AskQuestion("#do_you_want_to_create_new_website") != DialogResult.Yes)
				return false;
			if (!CurrentWebsiteSaved())
				return false;

			Children.CancelAll();
			CreateNewWebsite();
			return true;
		}



		public bool Exit()
		{
			if (! CurrentWebsiteSaved())
				return false;

			// Cancelling the wizard gives it a non-OK result, so its Disposed handler creates no
			// website.
			ITask unfinishedCreteWebsiteWizard = Children.Find(typeof(CreateNewWebsiteWizard.CreateWebsiteWizardTask));
			if (unfinishedCreteWebsiteWizard != null)
			{
				unfinishedCreteWebsiteWizard.Cancel();
			}

			try
			{
				Logger.Info("Exiting application by Finishing all Child");
				// Task runs are postponed while children finish; in the finally block the
				// postponed ones are cleared before RunPostponedTasks, so none of them run.
				AsynchronizedManager.Instance.PostponeTaskRun();
				AsynchronizedManager.BreakAll();
				Finish();
			}
			finally
			{
				AsynchronizedManager.Instance.ClearPostponedTasks();
				AsynchronizedManager.Instance.RunPostponedTasks();
			}
			// Reports whether finishing actually ended this task.
			return !IsAlive;
		}

		public override Form RootForm
		{
			get { return mainForm; }
		}
		#endregion

	}
}
