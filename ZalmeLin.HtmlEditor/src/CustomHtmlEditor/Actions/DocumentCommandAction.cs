/*
 * Runs its command name through the editor's DoDocumentCommand, so one class covers any such
 * command by name.
 */
namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions
{
	public class DocumentCommandAction : AbstractToolBarAction
	{
		public DocumentCommandAction(string commandName) : base(commandName)
		{
		}

		protected override void PerformExecute()
		{
			CurrentEditor.DoDocumentCommand(CommandName);
		}
	}
}
