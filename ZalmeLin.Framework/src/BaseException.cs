/*
 * Base application exception whose message is looked up as a resource by key and then filled in
 * with String.Format parameters.
 */
using System;
using System.Diagnostics;
using ZalmeLin.Framework.CommonUtils;
using NLog;
namespace ZalmeLin.Framework
{
	public class BaseException : ApplicationException
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(BaseException));

		public BaseException(string res, params object[] messageParams) : this(res, (Exception)null, messageParams)
		{
		}

		public BaseException(string res, Exception innerBaseException, params object[] messageParams) :
			base(FormatString(res, messageParams), innerBaseException)
		{
		}

		private static string FormatString(string res, object[] messageParams)
		{
			// Formatting runs under a lock on the type. A formatting failure is logged and becomes
			// an InvalidOperationException carrying the unformatted text and the parameters.
			lock (typeof(BaseException))
			{
				string message = GetUserFriendlyMessage(res);
				try
				{
					// With no parameters the text is used as is, so braces in it are not read as
					// placeholders.
					return messageParams.Length != 0 ? String.Format(message, messageParams) : message;
				}
				catch (Exception e)
				{
					Logger.WarnException("FormatString Failed", e);
					throw new InvalidOperationException(message + ". Format failed. Params " + CollectionUtils.ToString(messageParams));
				}
			}
		}

		/// <summary>
		/// Walks the stack from the innermost frame outward. Frames from exception types update
		/// exceptionType, ending at the most derived exception constructor. The first other frame
		/// is the code creating the exception, and its type is searched first. If that lookup
		/// returns the key unchanged, the exception type is searched instead.
		/// </summary>
		private static string GetUserFriendlyMessage(string res)
		{
			Type exceptionType = typeof(BaseException);
			StackTrace stackTrace = new StackTrace();
			for (int i = 0; i < stackTrace.FrameCount; i++)
			{
				Type declaringType = stackTrace.GetFrame(i).GetMethod().DeclaringType;
				if (typeof(BaseException).IsAssignableFrom(declaringType))
				{
					exceptionType = declaringType;
				}
				else
				{
					string message = ResourceMgr.GetRS(declaringType, res);
					if (message == res)
						message = ResourceMgr.GetRS(exceptionType, res);
					return message;
				}
			}
			return res;
		}
	}
}
