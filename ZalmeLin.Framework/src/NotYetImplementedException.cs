using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown by members that a reader does not support.
	/// </summary>
	public class NotYetImplementedException : BaseException
	{
		public NotYetImplementedException(string what) : base("Not yet implemented: {0}", what)
		{
		}
	}
}
