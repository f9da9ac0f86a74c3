/*
 * Wraps the cause of a failed task finish; InnerMessage gives that cause's message.
 */
using System;

namespace ZalmeLin.Framework.EditFlow.Exceptions
{
	public class TaskFinishException : CoreTaskOperationException
	{
		public TaskFinishException(ITask task, Exception innerException) : base("#task_finish_failed", task, innerException)
		{
		}
	}
}
