namespace ZalmeLin.Framework.EditFlow {
	public enum TaskAction{
		Root, Create, Edit, ChildrenEdit, Delete, AutoSaveEdit, View, Default
	}
}
