/*
 * Reports synchronization progress by raising SynchronizePerforming with a title, a message and a
 * completion value. It keeps the last title, message and value, so the shorter Notify overloads
 * and the Title setter fill in what they are not given. For example, Notify(0.5) resends the last
 * message with the new value. Reset clears these values and returns the step to Idle without
 * raising the event. The constructor calls Reset as well.
 */
using System.Runtime.CompilerServices;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration
{
  public class ProgressNotifier
  {
    #region Constructors

    public ProgressNotifier(int stepCounts)
    {
      this.stepCounts = stepCounts;
      this.Reset();
    }

    #endregion

    #region Events

    private SynchronizePerformingEventHandler synchronizePerformingEvent;

    public event SynchronizePerformingEventHandler SynchronizePerforming
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        synchronizePerformingEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        synchronizePerformingEvent -= value;
      }
    }

    protected virtual void OnSynchronizePerforming(SynchronizePerformingEventArgs e)
    {
      if(synchronizePerformingEvent != null)
        synchronizePerformingEvent(this, e);
    }

    #endregion

    #region Notify
    
    public void Notify(string title, string message, double completted)
    {
      this.lastMessage = message;
      this.lastCompletted = completted;
      OnSynchronizePerforming(new SynchronizePerformingEventArgs(title, message, completted));
    }

    public void Notify(string message, double completted)
    {
      Notify(Title, message, completted);
    }
    
    /// <summary>
    /// Setting the title raises the event at once with the stored message and completion, so
    /// listeners see the new title without waiting for a new step.
    /// </summary>
    public string Title
    {
      get { return title; }
      set 
      { 
        title = value; 
        Notify(title, lastMessage, lastCompletted);
      }
    }

    public void Notify(double completted)
    {
      Notify(lastMessage, completted);
    }
    
    #endregion

    #region Current step
    /// <summary>
    /// The step is stored as an int and cast to and from the enum on each access.
    /// </summary>
    public EnumProgressNotifierStep CurrentStep
    {
      get { return (EnumProgressNotifierStep)this.currentStep; }
      set { this.currentStep = (int)value; }
    }
    #endregion

    #region Reset

    public void Reset()
    {
      Logger.Debug("Reset");
      this.title = null;
      this.lastMessage = null;
      this.lastCompletted = 0;
      this.currentStep = ((int)EnumProgressNotifierStep.Idle);
    }

    #endregion

    #region Fields

    private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ProgressNotifier));
    private string title;
    private string lastMessage;
    private double lastCompletted;
    private int currentStep = (int)EnumProgressNotifierStep.Idle;
    private int stepCounts = 0;

    #endregion
  }
}
