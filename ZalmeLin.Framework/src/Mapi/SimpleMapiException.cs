using System;

namespace ZalmeLin.Framework.Mapi
{
	/// <summary>
	/// A mail session failed; the message is the session's error.
	/// </summary>
	public class SimpleMapiException : BaseException
	{
		public SimpleMapiException(string error) : base("#mail_failed", error)
		{
		}
	}
}
