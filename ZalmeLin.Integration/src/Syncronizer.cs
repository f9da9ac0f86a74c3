/*
 * Runs a website publish on one background thread at a time, through a single shared instance
 * that publishes the website active at each Start. Start resets progress and launches
 * PerformStart. PerformStart clears the publish folder and fills the upload operation manager's
 * property bag. It then checks the licence operation first, then every operation's conditions, and
 * executes them inside an internet connection. Operation progress flows through
 * translator_Progress into the progress notifier, whose events are relayed to
 * SynchronizePerforming subscribers. Each run ends by raising SynchronizeException when there is
 * an error to report, then SynchronizeEnded, which clears the thread so Start may run again.
 */
namespace ZalmeLin.Integration
{
  using System;
  using System.Collections;
  using System.Threading;
  using NLog;
  using ZalmeLin.Framework;
  using ZalmeLin.Framework.CommonUtils;
  using ZalmeLin.Framework.CommonUtils.Files;
  using ZalmeLin.Framework.CommonUtils.Operations;
  using ZalmeLin.Framework.CommonUtils.Settings;
  using ZalmeLin.Framework.EditFlow;
  using static ZalmeLin.Framework.FeatureSet;
  using ZalmeLin.Framework.SynchronizeService;
  using ZalmeLin.WebsiteManagement;
  using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

  public class Syncronizer : ISynchronizer, IDisposable
  {
    /// <summary>
    /// Backing field for Instance, created on the first read and reused after that.
    /// </summary>
    public static Syncronizer syncronizer;

    private SynchronizeEndedEventHandler eventHandlerSynchronizeEnded;

    private SynchronizePerformingEventHandler eventHandlerSynchronizePerforming;

    private ThreadExceptionEventHandler eventHandlerSynchronizeException;

    /// <summary>
    /// Threads recorded by Abort, so that Dispose can wait for stopped runs to finish.
    /// </summary>
    public ArrayList threads = new ArrayList();

    /// <summary>
    /// Handed to the operations as the "ForceUpload" property-bag entry at each run.
    /// </summary>
    private bool forceFtpUpdate = false;

    #region Instance and Constructor

    public static Syncronizer Instance
    {
      get
      {
        if (syncronizer == null)
        {
          syncronizer = new Syncronizer();

          // Set progressNotifier events
          syncronizer.progressNotifier.SynchronizePerforming += new SynchronizePerformingEventHandler(syncronizer.progressNotifier_SynchronizePerforming);
        }

        return syncronizer;
      }
    }

    #endregion Instance and Constructor

    public event SynchronizeEndedEventHandler SynchronizeEnded
    {
      add
      {
        eventHandlerSynchronizeEnded += value;
      }

      remove
      {
        eventHandlerSynchronizeEnded -= value;
      }
    }

    public event SynchronizePerformingEventHandler SynchronizePerforming
    {
      add
      {
        eventHandlerSynchronizePerforming += value;
      }

      remove
      {
        eventHandlerSynchronizePerforming -= value;
      }
    }

    public event ThreadExceptionEventHandler SynchronizeException
    {
      add
      {
        eventHandlerSynchronizeException += value;
      }

      remove
      {
        eventHandlerSynchronizeException -= value;
      }
    }

    private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(Syncronizer));

    public bool ForceFtpUpdate
    {
      get { return forceFtpUpdate; }
      set { forceFtpUpdate = value; }
    }

    public bool IsAlive
    {
      // True from Start until NotifySynchronizeEnded clears the thread at the end of PerformStart.
      get { return thread != null; }
    }

    protected Website Website
    {
      get { return website; }
    }

    // Variables and properties
    private Website website = null;
    private Thread thread = null;
    /// <summary>
    /// Gathers progress from the operations and raises SynchronizePerforming; Start resets it
    /// before each run.
    /// </summary>
    private ProgressNotifier progressNotifier = new ProgressNotifier(2);

    #region Constructor

    private Syncronizer()
    {
    }

    #endregion Constructor

    #region Destructor

    ~Syncronizer()
    {
      Dispose();
    }

    #endregion Destructor

    /// <summary>
    /// Sends results of update to subscribers.
    /// Notify SynchronizeEnded event.
    /// </summary>
    protected void NotifySynchronizeEnded(string message, SynchronizeResults result)
    {
      Logger.Info("NotifySynchronizeEnded. thread: {0}, result: {1}, message: \"{2}\"", thread.ThreadState, result, message);

      // The thread is cleared before subscribers are called, so a SynchronizeEnded handler can
      // call Start without getting the "not ended" error.
      lock (this)
      {
        thread = null;
      }

      if (eventHandlerSynchronizeEnded != null)
      {
        eventHandlerSynchronizeEnded(this, new SynchronizeEndedEventArgs(message, result));
      }
    }

