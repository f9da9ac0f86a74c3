/*
 * Tests the application settings editor, run as a modal task under a RootTask. The static
 * constructor sets up FeatureSet and LocationUtils once and tolerates setup done earlier by
 * another class. StartRootTask starts the root task that other EditFlow tests also use.
 * EditSettings polls for the task's window on a timer and hands it to a test action, which closes
 * it by setting DialogResult. The tests check that OK saves the user settings and that Cancel
 * restores values changed during editing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.AppSettingsEditor;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Settings;

namespace ZalmeLin.Tests.Framework.EditFlow
{
	[Collection("EditFlow")]
	public class TaskFlowTests
	{
		static TaskFlowTests()
		{
			string folder = Path.Combine(Path.GetTempPath(), "zl-editflow-tests");
			try
			{
				// Reading Features is expected to throw InvalidOperationException until it is
				// initialized; only then are the design-time features installed.
				Assert.NotNull(FeatureSet.Features);
			}
			catch (InvalidOperationException)
			{
				FeatureSet.Initialize(new DesingTimeFeatures());
			}
			try
			{
				// The same temporary folder is given for both locations.
				LocationUtils.Initialize(folder, folder, false);
			}
			catch (InvalidOperationException)
			{
				// already initialized by another test class
			}
		}

		internal static RootTask StartRootTask()
		{
			RootTask root = new RootTask();
			// The test fails at once if the root task does not start.
			Assert.True(root.Start(new TaskContext(typeof(RootTask), null, null, root, null, TaskAction.Root)));
			return root;
		}

		private delegate void DialogAction(Form form, ApplicationSettingsEditorTask task);

		/// <summary>
		/// Runs the settings editor as the website editor does (a modal task under the active task)
		/// and, once its window is up, lets the action work in it.
		/// </summary>
		private static TaskResult EditSettings(DialogAction action)
		{
			ApplicationSettingsEditorTask task = new ApplicationSettingsEditorTask();
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form openForm in new ArrayList(Application.OpenForms))
				{
					if (openForm is TaskForm)
					{
						// Stopping first makes the action run once, even if later ticks arrive
						// while it works.
						timer.Stop();
						action(openForm, task);
					}
				}
			};
			timer.Start();
			// Blocks until the window closes, while the timer ticks keep running; the user
			// settings object is passed as the task's model.
			TaskResult result = TaskManager.StartModalTask(task, SettingsUtils.UserSettings);
			timer.Dispose();
			return result;
		}

		[Fact]
		public void SettingsEditorShowsItsPartInADialogAndSavesTheUserSettingsOnDone()
		{
			RootTask root = StartRootTask();
			bool autoSave = SettingsUtils.UserSettings.AutoSaveChanges;
			string title = null;
			System.Drawing.Size size = System.Drawing.Size.Empty;

			Assert.Equal(TaskResult.Finished, EditSettings(delegate(Form form, ApplicationSettingsEditorTask task)
			{
				title = form.Text;
				size = form.ClientSize;
				((UICheckBox)form.Controls.Find("cbxShowDialog", true)[0]).Checked = !autoSave;
				form.DialogResult = DialogResult.OK;
			}));

			Assert.Equal("Application Settings", title);
			// The dialog's client area takes the editor part's default size.
			Assert.Equal(new ApplicationSettingsEditorPart().Size, size);
			Assert.Equal(!autoSave, new UserSettings().AutoSaveChanges);
			Assert.True(root.IsActive);
			root.Cancel();
		}

		[Fact]
		public void CancelledSettingsEditorRollsTheChangesBack()
		{
			RootTask root = StartRootTask();
			bool askBeforeClose = SettingsUtils.UserSettings.AskBeforeClose;

			Assert.Equal(TaskResult.Canceled, EditSettings(delegate(Form form, ApplicationSettingsEditorTask task)
			{
				((UICheckBox)form.Controls.Find("cbxAskBeforeClose", true)[0]).Checked = !askBeforeClose;
				// Pushes the page into the model, so the in-memory setting changes before Cancel
				// is pressed.
				task.ForsePageToModel();
				Assert.Equal(!askBeforeClose, SettingsUtils.UserSettings.AskBeforeClose);
				form.DialogResult = DialogResult.Cancel;
			}));

			// Cancel has put back the value held before editing.
			Assert.Equal(askBeforeClose, SettingsUtils.UserSettings.AskBeforeClose);
			root.Cancel();
		}
	}
}
