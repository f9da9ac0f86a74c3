/*
 * Base for toolbar commands: Execute stores the editor and data in fields, then calls
 * PerformExecute, where subclasses read them through CurrentEditor and CurrentData.
 */
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;


namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions
{
	public abstract class AbstractToolBarAction
	{
        private string commandName;

        private object currentData;
        private WysiwygEditorControlCore currentEditor;

		public AbstractToolBarAction(string commandName)
		{
            this.commandName = commandName;
		}

		public string CommandName
		{
			get
			{
				return commandName;
			}
		}

		/// <summary>
		/// Defaults to the command name; subclasses may override it to register under a key
		/// different from the command they send.
		/// </summary>
		public virtual string Key
		{
			get
			{
				return this.commandName;
			}
		}

		/// <summary>
		/// Each call overwrites the stored editor and data before PerformExecute runs, and the
		/// fields keep the last call's values afterwards.
		/// </summary>
		public virtual void Execute( WysiwygEditorControlCore editor, object data)
		{
			this.currentEditor = editor;
			this.currentData = data;

			this.PerformExecute();
		}

		protected abstract void PerformExecute();

		protected object CurrentData
		{
			get { return currentData; }
		}

		protected WysiwygEditorControlCore CurrentEditor
		{
			get { return currentEditor; }
		}
	}
}
