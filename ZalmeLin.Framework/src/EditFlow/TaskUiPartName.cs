/*
 * Lists task UI part names, which can serve as Enum keys for part lookup.
 */
namespace ZalmeLin.Framework.EditFlow{
	public enum TaskUiPartName{
		Top, Left, Right, Bottom, Center, TaskTips, ButtonBarTask,
		Main, Primary, Content, Client, Middle, MiddlePart, MainEditorUi, ContentEditPart, Inspector, Navigation, TipsPanel
	}
}
