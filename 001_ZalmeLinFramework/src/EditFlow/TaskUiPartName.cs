namespace ZalmeLin.Framework.EditFlow{
	public enum TaskUiPartName{
		Top, Left, Right, Bottom, Center, TaskTips, ButtonBarTask
	}
}
