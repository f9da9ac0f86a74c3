/*
 * Marks audio media and adds nothing to the behaviour inherited from UnknownModel.
 */
using System.Xml.Serialization;
using ZalmeLin.MediaLibraryManagement.Formats.UnknownFormat;

namespace ZalmeLin.MediaLibraryManagement.Formats.AudioFormat {
	public class AudioModel : UnknownModel {
	}
}
