/*
 * Describes an unpacked website as a base folder with Website and Template subfolders, each given
 * its own file set in the constructor. CollectDataFiles combines the base class's files with the
 * data files of both sets. LocationUtils builds one over the UniWebsite folder in its temp folder
 * and creates both subfolders.
 */
namespace ZalmeLin.Framework.CommonUtils.Files {
	public class UnpackedWebsiteFiles: AbstractDataSourceFiles {

		private string websiteFolder;
		private string templateFolder;

		private WebsiteFiles websiteFiles;
		private TemplateFiles templateFiles;

		public UnpackedWebsiteFiles(string baseFolder) : base(baseFolder) {
			websiteFolder = FileUtils.CombineFolderPath(BaseFolder, "Website");
			websiteFiles = new WebsiteFiles(websiteFolder);
			templateFolder = FileUtils.CombineFolderPath(BaseFolder, "Template");
			templateFiles = new TemplateFiles(templateFolder);
		}

		protected override void CollectDataFiles(FilesCollection files) {
			base.CollectDataFiles(files);
			files.AddFiles(websiteFiles.DataFiles);
			files.AddFiles(templateFiles.DataFiles);
		}

		public string WebsiteFolder {
			get {
				return websiteFolder;
			}
		}

		public string TemplateFolder {
			get {
				return templateFolder;
			}
		}

		public WebsiteFiles WebsiteFiles {
			get {
				return websiteFiles;
			}
		}
		
		public TemplateFiles TemplateFiles {
			get {
				return templateFiles;
			}
		}

		protected override string DataSourceSchemaId {
			get { return "UnpackedUniWebsiteDataSource"; }
		}
	}
}
