/*
 * Holds one key and text pair of a task description's strings; TaskStrings keys each item by Key
 * and its indexer returns Text.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// One keyed string of a task description (TaskStrings).
	/// </summary>
	public class TaskString : EntityObject
	{
		/// <summary>
		/// Both start empty, so a parameterless TaskString never has a null key.
		/// </summary>
		private string key = string.Empty;
		private string text = string.Empty;

		public TaskString()
		{
		}

		public TaskString(string key, string text)
		{
			this.key = key;
			this.text = text;
		}

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}
	}
}
