/*
 * Passes its command name together with the data given to Execute on to the editor's
 * DoSimpleOperationWithParams.
 */
namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions
{
	public class SimpleOperationWithParamsAction : AbstractToolBarAction
	{
		public SimpleOperationWithParamsAction(string commandName) : base(commandName)
		{
		}

		protected override void PerformExecute()
		{
			CurrentEditor.DoSimpleOperationWithParams(CommandName, CurrentData);
		}
	}
}
