/*
 * Task is a component for one step of an edit flow, started with a context that supplies its model
 * editor, UI, parent and root task. Finish pushes page data to the model, validates, finishes the
 * children, commits, stores and tears down. Cancel cancels the children, rolls back and tears
 * down. Activation goes through the root task's ActiveTask, and the interaction strategy reports
 * it back to handlers that run deferred refreshes and raise events. Children register with their
 * parent on start and leave it when disposed, and postponed children start after their parent.
 * Ending a task disposes it and drops its page and model handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.Asynchronized;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow.Exceptions;
using ZalmeLin.Framework.Gui;

namespace ZalmeLin.Framework.EditFlow
{
    public class Task : Component, ITask, IUiController
    {
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(Task));

        public enum StringKeys
        {
            TaskTitle,
        }

        public event MethodExecutedEventHandler MethodExecuted;
        public event EventHandler UpdateControls;
        public event EventHandler UpdateModel;
        public event EventHandler Activated;
        public event EventHandler DeActivated;
        public event EventHandler Started;
        public event EventHandler TaskTitleChanged;

        /// <summary>
        /// A fresh key per instance, shown in ToString and in log lines.
        /// </summary>
        private string taskId = KeyService.GenerateKey();
        private TaskContext context = null;
        private bool isAlive = false;
        /// <summary>
        /// None before start, Alive while running, then Finished or Canceled; it is set back to
        /// None if Start fails.
        /// </summary>
        private TaskResult taskResult = TaskResult.None;
        private IInteractionStrategy interactionStrategy = null;
        private string taskTitle = null;
        private TaskCollection children = null;
        private ITaskUi taskUi = null;

        /// <summary>
        /// Filled by AddPostponedChildren and started by AfterTaskStarted once this task has
        /// started.
        /// </summary>
        private PostponedTaskStartCollection postponedChildren = new PostponedTaskStartCollection();

        /// <summary>
        /// Reset to true by SetUp, so AfterFirstTaskActivated runs once per start.
        /// </summary>
        private bool activatedFirst = true;
        /// <summary>
        /// Set when OutOfDate finds the task out of the user's reach; CheckOutOfDate clears it and
        /// runs AfterOutOfDate later.
        /// </summary>
        private bool isOutOfDate = false;

        private TaskResourceCollection taskResourceCollection = null;
        /// <summary>
        /// SetUp replaces this with the context's attached actions.
        /// </summary>
        private IActionCollection actions = new ActionCollection();

        private ITaskMessages messages = null;

        private Container components = null;

        public Task()
        {
            InitializeComponent();
            Init();
        }

        public Task(IContainer container)
        {
            // Adding the task to the container ties its disposal to that container.
            container.Add(this);
            InitializeComponent();
            Init();
        }

        protected void AddPostponedChildren(ITask task, object taskObjectModel)
        {
            AddPostponedChildren(task, taskObjectModel, TaskAction.Default);
        }

        protected void AddPostponedChildren(ITask task, object taskObjectModel, TaskAction taskAction)
        {
            postponedChildren.Add(new PostponedTaskStart(task, taskObjectModel, this, taskAction));
        }


        private void Init()
        {
            children = new TaskCollection(this);
            messages = new TaskMessages(this);
            taskResourceCollection = new TaskResourceCollection(this);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Runs AfterOutOfDate now when the user can reach the task; otherwise it is deferred until
        /// CheckOutOfDate sees the task active or its UI reachable.
        /// </summary>
        protected void OutOfDate()
        {
            if (IsAccesibleForUser)
            {
                AfterOutOfDate();
            }
            else
            {
                isOutOfDate = true;
            }
        }

        public virtual bool IsAccesibleForUser
        {
            get
            {
                // Reachable only while alive, with a UI the user can reach, and while
                // Children.HasNonViews is false.
                return IsAlive &&
                    TaskUi != null &&
                    TaskUi.IsAccesibleForUser &&
                    !Children.HasNonViews;
            }
        }

        public ITaskContext CreateChildTaskContext(ITask childTask, object childTaskModelObject)
        {
            return CreateChildTaskContext(childTask, childTaskModelObject, TaskAction.Default);
        }

        public virtual ITaskContext CreateChildTaskContext(ITask childTask, object childTaskModelObject, TaskAction taskAction)
        {
            // A child can get a new context only while it is not running.
            if (childTask.IsAlive)
            {
                throw new Exception("Task is alive \"" + childTask + "\"");
            }
            // The child takes its UI context from this task's UI when that UI offers one;
            // otherwise it inherits the UI context of this task's own context.
            ITaskUiContext uiContext = taskUi.IsTaskUiContext ? taskUi.GetTaskUiContext() : Context.TaskUiContext;
            return new TaskContext(childTask.GetType(), childTaskModelObject, this, context.rootTask, uiContext, taskAction);
        }


        public bool Start(ITaskContext context)
        {
            // Starting a task that is already running does nothing and reports success.
            if (IsAlive)
            {
                return true;
            }

            // Returns false and starts nothing while the task manager rejects task actions.
            if (TaskManager.Instance.IsRejectingTaskActions)
            {
                return false;
            }

            Logger.Info("Start Task {0}", GetType());
            Logger.Info("TastContext {0}", context);

            // When the task is to be active after start, the parent must accept activation first;
            // if it refuses, the task is not started.
            if (context.ParentTask != null && context.ActivateAfterStart && !context.ParentTask.Activate())
            {
                return false;
            }

            // The context must be a TaskContext, or the cast throws.
            this.context = (TaskContext)context;
            interactionStrategy = context.CreateInteractionStrategy(this);
            // Activation handlers are attached before Activate is called further down.
            interactionStrategy.TaskActivated += new EventHandler(interactionStrategy_TaskActivated);
            interactionStrategy.TaskDeActivated += new EventHandler(interactionStrategy_TaskDeActivated);
            // The task is marked alive before SetUp and the UI hooks run.
            isAlive = true;
            taskResult = TaskResult.Alive;
            using (new WaitCursor())
            {
                try
                {
                    SetUp();
                    // The UI from SetUp is deinitialized before the DeInitializing handler is
                    // attached, so this call does not close the task.
                    taskUi.DeInitialize();
                    CustomizeTaskPanes();
                    // From here on, deinitializing the UI closes the task through
                    // taskUi_DeInitializing.
                    taskUi.DeInitializing += new EventHandler(taskUi_DeInitializing);
                    taskUi.Initialize(this);
                    if (Context.ActivateAfterStart)
                    {
                        Activate();
                    }
                    // Registration with the task manager and the parent happens only after the UI
                    // is initialized and any activation is done.
                    NotifyTaskStarted();
                    AfterTaskStarted();
                }
                catch (PlannedException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    isAlive = false;
                    taskResult = TaskResult.None;
                    Logger.WarnException("Start Failed", exception);
                    Logger.Warn("Task Start Failed {0}", this);
                    if (exception is CoreTaskOperationException)
                    {
                        throw;
                    }
                    throw new TaskStartException(this, exception);
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the task in a dialog. The result is None if Start refuses; otherwise it is the
        /// Finished or Canceled result the task reached before the dialog closed. IsModal is true
        /// only during this call and stops the parent walk in IsEmbededFor.
        /// </summary>
        public TaskResult StartModal(ITaskContext taskContext)
        {
            try
            {
                isModal = true;
                TaskForm taskForm = new TaskForm();
                // A new Edit context uses the dialog form's UI context; the parent must be a Task
                // and the root a RootTask, or the casts throw.
                TaskContext modalTaskContext = new TaskContext(taskContext.TaskType, taskContext.ObjectEditor.Model, (Task)taskContext.ParentTask, (RootTask)taskContext.RootTask, taskForm.TaskUiContext, TaskAction.Edit);
                if (!Start(modalTaskContext))
                {
                    return TaskResult.None;
                }

                taskForm.ShowDialogUnderTopFrame();

                if (TaskResult == TaskResult.Alive)
                {
                    throw new Exception("Task \"" + this + "\" is alive");
                }
                return TaskResult;
            }
            finally
            {
                isModal = false;
            }

        }

        public bool IsAlive
        {
            get
            {
                return isAlive;
            }
        }

        public void Finish()
        {
            if (!IsAlive)
            {
                return;
            }

            if (TaskManager.Instance.IsRejectingTaskActions)
            {
                return;
            }

            Logger.Info("Finish Task {0}", GetType());
            // Page data reaches the model and is validated before any state changes, so a
            // validation error leaves the task running.
            ForsePageToModel();
            Validate();
            // Checked again because the handlers and overrides run by ForsePageToModel and
            // Validate can end the task.
            if (!IsAlive)
            {
                return;
            }

            // The task is marked not alive before the end steps because TearDown throws while it
            // is still alive.
            isAlive = false;
            using (new WaitCursor())
            {
                try
                {
                    // Children are finished before this task commits its own changes.
                    Children.FinishAll();
                    Commit();
                    Store();
                    TearDown();
                    taskResult = TaskResult.Finished;
                    NotifyTaskEnded();
                }
                catch (Exception exception)
                {
                    Logger.WarnException("Finish Failed", exception);
                    // The innermost exception is taken first, so wrapped validation errors are
                    // still recognised below.
                    Exception originalException = ExceptionUtils.GetOriginalException(exception);
                    Logger.WarnException("Original Exception", originalException);

                    Logger.Warn("Task Start Failed {0}", this);
                    // For validation and property-value errors, the task is marked alive again and
                    // the exception is passed on, so it can still be finished or canceled later.
                    if (originalException is ValidationException ||
                        originalException is PropertyValueException)
                    {
                        isAlive = true;
                        throw;
                    }
                    if (originalException is CoreTaskOperationException)
                    {
                        throw;
                    }
                    throw new TaskFinishException(this, originalException);
                }
            }
        }

        protected virtual void AfterStoreFailed()
        {
        }

        protected virtual bool CanCancel()
        {
            return true;
        }

        public void Cancel()
        {
            if (!IsAlive)
            {
                return;
            }

            if (TaskManager.Instance.IsRejectingTaskActions)
            {
                return;
            }

            Logger.Info("Cancel Task {0}", GetType());
            // An override of CanCancel can veto cancelling without any exception.
            if (!CanCancel())
            {
                return;
            }

            // The task is marked not alive before TearDown, which requires that.
            isAlive = false;
            using (new WaitCursor())
            {
                try
                {
                    // Children are canceled before this task rolls back its own changes.
                    Children.CancelAll();
                    Rollback();
                    TearDown();
                    taskResult = TaskResult.Canceled;
                    NotifyTaskEnded();
                }
                catch (Exception exception)
                {
                    Logger.WarnException("Cancel Failed", exception);
                    Logger.Warn("Task Cancel Failed {0}", this);
                    if (exception is CoreTaskOperationException)
                    {
                        throw;
                    }
                    throw new TaskCancelException(this, exception);
                }
            }
        }

        protected virtual void SetUp()
        {
            // Resources are registered first so that the TaskTitle lookup below can find an entry.
            RegistryResources();
            taskResult = TaskResult.Alive;
            activatedFirst = true;

            actions = Context.TaskAttachedActions;
            actions.Initialize(this);

            taskUi = Context.TaskUi;
            if (ResourceCollection.Contains(StringKeys.TaskTitle))
            {
                // A title from the resources goes through the setter and raises TaskTitleChanged.
                TaskTitle = ResourceCollection.RequireString(StringKeys.TaskTitle);
            }
            else
            {
                if (TaskTitle == null)
                {
                    // With no resource and no title yet, the field gets the type name plus
                    // ".Title", with no event. For type My.EditTask this gives
                    // "My.EditTask.Title".
                    taskTitle = GetType() + ".Title";
                }
            }
        }

        protected virtual void Commit()
        {
            ObjectEditor.CommitChanges();
        }

        protected virtual void Rollback()
        {
            ObjectEditor.RollbackChanges();
        }

        public virtual void Validate()
        {
            ForsePageToModel();
            ObjectEditor.Validate();
        }

        protected virtual void TearDown()
        {
            // Only callable after isAlive has been cleared by Finish or Cancel.
            if (IsAlive)
            {
                throw new InvalidOperationException("Cannot TearDown task before it live.");
            }
            // If this task was active, activation passes back to its parent.
            if (IsActive && Context.ParentTask != null)
            {
                Context.ParentTask.Activate();
            }
            if (taskUi != null)
            {
                // The UI is deinitialized only when this task owns it or nobody does. If that
                // raises DeInitializing, the handler's Close finds the task not alive, so
                // QueryClose returns true and nothing more happens.
                if (taskUi.OwnerTask == this || taskUi.OwnerTask == null)
                {
                    taskUi.DeInitialize();
                }
                else
                {
                    throw new Exception(string.Format("Invalid taskUi OwnerTask. Task {0}, TaskUi {1}", this, taskUi));
                }
                ResetTaskUi();
            }
        }

        private void ResetTaskUi()
        {
            // A global task's UI is kept rather than disposed; the handler is detached and the
            // field is cleared either way.
            if (!Context.GlobalTask && taskUi != null)
            {
                taskUi.Dispose();
            }
            if (taskUi != null)
            {
                taskUi.DeInitializing -= new EventHandler(taskUi_DeInitializing);
            }
            Logger.Info("Reset TaskUi For {0}, TaskUi {1}", TaskId, taskUi);
            taskUi = null;
        }

        public TaskResult TaskResult
        {
            get
            {
                return taskResult;
            }
        }

        [DefaultValue(null)]
        public string TaskTitle
        {
            get
            {
                return taskTitle;
            }
            set
            {
                // Setting the same title again raises no event.
                if ((taskTitle == value))
                {
                    return;
                }
                taskTitle = value;
                OnTaskTitleChanged(EventArgs.Empty);
            }
        }

        public bool IsActive
        {
            get
            {
                // False before the first Start; afterwards the task is active when the root task's
                // ActiveTask is this task.
                return context != null && context.RootTask.ActiveTask == this;
            }
        }


        public ITaskContext Context
        {
            get
            {
                return context;
            }
        }

        public void Close()
        {
            // Throws CloseRejectedException when QueryClose declines.
            if (!QueryClose())
            {
                throw new CloseRejectedException(this);
            }
        }


        /// <summary>
        /// Returns whether the task is closed when the call ends. A task that is not running counts
        /// as closed, and rejection mode returns false. Children that cannot close silently are
        /// asked first. An unchanged model is canceled without a prompt. Otherwise the user is
        /// asked: Cancel keeps the task open, Yes finishes it, and any other answer cancels it.
        /// </summary>
        public virtual bool QueryClose()
        {
            if (!IsAlive)
            {
                return true;
            }

            if (TaskManager.Instance.IsRejectingTaskActions)
            {
                return false;
            }

            if (!children.QueryCloseAllThanCannotCloseSilently())
            {
                return false;
            }
            if (CanCloseSilently)
            {
                Cancel();
                return !IsAlive;
            }
            DialogResult dialogResult = Messages.AskSaveData();
            if (dialogResult == DialogResult.Cancel)
            {
                return false;
            }
            if (dialogResult == DialogResult.Yes)
            {
                Finish();
            }
            else
            {
                Cancel();
            }
            // A Finish or Cancel that leaves the task running makes this false.
            return !IsAlive;
        }

        public bool CanCloseSilently
        {
            get
            {
                // With no context or no editor there is nothing to lose, so it returns true.
                if (context == null)
                {
                    return true;
                }
                // Page data is pushed first so that edits still in controls count as changes.
                ForsePageToModel();
                if (ObjectEditor == null)
                {
                    return true;
                }
                return !ObjectEditor.IsChanged;
            }
        }

        public ITaskCollection Children
        {
            get
            {
                return children;
            }
        }

        public IInteractionStrategy InteractionStrategy
        {
            get
            {
                return interactionStrategy;
            }
        }

        protected virtual void OnUpdateModel(EventArgs e)
        {
            if (UpdateModel != null)
            {
                UpdateModel(this, e);
            }
        }

        public void ForsePageToModel()
        {
            OnUpdateModel(EventArgs.Empty);
        }

        protected virtual void OnUpdateControls(EventArgs e)
        {
            if (UpdateControls != null)
            {
                UpdateControls(this, e);
            }
        }

        protected void ForseModelToPage()
        {
            OnUpdateControls(EventArgs.Empty);
        }

        public ITaskUi TaskUi
        {
            get
            {
                return taskUi;
            }
        }

        public void ChildrenTaskStarted(ITask task)
        {
            // The child leaves the collection when it is disposed, which NotifyTaskEnded does.
            task.Disposed += new EventHandler(childrenTask_Disposed);
            children.Add(task);
        }

        private void childrenTask_Disposed(object sender, EventArgs e)
        {
            ITask task = (ITask)sender;
            children.Remove(task);
        }

        private void NotifyTaskStarted()
        {
            if (Context.GlobalTask)
            {
                // Only global tasks are registered with the task manager.
                TaskManager.Instance.Register(this);
            }
            if (context.ParentTask != null)
            {
                context.ParentTask.ChildrenTaskStarted(this);
            }
        }

        private void AfterTaskStarted()
        {
            // Postponed children start before the Started event is raised.
            postponedChildren.StartAll();
            OnStarted(EventArgs.Empty);
        }

        /// <summary>
        /// Activates the children started along with this active task, so that each shows its part in
        /// the place this task's part holds for it; this task stays the active one.
        /// </summary>
        protected void ActivateStartedChildren()
        {
            if (IsActive)
            {
                foreach (ITask child in Children)
                {
                    child.Activate();
                }
                Activate();
            }
        }

        protected virtual void OnStarted(EventArgs e)
        {
            if (Started != null)
            {
                Started(this, EventArgs.Empty);
            }
        }

        protected virtual void NotifyTaskEnded()
        {
            if (Context.GlobalTask)
            {
                TaskManager.Instance.Unregister(this);
            }
            // Runs after isAlive is cleared, so Dispose does not try to close the task. Disposing
            // raises Disposed, which removes the task from its parent's children.
            this.Dispose();
            UpdateControls = null;
            UpdateModel = null;
        }

        protected virtual void Store()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Disposing a running task closes it first, which can throw
                // CloseRejectedException.
                if (IsAlive)
                {
                    Close();
                }
            }
            base.Dispose(disposing);
        }

        public bool Activate()
        {
            // A task that is not running cannot be activated, while an already active task returns
            // true unchanged.
            if (!IsAlive)
            {
                return false;
            }
            if (IsActive)
            {
                return true;
            }
            try
            {
                // The root task switches the active task; a refusal shows up as
                // DeActivationRejectedException and gives false.
                Context.RootTask.ActiveTask = this;
            }
            catch (DeActivationRejectedException deActivationRejectedException)
            {
                Logger.WarnException("Parent DeActivationRejected", deActivationRejectedException);
                Logger.Warn("Activate {0} Failed", context.ParentTask);
                return false;
            }
            return true;
        }

        public bool RunActivateOnce(ITask caller)
        {
            return (bool)NonRecursionInvoke.Invoke(false, caller, this, "Activate");
        }

        protected IObjectEditor ObjectEditor
        {
            get
            {
                return context.ObjectEditor;
            }
        }

        protected virtual void OnTaskTitleChanged(EventArgs e)
        {
            if (TaskTitleChanged != null)
            {
                TaskTitleChanged(this, e);
            }
        }

        private void interactionStrategy_TaskActivated(object sender, EventArgs e)
        {
            // Order: the deferred refresh, then ending an activation process aimed at this task,
            // then the Activated event, then the first-activation hook.
            CheckOutOfDate();
            if (Context.RootTask.ActivationProcessTarget == this)
            {
                Context.RootTask.ClearActivationProcessTarget();
                ActivationProcessEndedOnThisTask();
            }
            OnActivated(EventArgs.Empty);
            if (activatedFirst)
            {
                activatedFirst = false;
                AfterFirstTaskActivated();
            }
        }

        protected virtual void AfterFirstTaskActivated()
        {
        }

        protected virtual void ActivationProcessEndedOnThisTask()
        {
        }


        protected virtual void OnActivated(EventArgs e)
        {
            if (Activated != null)
            {
                Activated(this, e);
            }
        }

        public void CheckOutOfDate()
        {
            if (isOutOfDate)
            {
                // A deferred refresh runs once the task is active or its UI is reachable. Children
                // are checked recursively either way.
                if (IsActive || (taskUi != null && taskUi.IsAccesibleForUser))
                {
                    isOutOfDate = false;
                    AfterOutOfDate();
                }
            }
            Children.CheckOutOfDate();
        }

        protected virtual void AfterOutOfDate()
        {
        }

        private void interactionStrategy_TaskDeActivated(object sender, EventArgs e)
        {
            if (DeActivated != null)
            {
                DeActivated(this, EventArgs.Empty);
            }
        }

        public bool ExecuteMethod(string methodName)
        {
            // The task is activated first; if activation is refused, nothing runs.
            if (!Activate())
            {
                return false;
            }
            System.Reflection.MethodInfo method = GetType().GetMethod(methodName, ReflectionUtils.PublicBindingVisibility);
            if (method == null)
            {
                throw new Exception("Method not found \"" + methodName + "\" in \"" + this + "\" ");
            }
            // The method must be public under ReflectionUtils.PublicBindingVisibility, take no
            // arguments and return bool. An exception it throws arrives wrapped in
            // TargetInvocationException, and MethodExecuted is not raised.
            bool result = (bool)method.Invoke(this, null);
            if (MethodExecuted != null)
            {
                MethodExecuted(this, new MethodExecutedEventArgs(methodName));
            }
            return result;
        }

        protected bool StartOrActivateChildrenTask(Type taskType, object taskEditorModel)
        {
            // An existing child of that type is only activated. Otherwise a new instance is made
            // with its parameterless constructor and started with a child context.
            ITask subTask = Children.Find(taskType);
            if (subTask != null)
            {
                return subTask.Activate();
            }
            subTask = (ITask)Activator.CreateInstance(taskType);
            return subTask.Start(CreateChildTaskContext(subTask, taskEditorModel));
        }

        public ITaskResourceCollection ResourceCollection
        {
            get
            {
                return taskResourceCollection;
            }
        }

        protected virtual void RegistryResources()
        {
        }

        protected void RegistryResource(string key, IComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            // Override replaces any component already held under the key.
            taskResourceCollection.Override(key, component);
        }

        public IActionCollection Actions
        {
            get
            {
                return actions;
            }
        }

        public IAction RequireAction(string key)
        {
            // Missing keys are looked up in the parent chain; the exception is thrown only at the
            // top when no task has the key.
            if (!actions.Contains(key))
            {
                if (Context.ParentTask != null)
                {
                    return Context.ParentTask.RequireAction(key);
                }
                throw new Exception("Action with key \"" + key + "\".");
            }
            return actions[key];
        }

        protected ITaskMessages Messages
        {
            get
            {
                return messages;
            }
        }

        public ITaskStartCollection PostponedChildren
        {
            get
            {
                return postponedChildren;
            }
        }


        public override string ToString()
        {
            return string.Format("[Task:{{TaskId {0}, Type {1}, IsAlive {2}}}]", TaskId, GetType(), IsAlive);
        }

        protected string TaskId
        {
            get
            {
                return taskId;
            }
        }

        private void taskUi_DeInitializing(object sender, EventArgs e)
        {
            // Deinitializing the UI from outside closes the task, and throws
            // CloseRejectedException if QueryClose declines.
            Close();
        }

        protected virtual void CustomizeTaskPanes()
        {
        }

        protected IControlItemRootDescription TaskUiDescription
        {
            get
            {
                // The UI must be a TaskUi, or the cast throws.
                return ((TaskUi)taskUi).Description;
            }
        }

        private bool isModal = false;
        public bool IsModal
        {
            get { return isModal; }
        }


        public bool IsEmbededFor(ITask task)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }
            // Walks up from this task through its parents. The target is checked before the modal
            // flag, so a modal task is embedded in itself. With child C of modal M under root R,
            // C.IsEmbededFor(M) is true and C.IsEmbededFor(R) is false.
            for (ITask currentTask = this; currentTask != null; currentTask = currentTask.Context.ParentTask)
            {
                if (currentTask == task)
                {
                    return true;
                }
                if (currentTask.IsModal)
                {
                    return false;
                }
            }
            return false;
        }
    }
}
