using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// An expected error whose message is shown to the user as it is.
	/// </summary>
	public class PlannedException : BaseException
	{
		private string title = null;

		public PlannedException(string message) : base(message)
		{
		}

		public PlannedException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Caption of the dialog that shows the exception to the user.
		/// </summary>
		public virtual string Title
		{
			get
			{
				if (title == null)
				{
					return ResourceMgr.GetRS(typeof(PlannedException), "#application_name");
				}
				return title;
			}
			set
			{
				title = value;
			}
		}

		/// <summary>
		/// Called by the exception handler before the exception is shown.
		/// </summary>
		public virtual void DoOnError()
		{
		}
	}
}
