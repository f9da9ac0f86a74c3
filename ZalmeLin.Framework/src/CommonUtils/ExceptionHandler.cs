using System;
using System.Threading;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Shows the errors the application didn't handle, through <see cref="ExceptionHandlerImplementation"/>.
	/// </summary>
	public class ExceptionHandler
	{
		private static ThreadExceptionEventHandler handler = null;

		private static ThreadExceptionEventHandler Handler
		{
			get
			{
				lock (typeof(ExceptionHandler))
				{
					if (handler == null)
						handler = new ExceptionHandlerImplementation().CreateHandler();
					return handler;
				}
			}
		}

		/// <summary>
		/// Handles an exception raised on a thread (Application.ThreadException).
		/// </summary>
		public static void HandleException(object sender, ThreadExceptionEventArgs e)
		{
			Handler(sender, e);
		}

		/// <summary>
		/// Handles an exception caught by the caller.
		/// </summary>
		public static void HandleException(object sender, Exception e)
		{
			Handler(sender, new ThreadExceptionEventArgs(e));
		}
	}
}