    public void ShowDialog()
    {
      SynchronizationProcessForm synchronizationProcessForm = new SynchronizationProcessForm();
      synchronizationProcessForm.Synchronizer = this;
      synchronizationProcessForm.ShowDialogUnderTopFrame();
    }

    /// <summary>
    /// Starts synchronization thread.
    /// </summary>
    public void Start()
    {
      lock (this)
      {
        // Only one run at a time: calling Start while a thread is recorded throws.
        if (thread != null)
        {
          throw new InvalidOperationException("Previous update not ended.");
        }
      }

      progressNotifier.Reset();
      website = WebsiteManager.Instance.ActiveWebsite;

      thread = new Thread(new ThreadStart(this.PerformStart));
      thread.Name = string.Format(string.Format("{0}, Start Time {1}", this.GetType(), DateTime.Now));
      // A background thread does not keep the process alive when the application exits.
      thread.IsBackground = true;
      thread.Start();
    }

    /// <summary>
    /// Synchronizes website with files.
    /// </summary>
    private void PerformStart()
    {
      // Clear temporary folder
      FileUtils.TryClearFolder(this.website.Files.PublishFolder);
      // The "N" format gives 32 hex digits with no dashes, so each run writes to a fresh path
      // under the cleared publish folder.
      string tempFolder = this.website.Files.PublishFolder + Guid.NewGuid().ToString("N");

      counter++;
      Logger.Warn("PerformStart {0}", counter);
      Logger.Info("Synchronizer. PerformStart. Started.");

      Exception exceptionToThrow = null;
      // These defaults describe failure; only reaching the end of the try block switches them to
      // success.
      SynchronizeResults result = SynchronizeResults.Failed;
      string resultMessage = string.Empty;

      IUploadOperationManager uploadOperationManager = Features.UploadOperationManager;

      try
      {
        using (IInternetConnector internetConnector = InternetConnectionUtils.CreateInternetConnector())
        {
          // Subscribed once a run: an earlier run's subscription is removed first; Abort removes it too.
          uploadOperationManager.Progress -= new OperationProgressEventHandler(this.translator_Progress);
          uploadOperationManager.Progress += new OperationProgressEventHandler(this.translator_Progress);

          uploadOperationManager.Initialize();
          // The bag is cleared and refilled so the operations see only this run's connector,
          // settings, website, output folder, template and force flag.
          uploadOperationManager.PropertyBag.Clear();
          uploadOperationManager.PropertyBag.Add("IInternetConnector", internetConnector);
          uploadOperationManager.PropertyBag.Add("FtpConnectionSettings", Features.FtpSettings);
          uploadOperationManager.PropertyBag.Add("Website", this.website);
          uploadOperationManager.PropertyBag.Add("OutputFolder", tempFolder);
          uploadOperationManager.PropertyBag.Add("Template2", this.website.Template);
          uploadOperationManager.PropertyBag.Add("ForceUpload", this.ForceFtpUpdate);

          // The licence operation's conditions are checked on their own, ahead of
          // CheckConditionsAll; when the manager returns null, this separate check is skipped.
          ISynchronizeOperation checkLicenseOperation = uploadOperationManager.GetOperation(typeof(ZalmeLin.Integration.Operations.CheckLicenseOperation), 0);
          if (checkLicenseOperation != null)
          {
            checkLicenseOperation.CheckConditions();
          }

          // checking all operations
          uploadOperationManager.CheckConditionsAll();

          // Sends a zero-progress event carrying the published website's publish base path before any
          // operation executes.
          this.progressNotifier_SynchronizePerforming(this, new SynchronizePerformingEventArgs(string.Empty, string.Empty, 0, this.website.PublishPath.Base));

          uploadOperationManager.ExecuteAll();

          // Reached only when ExecuteAll returns without throwing.
          HandleTransferOk();

          // Set before the using block disposes the connector, so the hang-up choice is in place
          // when the connection closes.
          if (SettingsUtils.UserSettings.GetConnectionSettings().DialUpSettings.HangUpAfterTransfer)
          {
            internetConnector.ActionCloseBehavior = InternetConnectorActionCloseBehavior.Hangup;
          }
        }

        exceptionToThrow = null;
        result = SynchronizeResults.Succeeded;
        resultMessage = "Upload Successed";
      }
      catch (ValidationException validationException)
      {
        Logger.Warn("ValidationException {0}", counter);
        Logger.InfoException("Synchronizer. PerformStart. Validation Exception.", validationException);

        exceptionToThrow = validationException;
        // A validation failure ends as Cancelled with an empty message, but the exception is still
        // passed to SynchronizeException.
        result = SynchronizeResults.Cancelled;
        resultMessage = string.Empty;
      }
      catch (Exception ex)
      {
        Logger.Warn("Exception {0}", counter);
        Logger.InfoException("Synchronizer. PerformStart. Exception.", ex);
        string logMessage = string.Empty;

        // A thread abort gives Cancelled with no SynchronizeException. A PlannedException gives
        // Cancelled and is still raised. Any other exception gives Failed with its text, for
        // example "Upload Fail. Exception: " followed by the exception's ToString.
        exceptionToThrow = ExceptionUtils.IsThreadAbortException(ex) ? null : ex;
        if (ExceptionUtils.IsThreadAbortException(ex) || ex is PlannedException)
        {
          logMessage = ExceptionUtils.IsThreadAbortException(ex) ? "Syncronizer Abort" : "Syncronizer canceled: planned exception, ftpexception, etc.";
          result = SynchronizeResults.Cancelled;
          resultMessage = "Upload Canceled";
        }
        else
        {
          logMessage = "Syncronizer failed.";
          result = SynchronizeResults.Failed;
          resultMessage = "Upload Fail. Exception: " + ex;
        }

        Logger.InfoException(logMessage, ex);
      }
      finally
      {
        Logger.Warn("finally {0}", counter);
        Logger.Info("Synchronizer. PerformStart. Finally.");

        // The finally block always runs both notifications, so IsAlive turns false even after
        // errors, and the exception event comes before the ended event.
        if (exceptionToThrow != null)
        {
          this.NotifySynchronizeException(exceptionToThrow);
        }

        this.NotifySynchronizeEnded(resultMessage, result);
      }

      Logger.Warn("End {0}", counter);
      Logger.Info("Synchronizer. PerformStart. Finished.");
    }

