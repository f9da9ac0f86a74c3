/*
 * Carries the argument list an event converter produces and invokes a named public method of a
 * target with it; the shared SkipEvent instance suppresses the call.
 */
using System;
using System.Reflection;


namespace ZalmeLin.Framework.Binding
{
	public class ConvertionResult
	{
		public static readonly ConvertionResult SkipEvent = new ConvertionResult();

		private static object[] EmptyObjectArray = new object[]{};
		
		object[] args;
		public ConvertionResult()
		{
			args = EmptyObjectArray;
		}
		public ConvertionResult(object[] args)
		{
			if (args == null)
				throw new NullReferenceException("Argument list cannot be null.");

			this.args = args;
		}
		
		public ConvertionResult(object arg)
			: this(new object[]{arg})
		{ }

		public ConvertionResult(object arg1, object arg2)
			: this(new object[]{arg1, arg2})
		{ }
		
		public ConvertionResult(object arg1, object arg2, object arg3)
			: this(new object[]{arg1, arg2, arg3})
		{ }

		public void PerformExecute(object target, string methodName)
		{
			// The comparison is by reference, so another instance built with no arguments still
			// invokes the method, with an empty argument list. GetMethod matches by name only, so
			// an overloaded name throws AmbiguousMatchException.
			if (!ReferenceEquals(this, SkipEvent))
			{
				MethodInfo m = target.GetType().GetMethod(methodName);
				m.Invoke(target, args);
			}
		}
		
	}
}
