/*
 * Declares task-level user messages looked up by message key with format parameters: questions
 * returning a DialogResult, plain notices, a save-data prompt, a notice the user can suppress, and
 * validation exceptions.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskMessages{
		DialogResult AskQuestion(string messageKey, params object[] messageParams);
		void ThrowValidationException(string messageKey, params object[] messageParams);
		DialogResult AskSaveData();
		bool ShowWithRequestToShowItAgain(string messageKey, string doNotShowThisMessageAgainKey);
		void Show(string messageKey, params object[] messageParams);
	}
}
