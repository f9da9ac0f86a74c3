using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a type named in data cannot be loaded.
	/// </summary>
	public class TypeNotFoundException : BaseException
	{
		public TypeNotFoundException(string typeName) : base("Type {0} not found.", typeName)
		{
		}
	}
}
