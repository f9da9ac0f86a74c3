/*
 * Runs application start-up: it checks for a running instance, has a subclass build the feature
 * set, reads run arguments, hooks process-wide exception handlers and initializes features. It
 * then takes one of three paths. It shows an 'already started' message, or it tries to install a
 * template file named in the run arguments, or it shows a splash on a background thread and runs
 * the main form. The splash thread publishes splashScreenForm, start-up polls until that form is
 * visible, and the main form's Ready event closes it. After any failure the catch block tears down
 * the splash and main form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using NLog;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.Features;
using ZalmeLin.TemplateManagement;

namespace ZalmeLin.LogicManagement
{
	/// <summary>
	/// Summary description for EntryPoint.
	/// </summary>
	public class EntryPoint
	{

		private Logger Logger = null;
		/// <summary>
		/// Written by the splash thread, polled by StartUp and cleared by mainFrame_Ready or the
		/// catch block; it stays null when no splash was started, which is the case under a
		/// debugger.
		/// </summary>
		private SplashScreenForm splashScreenForm = null;
		private MainForm mainForm = null; 
		private Thread splashThread = null;

		/// <summary>
		/// Subclasses override this to create the feature set; the base version throws, so StartUp
		/// ends in its catch block with Logger still unset.
		/// </summary>
		protected virtual void FeaturesInitialize(string[] args)
		{
			throw new Exception("Not initialize features set.");
		}

		#region StartUp
		public void StartUp(string[] args)
		{

			// True only between LocationUtils.Initialize and the start of the main form, so the
			// finally block deletes the temporary folder after the early returns (access denied,
			// unsupported extension, template install) but not after a normal run or a failure.
			bool clearTempFolder = false;
			try 
			{			
				// Read before anything else; when true, start-up only shows an 'already started'
				// message chosen by the requested open mode and skips location, security and UI
				// set-up.
				bool showErrorIfExists = ApplicationUtils.GetInstanceExists();


				// create feature set
				FeaturesInitialize(args);

				Logger = LogUtils.GetEnabledLoggerFor(typeof(EntryPoint));

                SettingsUtils.ApplicationSettings.InitializeByRunArgs(args);

				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
				Application.ThreadException += new ThreadExceptionEventHandler(ExceptionHandler.HandleException);
				Application.ThreadExit += new EventHandler(Application_ThreadExit);

				Logger.Info("Application Main Started.");

				FeatureSet.Features.Initialize();

				if (showErrorIfExists) 
				{
					string msgKey;
					switch (SettingsUtils.ApplicationSettings.OpenApplicationWith)
					{
						case OpenApplicationWith.OpenWebsite:
							msgKey = "#application_already_started_tryopenwebsite";
							break;

						case OpenApplicationWith.OpenTemplate:
							msgKey = "#application_already_started_tryopentemplate";
							break;
						
						default:
							msgKey = "#application_already_started";
							break;
					}

					DialogUtils.ShowInformation(msgKey, true);
				}
				else
				{
					LocationUtils.Initialize(true);
                    clearTempFolder = true;

					SecurityUtils.Initialize();

					// Start-up is refused only when access is not allowed and also explicitly
					// denied; with both flags false it continues.
					if (!SecurityUtils.AccessAllowed && SecurityUtils.AccessDenied)
					{
						DialogUtils.ShowInformation("#application_permission_denied");
						return;
					}


					if (SettingsUtils.ApplicationSettings.OpenApplicationWith != OpenApplicationWith.None) 
					{
						// && binds tighter than ||, so this is (template mode with a file whose
						// lower-cased extension differs from TemplateExtension) or (website mode
						// with the same check against WebsiteExtension).
						if (SettingsUtils.ApplicationSettings.OpenApplicationWith == OpenApplicationWith.OpenTemplate && 
							Path.GetExtension(SettingsUtils.ApplicationSettings.InstallTemplateFile).ToLower() != LocationUtils.TemplateExtension ||
							SettingsUtils.ApplicationSettings.OpenApplicationWith == OpenApplicationWith.OpenWebsite && 
							Path.GetExtension(SettingsUtils.ApplicationSettings.OpenWebsiteFile).ToLower() != LocationUtils.WebsiteExtension)
						{
							Logger.Info("Wrong command line: " + String.Join(" ", args));
							DialogUtils.ShowInformation("#application_notsupport_extension", true);
							return;
						}
					}


					if (SettingsUtils.ApplicationSettings.OpenApplicationWith == OpenApplicationWith.OpenTemplate)
					{
						if (SecurityUtils.CanWriteToTemplateFolder)
						{
							ITemplateFileDescriptor templateFileDescriptor = TemplateManager.GetInstance().GetTemplateFileDescriptorByFullFileName(SettingsUtils.ApplicationSettings.InstallTemplateFile);

							if (TemplateManager.GetInstance().ShouldInstallTemplate(templateFileDescriptor))
							{
								TemplateManager.GetInstance().SilentInstallTemplate(templateFileDescriptor);

								DialogUtils.ShowInformation("#templatemanager_installtemplatesuccess", templateFileDescriptor.TemplateName);
							}
							else
							{
								DialogUtils.ShowInformation("#templatemanager_donotinstalltemplate", templateFileDescriptor.TemplateName);
							}
						}
						else
						{
							DialogUtils.ShowInformation("#templatemanager_installtemplatefail_permissions", true);
						}

						return;
					}
					else
					{
						if(!Debugger.IsAttached)
						{
							splashThread = new Thread(new ThreadStart(ShowSplashScreen));
							splashThread.Name = "Splash";
							splashThread.IsBackground = true;
							splashThread.Start();


							// Waits in 500 ms steps, pumping this thread's messages, until the
							// splash thread has created and shown its form.
							while (splashScreenForm == null || !splashScreenForm.Visible)
							{
								Thread.Sleep(500);
								Application.DoEvents();
							}
						}

                        // Cleared before the main form runs so the temporary folder survives a
                        // normal exit.
                        clearTempFolder = false;



						StartApplication();
					}


					Logger.Info("Application Main Ended.");
				}
			}
			catch (Exception ex)
			{
                clearTempFolder = false;

				try 
				{
                    ExceptionHandler.HandleException(typeof(EntryPoint), ex);

                    // Logger is still null when the failure came before it was set, such as from
                    // the base FeaturesInitialize.
                    if (Logger == null)
                    {
                        Logger = LogUtils.GetEnabledLoggerFor(typeof(EntryPoint));
                    }

                    Logger.ErrorException("Main Failed", ex);

                    Logger.Info("Uninstall handlers");
                    // Removing a new delegate instance detaches the earlier one because delegates
                    // compare by target and method.
                    Application.ThreadException -= new ThreadExceptionEventHandler(ExceptionHandler.HandleException);
                    WinUtils.ApplicationForm = null;

                    Logger.Info("Close splash");
                    if (splashScreenForm != null && !splashScreenForm.IsDisposed)
                    {
                        try
                        {
                            splashScreenForm.ForseClose();
                            splashScreenForm = null;
                        }
                        catch (Exception closeSplashExcp)
                        {
                            Logger.ErrorException("Close splash screen failed", closeSplashExcp);
                        }
                    }

                    Logger.Info("Abort splash thread.");
                    try
                    {
                        if (splashThread != null)
                        {
                            splashThread.Abort();
                            splashThread = null;
                        }
                    }
                    catch (Exception abortSplashExcp)
                    {
                        Logger.ErrorException("Abort splash thread failed", abortSplashExcp);
                    }

                    Logger.Info("Close main frame.");
                    try
                    {
                        if (mainForm != null && !mainForm.IsDisposed)
                        {
                            mainForm.Close();
                            mainForm = null;
                        }
                    }
                    catch (Exception closeMainEx)
                    {
                        Logger.ErrorException("Close main frame failed", closeMainEx);
                    }
                }
                catch (Exception fin)
                {
                    // Last resort when the cleanup itself fails: the exception text goes straight
                    // to a message box.
                    MessageBox.Show(fin.ToString());
                }
			}
			finally 
			{
				if (clearTempFolder && Directory.Exists(LocationUtils.TempFolder)) 
				{
					try
					{
						Directory.Delete(LocationUtils.TempFolder, true);
					}
					catch(Exception ex)
					{
						Logger.WarnException("Remove temporary folder filed", ex);
					}
				}
			}
		}

		/// <summary>
		/// Ready is hooked before Application.Run so the splash closes once the main form's OnLoad
		/// raises it; Run blocks until the main form closes.
		/// </summary>
		protected virtual void StartApplication()
		{
			mainForm = new MainForm();
			mainForm.Ready += new EventHandler(mainFrame_Ready);

			Application.Run(mainForm);
		}
		#endregion

		#region ShowSplashScreen
		/// <summary>
		/// Body of the splash thread: ShowDialog runs a modal loop on this thread until the form
		/// closes. An abort is logged and reset so the thread ends quietly, and the field is
		/// cleared on every exit path.
		/// </summary>
		private void ShowSplashScreen()
		{
			try
			{	
				Logger.Info("Show Splash Screen Thread.");
				splashScreenForm = new SplashScreenForm();
				splashScreenForm.ShowDialog();
				Logger.Info("Show Splash Screen Thread Ended.");
			}
			catch(ThreadAbortException abortEx)
			{
				Logger.InfoException("ShowSplashScreen Thread aborted", abortEx);
				Thread.ResetAbort();
			}
			catch(Exception ex)
			{
				Logger.ErrorException("Show Splash screen failed", ex);
				ExceptionHandler.HandleException(typeof(EntryPoint), ex);
			}
			finally
			{				
				splashScreenForm = null;
			}
		}
		#endregion

		/// <summary>
		/// Handler for MainForm.Ready; closes the splash through ForseClose, which lifts its close
		/// guard, and drops the reference.
		/// </summary>
		protected void mainFrame_Ready(object sender, EventArgs e) 
		{
			if (splashScreenForm != null) 
			{
				splashScreenForm.ForseClose();
				splashScreenForm = null;
			}
		}

		/// <summary>
		/// A non-terminating exception on a named thread goes to the main form, which marshals it
		/// to its own thread, or to ExceptionHandler before the main form exists. Other exceptions
		/// are only logged with full details; a non-Exception object is logged as it stands.
		/// </summary>
		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if (e.ExceptionObject != null && e.ExceptionObject is Exception)
			{
				Exception ex = (Exception)e.ExceptionObject;
				if (!e.IsTerminating)
				{
					string threadName = Thread.CurrentThread.Name;
					if (!StringUtils.IsEmpty(threadName))
					{
						if (mainForm != null)
						{
							mainForm.UiSafeExceptionHandler(sender, new ThreadExceptionEventArgs(ex));
						}
						else
						{
							ExceptionHandler.HandleException(sender, ex);
						}
						return;
					}
				}
				Logger.ErrorException("CurrentDomain_UnhandledException", ex);
				Logger.Error("Full Exception Info {0}", ExceptionUtils.GetFullExceptionInfo(ex));
			}
			else
			{
				Logger.Error("CurrentDomain_UnhandledException, Exception {0}", e.ExceptionObject);
			}
		}

		/// <summary>
		/// Stops the splash thread if it is still alive when a thread exits; if aborting fails the
		/// reference is dropped.
		/// </summary>
		private void Application_ThreadExit(object sender, EventArgs e)
		{
			try 
			{
				if (splashThread != null && splashThread.IsAlive) 
				{
					splashThread.Abort();
				}
			}
			catch(Exception ex) 
			{
				Logger.WarnException("Application_ThreadExit", ex);
				splashThread = null;
			}
		}
	}
}