    private void HandleTransferOk()
    {
      this.progressNotifier.Title = "Publishing complete";
      // Marks the Complete step and reports full progress (1.0).
      this.progressNotifier.CurrentStep = EnumProgressNotifierStep.Complete;
      this.progressNotifier.Notify(1.0);

      // Record the time of the successful upload
      if (TaskManager.TaskExists(typeof(WebsitePagesEditorTask)))
      {
        WebsitePagesEditorTask editorTask = (WebsitePagesEditorTask)TaskManager.GetTask(typeof(WebsitePagesEditorTask));
        editorTask.LastPublishedDateTime = DateTime.Now.ToString("d-MMM-yyyy, H:mm");
      }
    }

    public void ClearThreadsPool()
    {
      // Walking backwards keeps RemoveAt from shifting entries that have not been visited yet.
      for (int i = threads.Count - 1; i >= 0; i--)
      {
        if (!((Thread)threads[i]).IsAlive)
        {
          threads.RemoveAt(i);
        }
      }
    }

    public void Abort()
    {
      // Does nothing when no run is active. Otherwise the running thread is kept for Dispose,
      // progress is unsubscribed and every operation is asked to stop.
      if (thread != null)
      {
        try
        {
          ClearThreadsPool();
          threads.Add(thread);

          IUploadOperationManager uploadOperationManager = Features.UploadOperationManager;
          // A new delegate instance removes the earlier subscription because delegates compare
          // equal by target and method.
          uploadOperationManager.Progress -= new OperationProgressEventHandler(this.translator_Progress);
          foreach (ISynchronizeOperation operation in uploadOperationManager.Operations)
          {
            operation.Stop();
          }
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
    }

    #region IDisposable Members

    public void Dispose()
    {
      ClearThreadsPool();

      if (threads.Count > 0)
      {
        // Wait for the child threads to end.
        foreach (Thread childThread in threads)
        {
          // Blocks until each recorded thread has finished.
          childThread.Join();
        }
      }

      GC.Collect();
    }

    #endregion IDisposable Members

    /// <summary>
    /// Incremented by each PerformStart and logged at each stage, so log lines can be matched to a
    /// run.
    /// </summary>
    public static int counter = 0;

    #region Events handlers

    protected virtual void OnSynchronizeException(ThreadExceptionEventArgs e)
    {
      if (this.eventHandlerSynchronizeException != null)
      {
        this.eventHandlerSynchronizeException(this, e);
      }
    }

    protected void NotifySynchronizeException(Exception ex)
    {
      this.OnSynchronizeException(new ThreadExceptionEventArgs(ex));
    }

    /// <summary>
    /// Relays an operation's title, message and progress fraction into the progress notifier.
    /// </summary>
    private void translator_Progress(object sender, OperationProgressEventArgs e)
    {
      this.progressNotifier.Notify(e.Title, e.Message, e.Progress);
    }

    /// <summary>
    /// Also called directly by PerformStart to send the initial event.
    /// </summary>
    private void progressNotifier_SynchronizePerforming(object sender, SynchronizePerformingEventArgs e)
    {
      if (this.eventHandlerSynchronizePerforming != null)
      {
        this.eventHandlerSynchronizePerforming(this, e);
      }
    }

    #endregion Events handlers
  }
}
