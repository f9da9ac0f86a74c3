/*
 * Defines a parameterless exception that passes the fixed message key "#media_not_found" to
 * BaseException.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.MediaLibraryManagement.Exceptions {
	public class MediaLibaryLocationNotExistsException : BaseException {
		public MediaLibaryLocationNotExistsException()
			: base("#media_not_found") {
		}
	}
}
