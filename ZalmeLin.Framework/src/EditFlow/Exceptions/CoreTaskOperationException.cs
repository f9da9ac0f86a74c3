using System;

namespace ZalmeLin.Framework.EditFlow.Exceptions
{
	/// <summary>
	/// A task operation (start, finish, cancel, close, deactivation) failed or was refused.
	/// InnerMessage is the message of the original cause.
	/// </summary>
	public class CoreTaskOperationException : BaseException
	{
		private ITask task;

		public CoreTaskOperationException(string res, ITask task, Exception innerException)
			: base(res, innerException, task, innerException == null ? string.Empty : innerException.Message)
		{
			this.task = task;
		}

		public ITask Task
		{
			get { return task; }
		}

		public string InnerMessage
		{
			get { return InnerException == null ? Message : InnerException.Message; }
		}
	}
}
