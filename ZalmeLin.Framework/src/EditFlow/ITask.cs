using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow
{
	using Descriptions;

	public interface ITask : IUiController, IComponent
	{
		bool Start(ITaskContext context);
		TaskResult StartModal(ITaskContext taskContext);
		bool IsAlive{get;}
		bool Activate();
		bool RunActivateOnce(ITask caller);
		void Finish();
		void Cancel();
		void Validate();

		IInteractionStrategy InteractionStrategy{get;}
		ITaskUi TaskUi{get;}
		TaskResult TaskResult{get;}
		string TaskTitle{get; set;}
		bool IsActive{get;}

		ITaskContext Context{get;}
		event EventHandler Activated;
		event EventHandler DeActivated;
		event EventHandler TaskTitleChanged;

		void Close();
		event EventHandler Started;
		bool QueryClose();
		bool CanCloseSilently{get;}

		/// <summary>
		/// Informs current task that one of its children task was started.
		/// This method will be invoked directly by the task start task implementation.
		/// All child tasks start functions must call this method to ensure correct
		/// functioning of framework.
		/// </summary>
		void ChildrenTaskStarted(ITask task);

		/// <summary>
		/// Children task collection.
		/// </summary>
		ITaskCollection Children{get;}

		event MethodExecutedEventHandler MethodExecuted;
		bool ExecuteMethod(string methodName);

		ITaskContext CreateChildTaskContext(ITask task, object childTaskModelObject);
		ITaskContext CreateChildTaskContext(ITask childTask, object childTaskModelObject, TaskAction taskAction);
		ITaskResourceCollection ResourceCollection{get;}
		void CheckOutOfDate();

		IActionCollection Actions{get;}
		IAction RequireAction(string key);

		ITaskStartCollection PostponedChildren{get;} 

		bool IsModal{get;}
		bool IsEmbededFor(ITask task);
	}
}
