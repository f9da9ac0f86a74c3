using System.Windows.Forms;
using ZalmeLin.Framework.CommonDialog;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Questions and messages of a task; message keys are read through the task's resources.
	/// </summary>
	public class TaskMessages : ITaskMessages
	{
		private ITask task;

		public TaskMessages(ITask task)
		{
			this.task = task;
		}

		private string Format(string messageKey, object[] messageParams)
		{
			return task.ResourceCollection.FormatString(messageKey, messageParams);
		}

		public DialogResult AskQuestion(string messageKey, params object[] messageParams)
		{
			return DialogUtils.ShowYesNoDialog(Format(messageKey, messageParams), true);
		}

		public void ThrowValidationException(string messageKey, params object[] messageParams)
		{
			throw new ValidationException(Format(messageKey, messageParams));
		}

		public DialogResult AskSaveData()
		{
			return DialogUtils.ShowModalDialogue(
				ResourceMgr.GetRS(typeof(TaskMessages), "#save_changes_question"),
				task.TaskTitle,
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1,
				MessageBoxOptions.DefaultDesktopOnly);
		}

		/// <summary>
		/// Asks a Yes/No question with a "do not show again" check box remembered under
		/// doNotShowThisMessageAgainKey; true for Yes.
		/// </summary>
		public bool ShowWithRequestToShowItAgain(string messageKey, string doNotShowThisMessageAgainKey)
		{
			return DialogUtils.ShowConfirmationDialog(
				task.ResourceCollection.RequireString(messageKey),
				null,
				task.ResourceCollection.RequireString(doNotShowThisMessageAgainKey),
				doNotShowThisMessageAgainKey,
				DialogType.YesNoDialog) == DialogResult.Yes;
		}

		public void Show(string messageKey, params object[] messageParams)
		{
			DialogUtils.ShowInformation(Format(messageKey, messageParams));
		}
	}
}
