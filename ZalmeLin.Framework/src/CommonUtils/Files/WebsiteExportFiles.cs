/*
 * Extends the unpacked website layout with an ExportInfo.xml file in the base folder, which
 * CollectDataFiles adds after the website and template files.
 */
namespace ZalmeLin.Framework.CommonUtils.Files {
	using System.IO;

	public class WebsiteExportFiles : UnpackedWebsiteFiles  {

		private string infoFileName;

		public WebsiteExportFiles(string baseFolder) : base(baseFolder) {
			infoFileName = Path.Combine(BaseFolder, "ExportInfo.xml");
		}

		protected override void CollectDataFiles(FilesCollection files) {
			base.CollectDataFiles(files);
			files.Add(infoFileName);
		}

		public string InfoFileName {
			get {
				return infoFileName;
			}
		}
	}
}
