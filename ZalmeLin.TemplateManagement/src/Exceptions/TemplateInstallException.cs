/*
 * Validation exception for a failed template install.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.TemplateManagement.Exceptions
{
	public class TemplateInstallException : ValidationException
	{
		/// <summary>
		/// Used for known failures; this form has no inner exception.
		/// </summary>
		public TemplateInstallException(string message)
			: base(string.Format("Cannot install template. Error: {0}.", message))
		{
		}

		/// <summary>
		/// Used for unexpected failures; it keeps the cause and quotes its message.
		/// </summary>
		public TemplateInstallException(Exception ex)
			: base(string.Format("Cannot install template. Unhandled Error: {0}.", ex.Message), ex)
		{
		}
	}
}
