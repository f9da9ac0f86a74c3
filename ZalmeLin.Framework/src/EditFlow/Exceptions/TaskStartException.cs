/*
 * Wraps the cause of a failed task start; InnerMessage gives that cause's message.
 */
using System;

namespace ZalmeLin.Framework.EditFlow.Exceptions
{
	public class TaskStartException : CoreTaskOperationException
	{
		public TaskStartException(ITask task, Exception innerException) : base("#task_start_failed", task, innerException)
		{
		}
	}
}
