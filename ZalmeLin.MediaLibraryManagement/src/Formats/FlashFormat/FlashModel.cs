/*
 * Defines the Flash model, which inherits all unknown-format model behavior unchanged.
 */
using System.Xml.Serialization;
using ZalmeLin.MediaLibraryManagement.Formats.UnknownFormat;

namespace ZalmeLin.MediaLibraryManagement.Formats.FlashFormat {
	public class FlashModel : UnknownModel {
	}
}
