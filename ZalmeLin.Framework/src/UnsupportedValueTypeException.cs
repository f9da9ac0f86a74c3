using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a value of this type cannot be stored as xml.
	/// </summary>
	public class UnsupportedValueTypeException : BaseException
	{
		public UnsupportedValueTypeException(Type valueType, string valueName)
			: base("Value {0} has unsupported type {1}.", valueName, valueType)
		{
		}
	}
}
