/*
 * Lists the actions a task can start with; Insert and Modify are aliases for Create and Edit.
 */
namespace ZalmeLin.Framework.EditFlow {
	public enum TaskAction{
		Root, Create, Edit, ChildrenEdit, Delete, AutoSaveEdit, View, Default,
		GoToMiddle, Dialog, AlwaysCreateNew, Insert = Create, Modify = Edit
	}
}
