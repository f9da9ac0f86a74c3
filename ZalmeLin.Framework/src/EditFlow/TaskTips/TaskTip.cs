namespace ZalmeLin.Framework.EditFlow.TaskTips
{
	/// <summary>
	/// Represents a TaskTip with a title and a text.
	/// </summary>
	public class TaskTip : ZalmeLin.Framework.EntityFlow.EntityObject, ITaskTip
	{
		private string title=string.Empty;
		private string text=string.Empty;

		public TaskTip()
		{
		}
		public TaskTip(string title,string text)
		{
			this.text=text;
			this.title=title;
		}

		public string Title
		{
			get {return title;}
			set {title=value;}
		}

		public string Text
		{
			get {return text;}
			set {text=value;}
		}

	}
}
