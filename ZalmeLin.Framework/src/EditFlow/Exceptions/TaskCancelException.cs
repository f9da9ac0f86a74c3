/*
 * Wraps the cause of a failed task cancel; InnerMessage gives that cause's message.
 */
using System;

namespace ZalmeLin.Framework.EditFlow.Exceptions
{
	public class TaskCancelException : CoreTaskOperationException
	{
		public TaskCancelException(ITask task, Exception innerException) : base("#task_cancel_failed", task, innerException)
		{
		}
	}
}
