using System;

namespace ZalmeLin.Framework.Exceptions
{
	/// <summary>
	/// The password given for a website was wrong; the exception handler closes the application.
	/// </summary>
	public class PasswordAuthenticationFailedException : BaseException
	{
		public PasswordAuthenticationFailedException(string res, params object[] messageParams) : base(res, messageParams)
		{
		}
	}
}
