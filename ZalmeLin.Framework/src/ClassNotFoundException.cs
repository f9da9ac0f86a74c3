using System;
using System.Reflection;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a class cannot be created by its name.
	/// </summary>
	public class ClassNotFoundException : BaseException
	{
		public ClassNotFoundException(Assembly assembly, string className)
			: base("Class {0} not found in assembly {1}.", className, assembly)
		{
		}
	}
}
