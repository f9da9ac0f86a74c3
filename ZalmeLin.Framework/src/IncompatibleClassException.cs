using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a class created by its name is not of the expected type.
	/// </summary>
	public class IncompatibleClassException : BaseException
	{
		public IncompatibleClassException(string className, Type expectedType)
			: base("Class {0} is not a {1}.", className, expectedType)
		{
		}
	}
}
