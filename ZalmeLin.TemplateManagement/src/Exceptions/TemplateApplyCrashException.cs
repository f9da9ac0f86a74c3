/*
 * Validation exception raised when applying a template crashes; it keeps the cause as the inner
 * exception.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.TemplateManagement.Exceptions {

	public class TemplateApplyCrashException : ValidationException
	{
		public TemplateApplyCrashException(Exception ex, string message) : base(message, ex)
		{
		}

	}

}
