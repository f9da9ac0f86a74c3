namespace ZalmeLin.Framework.CommonUtils.Files {
	using System.IO;

	/// <summary>
	/// The files of an image catalogue: its index XML and its images folder.
	/// </summary>
	public class AttachedImagesFiles : AbstractDataSourceFiles {

		public static readonly string ImagesXmlFileName = "Images.xml";
		private static readonly string ImagesFolderName = "images";

		private string xmlFileName;
		private string embededImagesFolder;

		public AttachedImagesFiles(string baseFolder) : base(baseFolder) {
			xmlFileName = Path.Combine(BaseFolder, ImagesXmlFileName);
			embededImagesFolder = FileUtils.CombineFolderPath(BaseFolder, ImagesFolderName);
		}

		public string XmlFileName {
			get {
				return xmlFileName;
			}
		}

		public string EmbededImagesFolder {
			get {
				return embededImagesFolder;
			}
		}

		protected override void CollectDataFiles(FilesCollection files) {
			base.CollectDataFiles(files);
			files.AddIfExists(XmlFileName);
			files.AddFolder(EmbededImagesFolder);
		}

		protected override string DataSourceSchemaId {
			get { return "UnpackedMediaLibraryDataSource"; }
		}
	}
}
