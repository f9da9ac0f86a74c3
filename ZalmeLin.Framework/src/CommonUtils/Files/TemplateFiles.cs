/*
 * Maps a template folder to its files: the template XML, Scheme.xml, Patterns.xml, an Xslt folder,
 * preview.png, stMain.css and the attached images. All paths are fixed in the constructor except
 * the template XML, which is looked up on demand. CollectDataFiles adds the XML, scheme and
 * preview without checking them, adds the stylesheet only when it is present, and then adds the
 * attached image files and the whole Xslt folder.
 */
namespace ZalmeLin.Framework.CommonUtils.Files {
	using System.IO;

	public class TemplateFiles : AbstractFiles {

		private string xmlFileName = null;
		private AttachedImagesFiles attachedImageFiles = null;
		private string schemeFileName = null;
		private string patternsFileName = null;
		private string xsltPath = null;
		private string layoutFileName = null;
		private string previewFileName = null;
		private string cssFileName = null;
    
		public TemplateFiles(string baseFolder) : base(baseFolder) {
			attachedImageFiles = new AttachedImagesFiles(BaseFolder);
			schemeFileName = Path.Combine(BaseFolder, "Scheme.xml");
			patternsFileName = Path.Combine(BaseFolder, "Patterns.xml");
			xsltPath = FileUtils.CombineFolderPath(BaseFolder, "Xslt");
			previewFileName = Path.Combine(BaseFolder, "preview.png");
			cssFileName = Path.Combine(BaseFolder, "stMain.css");
		}

		/// <summary>
		/// Returns the first file matching mask in the base folder, or the default name there when
		/// the folder is missing or nothing matches. With several matches, the order of
		/// Directory.GetFiles decides.
		/// </summary>
		private string FindFileName(string mask, string defaultName) {
			string defaultFileName = Path.Combine(BaseFolder, defaultName);
			if (!Directory.Exists(BaseFolder)) {
				return defaultFileName;
			}
			string[] fileNames = Directory.GetFiles(BaseFolder, mask);
			if (fileNames.Length > 0) {
				return fileNames[0];
			}
			return defaultFileName;
		}

		public AttachedImagesFiles AttachedImageFiles {
			get {
				return attachedImageFiles;
			}
		}

		public string XmlFileName {
			get {
				// Searches again whenever no name is cached or the cached file no longer exists,
				// so a renamed or newly added *.unitemplate file is picked up; otherwise the
				// cached path is reused.
				if ((StringUtils.IsEmpty(xmlFileName)) || (!File.Exists(xmlFileName))) {
					xmlFileName = FindFileName("*.unitemplate", "Template.unitemplate");
				}
				return xmlFileName;
			}
		}
		
		public string StylesSchemeFileName {
			get {
				return schemeFileName;
			}
		}
		
		public string PatternsFileName {
			get {
				return patternsFileName;
			}
		}
		
		public string XsltFolderName {
			get {
				return xsltPath;
			}
		}
		
		public string LayoutFileName {
			get {
				return layoutFileName;
			}
		}
		
		public string PreviewFileName {
			get {
				return previewFileName;
			}
		}

		protected override void CollectDataFiles(FilesCollection files) {
			base.CollectDataFiles(files);
			files.Add(XmlFileName);
			files.Add(StylesSchemeFileName);
			files.AddIfExists(CssFileName);
			files.Add(PreviewFileName);
			files.AddFiles(AttachedImageFiles.DataFiles);
			files.AddFolder(XsltFolderName);
		}

		public string CssFileName {
			get { return cssFileName; }
		}
	}
}
