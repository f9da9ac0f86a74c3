using System;

namespace ZalmeLin.Framework.Exceptions
{
	/// <summary>
	/// An error after which the application can't go on: the exception handler closes it
	/// once the error is shown.
	/// </summary>
	public class CriticalException : BaseException
	{
		public CriticalException(string res, params object[] messageParams) : base(res, messageParams)
		{
		}

		public CriticalException(string res, Exception innerException, params object[] messageParams) : base(res, innerException, messageParams)
		{
		}
	}
}
