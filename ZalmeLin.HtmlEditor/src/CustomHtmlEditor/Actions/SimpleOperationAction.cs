/*
 * Sends its command name to the editor's DoSimpleOperation, so one class serves any command that
 * needs no data.
 */
namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions
{
	public class SimpleOperationAction : AbstractToolBarAction
	{
		public SimpleOperationAction(string commandName) : base(commandName)
		{}

		protected override void PerformExecute()
		{
			CurrentEditor.DoSimpleOperation(CommandName);
		}
	}
}
