using System;
using System.IO;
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
				Assert.NotNull(FeatureSet.Features);
			}
			catch (InvalidOperationException)
			{
				FeatureSet.Initialize(new DesingTimeFeatures());
			}
			try
			{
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
			Assert.True(root.Start(new TaskContext(typeof(RootTask), null, null, root, null, TaskAction.Root)));
			return root;
		}

		[Fact]
		public void SettingsEditorIsShownFromItsDescriptionAndSavesTheUserSettingsOnFinish()
		{
			RootTask root = StartRootTask();
			ControlTaskUiContext place = new ControlTaskUiContext();
			ApplicationSettingsEditorTask task = new ApplicationSettingsEditorTask();
			TaskContext context = new TaskContext(typeof(ApplicationSettingsEditorTask), SettingsUtils.UserSettings, root, root, place, TaskAction.Edit);

			Assert.True(task.Start(context));
			Assert.True(task.IsActive);
			ApplicationSettingsEditorPart part = Assert.IsType<ApplicationSettingsEditorPart>(Assert.Single(place.Controls));

			bool autoSave = !SettingsUtils.UserSettings.AutoSaveChanges;
			((UICheckBox)part.Controls["cbxShowDialog"]).Checked = autoSave;
			task.Finish();

			Assert.Equal(TaskResult.Finished, task.TaskResult);
			Assert.True(root.IsActive);
			Assert.Equal(autoSave, new UserSettings().AutoSaveChanges);
			root.Cancel();
		}

		[Fact]
		public void CancelledSettingsEditorRollsTheChangesBack()
		{
			RootTask root = StartRootTask();
			ApplicationSettingsEditorTask task = new ApplicationSettingsEditorTask();
			ControlTaskUiContext place = new ControlTaskUiContext();
			TaskContext context = new TaskContext(typeof(ApplicationSettingsEditorTask), SettingsUtils.UserSettings, root, root, place, TaskAction.Edit);
			Assert.True(task.Start(context));

			bool askBeforeClose = SettingsUtils.UserSettings.AskBeforeClose;
			((UICheckBox)place.Controls[0].Controls["cbxAskBeforeClose"]).Checked = !askBeforeClose;
			Assert.False(task.CanCloseSilently);
			task.Cancel();

			Assert.Equal(TaskResult.Canceled, task.TaskResult);
			Assert.Equal(askBeforeClose, SettingsUtils.UserSettings.AskBeforeClose);
			root.Cancel();
		}
	}
}
