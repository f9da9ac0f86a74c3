/*
 * Declares the disposable context a task is started with: its parent and root tasks, object
 * editor, task UI and UI description, resource strings, tips, strings, attached actions and the
 * TaskAction it was started for. It also creates the task's interaction strategy, tests descent
 * from another task and resolves predecessor tasks by type.
 */
using System;
using System.Collections;
namespace ZalmeLin.Framework.EditFlow
{
	public interface ITaskContext : IDisposable{
		string GetResourseString(string resName);
		bool HasResourceString(string resName);

		ITask ParentTask{get;}
		IObjectEditor ObjectEditor {get;}
		IRootTask RootTask {get;}
		IList TaskHierarchyPath{get;}

		IInteractionStrategy CreateInteractionStrategy(ITask task);
		bool IsDescendantOf(ITask task);
		ITaskUi TaskUi{get;}
		ITaskUiContext TaskUiContext{get;}
		bool GlobalTask{get;}
		bool ActivateAfterStart{get;}
		Type TaskType{get;}
		IControlItemRootDescription TaskUiDescription{get;}
		ITaskTipCollection TaskTips{get;}
		ITaskStrings TaskStrings{get;}
		ITask RequirePredecessor(Type predecessorTaskType);
		TaskAction TaskAction{get;}
		IActionCollection TaskAttachedActions{get;}
	}
}
