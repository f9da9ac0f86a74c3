using ZalmeLin.Framework.EditFlow.TaskTips;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// The tips of a task description, in order.
	/// </summary>
	public class TaskTipCollection : ListEntityObject, ITaskTipCollection
	{
		public TaskTipCollection() : base(typeof(ITaskTip), false)
		{
		}

		public ITaskTip this[int index]
		{
			get { return (ITaskTip)InternalGetItem(index); }
		}

		public void Add(ITaskTip tip)
		{
			InternalAdd(tip);
		}
	}
}
