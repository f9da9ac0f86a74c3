using System;
using System.Reflection;
using System.Text;
using System.Threading;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Looks into exceptions: what was thrown first, whether a thread was aborted, all details.
	/// </summary>
	public class ExceptionUtils
	{
		/// <summary>
		/// Gets the exception that was thrown, out of the exceptions that reflection and type
		/// initialization wrap around it.
		/// </summary>
		public static Exception GetOriginalException(Exception e)
		{
			while ((e is TargetInvocationException || e is TypeInitializationException) && e.InnerException != null)
			{
				e = e.InnerException;
			}
			return e;
		}

		/// <summary>
		/// Tells whether the exception, or one it carries, comes from aborting the thread.
		/// </summary>
		public static bool IsThreadAbortException(Exception e)
		{
			for (Exception current = e; current != null; current = current.InnerException)
			{
				if (current is ThreadAbortException)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Lists the type, message and stack trace of the exception and of each one it carries.
		/// </summary>
		public static string GetFullExceptionInfo(Exception e)
		{
			StringBuilder sb = new StringBuilder();
			int level = 0;
			for (Exception current = e; current != null; current = current.InnerException)
			{
				sb.AppendFormat("[{0}] {1}: {2}\r\n", level, current.GetType().FullName, current.Message);
				sb.AppendFormat("Source: {0}\r\n", current.Source);
				sb.AppendFormat("Stack trace:\r\n{0}\r\n\r\n", current.StackTrace);
				level++;
			}
			return sb.ToString();
		}
	}
}
