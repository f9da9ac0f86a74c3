/*
 * Reads a text document's entire contents as one string from a copy read stream of its owning
 * media file, using StreamReader's default decoding.
 */
using System.IO;
using System.Xml.Serialization;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.DocumentFormat {
	public class DocumentModel : AbstractMediaModel {

		public string ReadText() {
			using(Stream stream = MediaFileOwner.CreateCopyReadStream()) {
				TextReader reader = new StreamReader(stream);
				return reader.ReadToEnd();
			}
		}
	}
}
