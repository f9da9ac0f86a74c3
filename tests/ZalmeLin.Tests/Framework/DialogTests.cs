/*
 * Tests the Framework's dialogs by answering them automatically. DialogAnswerer polls the open
 * forms on a Windows Forms timer, whose ticks keep arriving while a modal dialog runs its message
 * loop. For each visible CommonDialogFrame it records the caption, the message, the button texts
 * and the default button. It can then act on the remember check box before clicking the button
 * named after the chosen DialogResult. The tests cover a yes/no question, a confirmation check box
 * bound to a user setting, and how ExceptionHandler shows planned and unexpected exceptions. Being
 * in the EditFlow collection keeps these tests from running in parallel with the other tests that
 * start a RootTask.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonDialog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Settings;
using ZalmeLin.Tests.Framework.EditFlow;

namespace ZalmeLin.Tests.Framework
{
	/// <summary>
	/// The Framework's message and confirmation dialogs, and the display of exceptions.
	/// </summary>
	[Collection("EditFlow")]
	public class DialogTests
	{
		/// <summary>
		/// Answers each message box the Framework shows with the button of a result, from a timer
		/// (the dialogs are modal), and keeps what each box showed.
		/// </summary>
		internal class DialogAnswerer : IDisposable
		{
			/// <summary>
			/// Captions and Messages get one entry per answered dialog, in the order shown.
			/// </summary>
			public ArrayList Captions = new ArrayList();
			public ArrayList Messages = new ArrayList();
			/// <summary>
			/// Buttons holds the button texts of every answered dialog, appended one dialog after
			/// another.
			/// </summary>
			public ArrayList Buttons = new ArrayList();
			/// <summary>
			/// Holds the accept button text of the most recently answered dialog.
			/// </summary>
			public string DefaultButton;
			/// <summary>
			/// Dialogs already handled; without this list, a box still visible on the next tick
			/// would be recorded and clicked twice.
			/// </summary>
			private ArrayList answered = new ArrayList();
			private Timer timer = new Timer();
			private DialogResult answer;
			private CheckBoxAction action;

			public delegate void CheckBoxAction(CheckBox box);

			public DialogAnswerer(DialogResult answer, CheckBoxAction action)
			{
				this.answer = answer;
				this.action = action;
				timer.Interval = 100;
				timer.Tick += new EventHandler(timer_Tick);
				timer.Start();
			}

			private void timer_Tick(object sender, EventArgs e)
			{
				// Iterates over a copy, because clicking a button closes its form and changes
				// Application.OpenForms.
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (form is CommonDialogFrame && form.Visible && !answered.Contains(form))
					{
						answered.Add(form);
						Captions.Add(form.Text);
						// Controls are found by name; Find returns an empty array if the name is
						// missing, so indexing [0] throws.
						Messages.Add(form.Controls.Find("lblMessage", true)[0].Text);
						foreach (Control button in form.Controls.Find("pnlButtons", true)[0].Controls)
						{
							Buttons.Add(button.Text);
						}
						DefaultButton = ((Button)form.AcceptButton).Text;
						if (action != null)
						{
							// Runs before the click, so the dialog closes with the check box in
							// the state the action left it.
							action((CheckBox)form.Controls.Find("chkRemember", true)[0]);
						}
						((Button)form.Controls.Find("btn" + answer, true)[0]).PerformClick();
					}
				}
			}

			/// <summary>
			/// Stops the polling; later dialogs would go unanswered.
			/// </summary>
			public void Dispose()
			{
				timer.Dispose();
			}
		}

		[Fact]
		public void YesNoQuestionShowsTheMessageWithYesAsDefaultAndGivesTheButtonClicked()
		{
			using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.No, null))
			{
				Assert.Equal(DialogResult.No, DialogUtils.ShowYesNoDialog("Delete the page Home?"));
				Assert.Equal(new object[] { "Confirmation" }, answerer.Captions.ToArray());
				Assert.Equal(new object[] { "Delete the page Home?" }, answerer.Messages.ToArray());
				// Buttons are listed in the panel's control order, No before Yes.
				Assert.Equal(new object[] { "No", "Yes" }, answerer.Buttons.ToArray());
				Assert.Equal("Yes", answerer.DefaultButton);
			}
		}

		[Fact]
		public void ConfirmationCheckBoxShowsTheUserSettingAndSavesItUnlessCancelled()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			bool askBeforeClose = SettingsUtils.UserSettings.AskBeforeClose;
			// Forces the setting on, so the check box is expected to show as checked; finally
			// restores and saves the original value.
			SettingsUtils.UserSettings.AskBeforeClose = true;
			bool shownChecked = false;
			try
			{
				// as the program asks before it closes
				using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.Yes, delegate(CheckBox box)
				{
					shownChecked = box.Checked;
					// Records the shown state, then unchecks the box before Yes is clicked.
					box.Checked = false;
				}))
				{
					Assert.Equal(DialogResult.Yes, DialogUtils.ShowConfirmationDialog("Close UniWebsite?", string.Empty,
						"Ask me before closing", "AskBeforeClose", DialogType.YesNo));
					Assert.Equal(DialogUtils.PROGRAMMTITLE, answerer.Captions[0]);
				}
				Assert.True(shownChecked);
				Assert.False(SettingsUtils.UserSettings.AskBeforeClose);
				// A new UserSettings reads the saved value, showing that Yes persisted the
				// unchecked box.
				Assert.False(new UserSettings().AskBeforeClose);

				using (new DialogAnswerer(DialogResult.Cancel, delegate(CheckBox box) { box.Checked = true; }))
				{
					Assert.Equal(DialogResult.Cancel, DialogUtils.ShowConfirmationDialog("Close UniWebsite?", string.Empty,
						"Ask me before closing", "AskBeforeClose", DialogType.YesNoCancelDialog));
				}
				// Cancel leaves the setting false even though the box was checked.
				Assert.False(SettingsUtils.UserSettings.AskBeforeClose);
			}
			finally
			{
				SettingsUtils.UserSettings.AskBeforeClose = askBeforeClose;
				SettingsUtils.Save();
				root.Cancel();
			}
		}

		/// <summary>
		/// Sets a Title for the dialog caption and records whether DoOnError was called.
		/// </summary>
		private class DiskFullException : PlannedException
		{
			public bool Handled;

			public DiskFullException() : base("The disk is full.")
			{
				Title = "Saving";
			}

			public override void DoOnError()
			{
				Handled = true;
			}
		}

		[Fact]
		public void PlannedExceptionIsShownAsAWarningWithItsTitle()
		{
			DiskFullException exception = new DiskFullException();
			using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK, null))
			{
				// The planned exception is wrapped, yet the caption and message come from the
				// inner exception.
				ExceptionHandler.HandleException(this, new TargetInvocationException(exception));
				Assert.Equal(new object[] { "Saving" }, answerer.Captions.ToArray());
				Assert.Equal(new object[] { "The disk is full." }, answerer.Messages.ToArray());
				Assert.Equal(new object[] { "OK" }, answerer.Buttons.ToArray());
			}
			// Handling a planned exception also calls its DoOnError.
			Assert.True(exception.Handled);
		}

		[Fact]
		public void UnexpectedExceptionOffersToSendAReport()
		{
			// The expected report dialog depends on Debug being off.
			Assert.False(SettingsUtils.ApplicationSettings.Debug);
			using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.No, null))
			{
				ExceptionHandler.HandleException(this, new InvalidOperationException("Index out of range"));
				Assert.Equal(new object[] { "Application Error" }, answerer.Captions.ToArray());
				Assert.Equal(new object[] { "No", "Yes" }, answerer.Buttons.ToArray());
				string message = (string)answerer.Messages[0];
				// The message starts with the send_report resource text and ends with the
				// exception's message.
				Assert.StartsWith(ResourceMgr.GetRS(typeof(ExceptionHandlerImplementation), "send_report"), message);
				Assert.EndsWith("Index out of range", message);
			}
		}
	}
}
