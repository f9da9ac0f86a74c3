using System;
using System.Collections;
using System.Reflection;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Invokes a method of a target unless the same target method is already being invoked on
	/// this thread; then the default value is returned. The caller may itself be inside that
	/// method (a task activating its children while it is being activated).
	/// </summary>
	public class NonRecursionInvoke
	{
		[ThreadStatic]
		private static ArrayList running;

		public static object Invoke(object defaultValue, object caller, object target, string methodName)
		{
			if (running == null)
			{
				running = new ArrayList();
			}
			foreach (DictionaryEntry entry in running)
			{
				if (entry.Key == target && (string)entry.Value == methodName)
				{
					return defaultValue;
				}
			}
			DictionaryEntry current = new DictionaryEntry(target, methodName);
			running.Add(current);
			try
			{
				MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
				if (method == null)
				{
					throw new MissingMethodException(target.GetType().FullName, methodName);
				}
				return method.Invoke(target, null);
			}
			finally
			{
				running.Remove(current);
			}
		}
	}
}
