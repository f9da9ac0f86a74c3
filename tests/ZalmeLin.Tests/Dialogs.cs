using System.Collections;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework;

namespace ZalmeLin.Tests
{
	/// <summary>
	/// Answers the modal dialogs a job opens, from a timer of the dialog's own message loop.
	/// </summary>
	internal static class Dialogs
	{
		internal delegate void DialogAction(Form dialog);

		internal delegate bool Job();

		/// <summary>
		/// Once a task dialog is up, lets the action work in it and closes it with OK.
		/// </summary>
		internal static Timer AnswerDialog(DialogAction action)
		{
			return AnswerDialog(typeof(TaskForm), action);
		}

		/// <summary>
		/// Once a dialog of the given type is up, lets the action work in it and closes it with OK.
		/// </summary>
		internal static Timer AnswerDialog(System.Type dialogType, DialogAction action)
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form openForm in new ArrayList(Application.OpenForms))
				{
					if (dialogType.IsInstanceOfType(openForm))
					{
						timer.Stop();
						action(openForm);
						openForm.DialogResult = DialogResult.OK;
					}
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// Runs the job, answering the message it shows with the given button.
		/// </summary>
		internal static bool Answering(DialogResult answer, Job job)
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form openForm in new ArrayList(Application.OpenForms))
				{
					if (openForm is CommonDialogFrame)
					{
						openForm.DialogResult = answer;
					}
				}
			};
			timer.Start();
			try
			{
				return job();
			}
			finally
			{
				timer.Dispose();
			}
		}

		/// <summary>
		/// The first control of the given name in the parts of the task's window, or null.
		/// </summary>
		internal static Control FindControl(ITask task, string name)
		{
			foreach (object item in task.TaskUi.Parts)
			{
				Control part = (Control) (item is DictionaryEntry ? ((DictionaryEntry) item).Value : item);
				Control[] found = part.Controls.Find(name, true);
				if (found.Length > 0)
				{
					return found[0];
				}
			}
			return null;
		}

		internal static AxSHDocVw.AxWebBrowser FindBrowser(Control control)
		{
			foreach (Control child in control.Controls)
			{
				AxSHDocVw.AxWebBrowser browser = child as AxSHDocVw.AxWebBrowser;
				if (browser == null)
				{
					browser = FindBrowser(child);
				}
				if (browser != null)
				{
					return browser;
				}
			}
			return null;
		}
	}
}
