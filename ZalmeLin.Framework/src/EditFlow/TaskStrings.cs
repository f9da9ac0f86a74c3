using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// The strings of a task description, by key; read through the task's ResourceCollection.
	/// </summary>
	public class TaskStrings : AbstractDictionaryEntityObject, ITaskStrings
	{
		public TaskStrings() : base(typeof(TaskString), false)
		{
		}

		protected override object GetItemKey(object item)
		{
			return ((TaskString)item).Key;
		}

		/// <summary>
		/// Null for an unknown key.
		/// </summary>
		public string this[string key]
		{
			get
			{
				TaskString taskString = (TaskString)GetItemByKey(key);
				return taskString == null ? null : taskString.Text;
			}
		}

		public void Add(TaskString taskString)
		{
			InternalAdd(taskString);
		}
	}
}
