/*
 * Reports a refused task close; InnerMessage then returns Message.
 */
namespace ZalmeLin.Framework.EditFlow.Exceptions
{
	public class CloseRejectedException : CoreTaskOperationException
	{
		public CloseRejectedException(ITask task) : base("#task_close_rejected", task, null)
		{
		}
	}
}
