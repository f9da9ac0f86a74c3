/*
 * Describes the file layout of an unpacked media library under a base folder: a MediaLibrary.xml
 * index and a MediaFiles subfolder of embedded media. CollectDataFiles adds to the base class's
 * files the index, only when it exists, and the whole media folder.
 */
namespace ZalmeLin.Framework.CommonUtils.Files {
	using System.IO;

	public class MediaLibraryFiles : AbstractDataSourceFiles {
		public static string IndexXmlFileName = "MediaLibrary.xml";

		private string embededMediaFilesFolder;
		private string xmlFileName;

		public MediaLibraryFiles(string baseFolder) : base(baseFolder) {
			embededMediaFilesFolder = FileUtils.CombineFolderPath(BaseFolder, "MediaFiles");
			xmlFileName = Path.Combine(BaseFolder, IndexXmlFileName);
		}

		public string EmbededMediaFilesFolder {
			get {
				return embededMediaFilesFolder;
			}
		}
		public string XmlFileName {
			get {
				return xmlFileName;
			}
		}

		protected override void CollectDataFiles(FilesCollection files) {
			base.CollectDataFiles(files);
			files.AddIfExists(XmlFileName);
			files.AddFolder(EmbededMediaFilesFolder);
		}

		protected override string DataSourceSchemaId {
			get { return "UnpackedMediaLibraryDataSource2"; }
		}

	}
}
