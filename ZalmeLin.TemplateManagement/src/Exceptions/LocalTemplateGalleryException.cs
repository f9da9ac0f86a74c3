/*
 * Critical exception for failures of the local template gallery.
 */
using ZalmeLin.Framework.Exceptions;

namespace ZalmeLin.TemplateManagement.Exceptions {

	public class LocalTemplateGalleryException : CriticalException
	{
		/// <summary>
		/// Passes on the inner exception's stack trace text, not the exception object.
		/// </summary>
		public LocalTemplateGalleryException(string message, System.Exception ex)
			: base(message, ex.StackTrace)
		{
		}
	}
}
