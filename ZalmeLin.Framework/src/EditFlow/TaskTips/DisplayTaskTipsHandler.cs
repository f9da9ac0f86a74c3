/*
 * Declares the handler delegate for task tip display events.
 */
namespace ZalmeLin.Framework.EditFlow.TaskTips{
	public delegate void DisplayTaskTipsHandler(object sender, DisplayTaskTipsArgs e);
}
