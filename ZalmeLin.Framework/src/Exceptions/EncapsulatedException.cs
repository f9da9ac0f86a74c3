using System;

namespace ZalmeLin.Framework.Exceptions
{
	/// <summary>
	/// Carries another exception; the exception handler shows the carried one.
	/// </summary>
	public class EncapsulatedException : BaseException
	{
		public EncapsulatedException(Exception innerException) : base(innerException.Message, innerException)
		{
		}
	}
}
