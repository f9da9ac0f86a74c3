/*
 * Declares a task's user interface: disposable, bound to an owner task, able to marshal calls to
 * the UI thread, and holding keyed parts and navigation panes. It raises events on
 * de-initialization, before part binding and on part change.
 */
using System;
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskUi:IUiPlaceSpace, IDisposable, ITaskDependedObject, IThreadSafeUiUpdater{
		event EventHandler DeInitializing;
		event EventHandler BeforeBindParts;
		event TaskUiPartChangedEventHandler PartChanged;
		bool IsTaskUiContext{get;}
		ITaskUiContext GetTaskUiContext();
		ITaskUiPartCollection Parts{get;}
		ITaskUiNavigationPaneCollection Panes{get;}
		bool IsAccesibleForUser{get;}
		string Id{get;}
	}
}
