/*
 * Turns exceptions delivered through a ThreadExceptionEventHandler into logging and dialogs.
 * CreateHandler returns a delegate for HandleException. That method unwraps the exception, exits
 * on a failed password authentication, passes everything else to ProcessException, and exits after
 * processing a CriticalException. ProcessException shows planned exceptions as warnings. Other
 * exceptions are shown as full details in debug mode, or as an offer to start the support request
 * wizard otherwise.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using NLog;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonDialog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.Exceptions;

namespace ZalmeLin.Framework
{
	public class ExceptionHandlerImplementation: IExceptionHandler
	{
		static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ExceptionHandler));

		public ThreadExceptionEventHandler CreateHandler()
		{			
			return new ThreadExceptionEventHandler(HandleException);
		}

		void HandleException(object sender, ThreadExceptionEventArgs t)
		{
			// The type-wide lock serialises concurrent handler calls. ProcessException takes the
			// same lock again, which works because the lock is re-entrant on one thread.
			lock(typeof(ExceptionHandlerImplementation))
			{
				Logger.Info("HandleException sender {0}, event {1}", sender, t);
				Logger.Info("Exception {0}", t.Exception);
				Exception ex = ExceptionUtils.GetOriginalException(t.Exception);
				if (ex is PasswordAuthenticationFailedException)
				{
					Application.Exit();
					return;
				}
				try
				{
					// ProcessException receives both the unwrapped exception, whose type picks the
					// dialog, and the original one, whose full details are reported.
					ProcessException(ex, t.Exception);
				}
				catch (BaseException bex)
				{
					// Only BaseException failures raised by the handling itself are caught here.
					// Each text is cut to at most 1024 characters.
					string originalText = ex.ToString();
					string handlerText = bex.ToString();
					MessageBox.Show(
						ObjectUtils.MainForm,
						"Original exception:\n"
						+ originalText.Substring(0, Math.Min(1024, originalText.Length))
						+ "\n\nException occurred during exception handling:\n"
						+ handlerText.Substring(0, Math.Min(1024, handlerText.Length))
						, "Error in Error Handler"
						, MessageBoxButtons.AbortRetryIgnore
						, MessageBoxIcon.Stop);
				}
				if (ex is CriticalException)
				{
					Application.Exit();
				}
			}
		}
		
		
		DialogResult ProcessException(Exception originalException, Exception realException)
		{
			lock(typeof(ExceptionHandlerImplementation))
			{
				string title="Application Error";
				string message = originalException.Message;
				Exception ex = originalException;
				Logger.Debug("ShowThreadExceptionDialog exception type is {0}",  originalException.GetType());
				
				if (originalException is EncapsulatedException)
				{
					Logger.Debug("Show EncapsulatedException");
					// An encapsulated exception is handled as its inner exception, with no real
					// exception passed on.
					return ProcessException(originalException.InnerException, null);
				}

				if (originalException is PlannedException)
				{
					// A planned exception supplies its own title and runs DoOnError before the
					// warning dialog appears.
					PlannedException plannedException = (PlannedException)originalException;
					title = plannedException.Title;
					plannedException.DoOnError();
				}
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat("Exception to string: {0}\r\n", ex.ToString());
				sb.Append("\r\n");

				if (originalException is PlannedException)
				{
					Logger.Info("Show PlannedException. Message {0}, Type {1}, Details {2}, "
						, originalException.Message
						, originalException.GetType()
						, sb);
					using (CommonDialogFrame frame = new CommonDialogFrame(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly))
					{
						frame.ShowDialogUnderTopFrame();
					}
					return DialogResult.Ignore;
				}
				else
                {					
					sb.Append(ExceptionUtils.GetFullExceptionInfo(realException));
					Logger.WarnException("Unexpected Exception", originalException);
					Logger.Warn("Unexpected Exception Details\r\n {0}", sb);
					Logger.ErrorException("Unexpected Exception", originalException);
					try
					{
						// Outside debug mode the user is offered a support request; in debug mode
						// the full exception details are shown instead.
						if (!(SettingsUtils.ApplicationSettings.Debug))
						{
							SupportRequestWizard(realException, message, title);
						}
						else
						{
							DialogUtils.ShowModalDialogue(
								sb.ToString(), 
								title, 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Error, 
								MessageBoxDefaultButton.Button1, 
								MessageBoxOptions.DefaultDesktopOnly);
						}
					}
					catch (Exception wizardException)
					{
						// If the wizard path throws for any reason, the details dialog is shown as
						// a fallback, so the error still reaches the user.
						Logger.ErrorException("SupportRequestWizard Failed", wizardException);
						DialogUtils.ShowModalDialogue(
							sb.ToString(), 
							title, 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error, 
							MessageBoxDefaultButton.Button1, 
							MessageBoxOptions.DefaultDesktopOnly);
					}
					return DialogResult.Ignore;
				}
			}
		}

		void SupportRequestWizard(Exception realException, string message, string title)
		{
			// The wizard object is created by reflection before the user is asked. Any exception
			// here ends in the details-dialog fallback of ProcessException.
			ISupportRequestWizard wizard = (ISupportRequestWizard)ReflectionUtils.CreateObject("ZalmeLin.LogicManagement.ExceptionHandling.SupportRequestWizardForm");
			string fullMessage = string.Format("{0} \n\n\n{1}", ResourceMgr.GetRS(GetType(), "send_report"), message);
			DialogResult dr = DialogUtils.ShowModalDialogue(
				fullMessage,
				title, 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Error, 
				MessageBoxDefaultButton.Button1, 
				MessageBoxOptions.DefaultDesktopOnly);

			if (dr == DialogResult.Yes)
			{
				if (!wizard.Start(realException))
				{
					// When Start returns false the question is asked again, repeating until the
					// user answers No or Start succeeds.
					SupportRequestWizard(realException, message, title);
				}
			}
		}
	}
}
