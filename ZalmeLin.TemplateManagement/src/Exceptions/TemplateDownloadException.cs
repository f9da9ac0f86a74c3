/*
 * Validation exception for a failed template download.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.TemplateManagement.Exceptions {

	public class TemplateDownloadException : ValidationException
	{
		/// <summary>
		/// The message embeds the inner exception's message text.
		/// </summary>
		public TemplateDownloadException(Exception innerException) : 
			base(string.Format("The template cannot be downloaded. Error: {0}", innerException.Message), innerException)
		{
		}

	}
}
