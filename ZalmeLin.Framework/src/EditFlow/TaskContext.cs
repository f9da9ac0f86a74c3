/*
 * Holds the settings and instance data of one running task. The constructor records the task type,
 * then Load fills this object from an XML description attached to that type or its nearest base
 * type. The task action is then resolved from the argument, the loaded value or the parent, and an
 * object editor is created for the model object using that action. Parent and root links let
 * callers walk up the task hierarchy, and the screen is obtained through TaskCash on each access.
 * Dispose releases the editor and drops the links, and the finalizer calls it.
 */
using System;
using System.Collections;
using System.IO;

using NLog;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EditFlow.TaskTips;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for TaskContext.
	/// </summary>
	public class TaskContext : EntityObject, ITaskContext
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(TaskContext));
		
		/// <summary>
		/// Passes TaskAction.Default, so the action comes from the loaded description or from the
		/// parent.
		/// </summary>
		public TaskContext(
			Type taskType, 
			object taskModelObject, 
			ITask parentTask, 
			IRootTask rootTask, 
			ITaskUiContext taskUiContext) 
			: this(
				taskType, 
				taskModelObject, 
				parentTask, 
				rootTask, 
				taskUiContext, 
				TaskAction.Default
			)
		{
		}

		~TaskContext()
		{
			Dispose();
		}

		public TaskContext(
			Type taskType, 
			object taskModelObject, 
			ITask parentTask, 
			IRootTask rootTask, 
			ITaskUiContext taskUiContext,
			TaskAction taskAction)
		{
			Logger.Info("Creating TaskContext, type {0}, taskModelObject {1}, parentTask {2}, taskUiContext {3}", taskType, taskModelObject, parentTask, taskUiContext);
			// Must be set before Load, which starts its search from this type.
			this.taskType = taskType;
			Load();
			// Load may already have set taskAction; an explicit argument overrides it. Example:
			// with Default passed and a parent in ChildrenEdit, the result is ChildrenEdit; with
			// Default passed and no parent, the loaded value or View stays.
			if(taskAction != ZalmeLin.Framework.EditFlow.TaskAction.Default)
			{
				this.taskAction = taskAction;
			}
			else if(parentTask != null && parentTask.Context.TaskAction == TaskAction.ChildrenEdit)
			{
				this.taskAction = TaskAction.ChildrenEdit;
			}
			
			// Created only after the action is resolved, because the factory receives it.
			objectEditor = EditFlow.ObjectEditorFactory.Instance.CreateObjectEditor(taskModelObject, this.taskAction);
			this.parentTask = parentTask; 
			this.rootTask = rootTask;
			this.taskUiContext = taskUiContext;
		}

		public TaskContext()
		{
		}

		#region Private

		private Type taskType;
		private ITaskUiContext taskUiContext;
		
		//task instance data :
		private ITask parentTask;
		internal IRootTask rootTask;
		private IObjectEditor objectEditor;
			
		#region Load
		/// <summary>
		/// Walks up the type chain: for A deriving from B it tries the file "&lt;A's full
		/// name&gt;.xml" attached to A, then "&lt;B's full name&gt;.xml" attached to B. The first
		/// file found is loaded and the rest are ignored; reaching object throws
		/// FileNotFoundException.
		/// </summary>
		private void Load()
		{
			Type type = taskType;
			Stream stream = null;
			while(type != null && type != typeof(object))
			{
				string fileName = string.Format("{0}{1}", type.FullName, ".xml");
				
				stream = FileUtils.GetAttachedFile(type, fileName);
				
				if(stream != null)
				{
					try
					{
						EntityDumpHelper.LoadObject(this, stream);
					}
					finally
					{
						// The stream is closed even when LoadObject throws.
						if(stream != null)
						{
							stream.Close();
						}
					}
					return;
				}
				
				type = type.BaseType;
			}

			throw new FileNotFoundException("Cannot find task context description for \""+taskType+"\".");
		}
		#endregion
		#endregion
		#region ITaskContext Members

		private IControlItemRootDescription taskUiDescription = new TaskUiDescription();
		[PartOfCompositeEntity]
		public IControlItemRootDescription TaskUiDescription {
			get {
				return taskUiDescription;
			}
		}

		public string GetResourseString(string resName)
		{
			// Always null, whatever the name.
			return null;
		}

		public bool HasResourceString(string resName)
		{
			return false;
		}

		public ITask ParentTask {
			get {
				return parentTask;
			}
		}

		public IObjectEditor ObjectEditor {
			get {
				return objectEditor;
			}
		}

		public IRootTask RootTask {
			get {
				return rootTask;
			}
		}

		/// <summary>
		/// References are nulled, so a second call does not dispose the editor again.
		/// </summary>
		public virtual void Dispose()
		{
			if(objectEditor != null)
			{
				objectEditor.Dispose();
				objectEditor = null;
			}

			if(parentTask != null)
			{
				parentTask = null;
			}

			if(rootTask != null)
			{
				rootTask = null;
			}

			GC.SuppressFinalize(this);
		}
		#region TaskHierarchyPath
		/// <summary>
		/// Returns the ancestors in root-first order, without this context's own task. Example:
		/// parent P whose parent is R gives [R, P].
		/// </summary>
		public IList TaskHierarchyPath
		{
			get
			{
				ArrayList parentTaskList = new ArrayList();
				InfiniteLoopGuard guard = new InfiniteLoopGuard();
				for(ITask task = this.ParentTask; task != null; task = task.Context.ParentTask)
				{
					parentTaskList.Add(task);
					// Each step up the chain reports to an InfiniteLoopGuard.
					guard.NextLoop();
				}

				parentTaskList.Reverse();

				return parentTaskList;
			}
		}
		#endregion
	
		#region InteractionStrategy
		private string interactionClassName = "ZalmeLin.Framework.EditFlow.InteractionStrategies.EditInteractionStrategy";

		/// <summary>
		/// Chooses the strategy from TaskAction alone.
		/// </summary>
		public IInteractionStrategy CreateInteractionStrategy(ITask task)
		{
			return InteractionStrategyFactory.Create(this.TaskAction, task);
		}
		#endregion

		#region IsDescendantOf
		public bool IsDescendantOf(ITask task)
		{
			// Recursive: true if task is the parent or any further ancestor; false when either is
			// null, so a task is never its own descendant.
			return !(task == null || ParentTask == null) && (ParentTask == task || ParentTask.Context.IsDescendantOf(task));
		}
		#endregion
		#region TaskUI
		
		public ITaskUi TaskUi 
		{
			get
			{
				// Each read goes to the cache: a global context gets the same instance every time,
				// a non-global one a new TaskUi, so callers should keep the result.
				return TaskCash.Instance.CreateOrFindFreeTaskUi(this);
			}
		}

		public ITaskUiContext TaskUiContext 
		{
			get 
			{
				return taskUiContext;
			}
		}
		#endregion

		#region Global
		/// <summary>
		/// Defaults to true, which makes TaskCash share one screen per task type.
		/// </summary>
		private bool globalTask = true;
		public bool GlobalTask 
		{
			get 
			{
				return globalTask;
			}
			set
			{
				globalTask = value;
			}
		}
		#endregion
		#region ActivateAfterStart
		private bool activateAfterStart = true;
		public bool ActivateAfterStart 
		{
			get 
			{
				return activateAfterStart;
			}
			set
			{
				activateAfterStart = value;
			}
		}
		#endregion

		public Type TaskType
		{
			get
			{
				return taskType;
			}
		}

		public string InteractionClassName
		{
			get
			{
				return interactionClassName;
			}
			set
			{
				interactionClassName = value;
			}
		}

		private ITaskTipCollection taskTips = new TaskTipCollection();
		[PartOfCompositeEntity]
		public ITaskTipCollection TaskTips
		{
			get
			{
				return taskTips;
			}
		}

		private ITaskStrings taskStrings = new TaskStrings();
		[PartOfCompositeEntity]
		public ITaskStrings TaskStrings
		{
			get
			{
				return taskStrings;
			}
		}

		public ITask RequirePredecessor(Type predecessorTaskType)
		{
			// Starts at the parent, never this context's own task, and matches the exact type; it
			// throws if no ancestor matches.
			ITask predecessor = ParentTask;
			while(predecessor != null)
			{
				if(predecessor.GetType() == predecessorTaskType)
				{
					return predecessor;
				}
				predecessor = predecessor.Context.ParentTask;
			}

			throw new Exception(string.Format("Predecessor task with type {0} not found", predecessorTaskType));
		}

		/// <summary>
		/// View applies whenever neither the loaded description nor the constructor changes it.
		/// </summary>
		private TaskAction taskAction = TaskAction.View;
		public TaskAction TaskAction
		{
			get
			{
				return taskAction;
			}
			set
			{
				taskAction = value;
			}
		}

		private IActionCollection taskAttachedActions = new ActionCollection();
		[PartOfCompositeEntity]
		public IActionCollection TaskAttachedActions
		{
			get
			{
				return taskAttachedActions;
			}
		}
		#endregion
	}
}
