/*
 * Reports a task refusing deactivation; with no cause, InnerMessage returns Message.
 */
namespace ZalmeLin.Framework.EditFlow.Exceptions
{
	public class DeActivationRejectedException : CoreTaskOperationException
	{
		public DeActivationRejectedException(ITask task) : base("#task_deactivation_rejected", task, null)
		{
		}
	}
}
