/*
 * Holds the application's folder and file locations as static state, set once by Initialize. These
 * cover data folders for templates, catalogues and patches, the user's settings and My Websites
 * folders, the help file, the update agent path and a temp folder for the current run. Initialize
 * derives every path, creates the temp folder with its unpacked-website subfolders, and creates
 * the settings, error-template and My Websites folders. Every public property calls
 * CheckInitialized and throws InvalidOperationException before Initialize has run.
 * ReInitializeTempFolder can later replace the temp folder, which also replaces the
 * UnpackedWebsiteFiles instance.
 */
namespace ZalmeLin.Framework.CommonUtils.Files {
	using System.IO;
	using System;
	using System.Collections;
	using NLog;
	

	public class LocationUtils {
		public static readonly string WebsiteExtension = ".uws";
		public static readonly string TemplateExtension = ".uwt";

		private static readonly string ISUpdateAgentPath = Path.Combine(Path.Combine("InstallShield", "UpdateService"), "agent.exe");

		private static readonly string TemplateIndexFileName = "templates.xml";
		private static readonly string CoreTemplates = "CoreTemplates";
		private static readonly string Help = "Help";
		private static readonly string ErrorTemplates = "ErrorTemplates";
		private static readonly string BlankImageCatalogue = "BlankImageCatalogue";
		private static readonly string UserSettings = "Settings";
		private static readonly string MyWebsites = "My Websites";
		private static readonly string Patch = "Patch";
		private static readonly string BlankProductCatalogue = Path.Combine("BlankProductCatalogueDataBase", "ProductCatalogue.mdb");

		private static readonly string GenericPatterns = Path.Combine("_Generic", "Patterns");
		private static readonly string GenericDefaultContentBlockData = Path.Combine("_Generic", "DefaultContentBlockData");
		private static readonly string BlankImagesXmlFileName = "Images.xml";
		private static readonly string BlankImagesFolderName = "images";

		public static readonly string ZalmeLinTemplateInfoExtension = ".UniTemplate";
		
		private static bool initialized = false;
		/// <summary>
		/// Product folder name from FeatureSet, with backslashes turned into the platform separator
		/// so it can be combined on any platform.
		/// </summary>
		private static string ProductDataPath {
			get { return FeatureSet.Features.ProductDirectoryPath.Replace('\\', Path.DirectorySeparatorChar); }
		}
		private static string applicationBinFolder = null;
		private static string applicationDataFolder = null;
		private static string productCode = null;
		private static string blankImageFolder = null;
		private static string blankImagesXml = null;
		private static string blankImagesFolder = null;
		private static string coreTemplateFolder = null;
		private static string errorTemplateFolder = null;
		private static string userSettingsFolder = null;
		private static string myWebsitesFolder = null;
		private static string blankProductCatalogueFileName = null;
		private static string patchFolder = null;
		private static string templateCommonPatternsPath = null;
		private static string defaultContentBlockDataPath = null;
		private static string templateIndexFullFileName = null;
		private static string tempFolder = null;
		private static string helpFileFolder = null;
		private static string helpFile = null;
		private static string pathToUpdateAgentModule = null;
		
		private static UnpackedWebsiteFiles unpackedWebsiteFiles = null;
		
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(LocationUtils));
		
		private static void CheckInitialized() {
			if (!initialized) {
				throw new InvalidOperationException("LocationUtils is not initialized.");
			}
		}

		public static void Initialize(bool clearTempFolder) {
			// Uses two base folders, each with the product path appended: the user's roaming
			// application data for settings, and the folder from GetBaseApplicationDataFolder for
			// shared data.
			string explicitBaseFolder = FileUtils.CombineFolderPath(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductDataPath);
			string explicitBaseDataFolder = FileUtils.CombineFolderPath(GetBaseApplicationDataFolder(), ProductDataPath); 
			Initialize(explicitBaseDataFolder, explicitBaseFolder, clearTempFolder);
		}
		
		public static void Initialize(string expliciteApplicationDataFolder, string expliciteUserApplicationDataFolder, bool clearTempFolder) {
			if (initialized) {
				throw new InvalidOperationException("LocationUtils already initialized.");
			}
			// The flag is set before anything else so that a second call fails and the
			// ReInitializeTempFolder call near the end passes its CheckInitialized.
			initialized = true;
			applicationDataFolder = expliciteApplicationDataFolder;
			productCode = RegUtils.GetProductCode();
			// Folder paths go through CombineFolderPath and end in a separator; file paths use
			// Path.Combine and do not.
			userSettingsFolder  = FileUtils.CombineFolderPath(expliciteUserApplicationDataFolder, UserSettings);
			blankProductCatalogueFileName = Path.Combine(applicationDataFolder, BlankProductCatalogue);
			patchFolder = FileUtils.CombineFolderPath(applicationDataFolder, Patch);
			blankImageFolder = FileUtils.CombineFolderPath(applicationDataFolder, BlankImageCatalogue);
			blankImagesXml = Path.Combine(blankImageFolder, BlankImagesXmlFileName);
			blankImagesFolder = FileUtils.CombineFolderPath(blankImageFolder, BlankImagesFolderName);
			coreTemplateFolder = FileUtils.CombineFolderPath(applicationDataFolder, CoreTemplates);
			errorTemplateFolder = FileUtils.CombineFolderPath(applicationDataFolder, ErrorTemplates);
			// These two paths lie inside the _Generic subfolder of the core templates folder.
			templateCommonPatternsPath = FileUtils.CombineFolderPath(coreTemplateFolder, GenericPatterns);
			defaultContentBlockDataPath = FileUtils.CombineFolderPath(coreTemplateFolder, GenericDefaultContentBlockData);
			templateIndexFullFileName = Path.Combine(coreTemplateFolder, TemplateIndexFileName);

			// The remaining locations do not depend on the given folders: they come from My
			// Documents, the application's base directory and Common Program Files.
			myWebsitesFolder = FileUtils.CombineFolderPath(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), MyWebsites);
			applicationBinFolder = FileUtils.AddLastSlash(AppDomain.CurrentDomain.BaseDirectory);
			helpFileFolder = FileUtils.CombineFolderPath(applicationBinFolder, Help);
			helpFile = Path.Combine(helpFileFolder, FeatureSet.Features.ApplicationHelpFileName);
			// AddLastSlash puts exactly one separator before
			// InstallShield\UpdateService\agent.exe.
			pathToUpdateAgentModule = string.Format("{0}{1}", FileUtils.AddLastSlash(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles)), ISUpdateAgentPath);
			// Creates the temp folder and its unpacked-website subfolders before the folders
			// below.
			ReInitializeTempFolder(clearTempFolder);
			// Only these three folders are created here.
			ArrayList explicitCreate = new ArrayList();
			explicitCreate.Add(userSettingsFolder);
			explicitCreate.Add(errorTemplateFolder);
			explicitCreate.Add(myWebsitesFolder);
			foreach (string folder in explicitCreate) {
				FileUtils.EnsureFolderExists(folder);
			}
		}
		
		/// <summary>
		/// Prefers the folder RegUtils reports and falls back to the user's application data folder
		/// when that value is empty.
		/// </summary>
		private static string GetBaseApplicationDataFolder() {
			string result;
			result = result = RegUtils.GetBaseApplicationDataFolder();
			if (StringUtils.IsEmpty(result)) {
				result = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			}
			return result;
		}
		
		/// <summary>
		/// Optionally deletes the current temp folder, then creates a new uniquely named one and
		/// rebuilds the unpacked-website folders in it. Callers holding the previous TempFolder or
		/// UnpackedWebsiteFiles still point at the old location.
		/// </summary>
		public static void ReInitializeTempFolder(bool clearPrevTemp) {
			CheckInitialized();
			if (clearPrevTemp) {
				DeleteFolderSilently(tempFolder);
			}
			tempFolder = CreateTempFolder();
			InitUnpackedFolders();
		}

		/// <summary>
		/// Switches to the given temp folder when it exists, and otherwise to a new one. The
		/// current folder is deleted unless it is the one given, so passing TempFolder itself keeps
		/// its content. Any exception is logged and handled by starting over with a fresh temp
		/// folder, clearing the old one.
		/// </summary>
		public static void ReInitializeTempFolder(string expiciteTempFolder) {
			CheckInitialized();
			try {
				if (expiciteTempFolder != tempFolder) {
					DeleteFolderSilently(tempFolder);
				}
				if (StringUtils.IsEmpty(expiciteTempFolder) || !Directory.Exists(expiciteTempFolder)) {
					expiciteTempFolder = CreateTempFolder();
				}
				tempFolder = expiciteTempFolder;
				InitUnpackedFolders();
			} catch (Exception e) {
				Logger.WarnException("RegenerateTempFolderLocation with expiciteTempFolder Failed", e);
				Logger.Warn("ExpiciteTempFolder {0}", expiciteTempFolder);
				ReInitializeTempFolder(true); 
			}
		}
		
		/// <summary>
		/// A folder named after the product under the system temp path; when that name is taken,
		/// FileUtils.CreateTempFolder adds $1, $2 and so on.
		/// </summary>
		private static string CreateTempFolder() {
			return FileUtils.CreateTempFolder(FileUtils.GetLongPath(Path.GetTempPath()), FeatureSet.Features.ProductName);
		}

		/// <summary>
		/// A recursive delete whose errors are only logged, so re-initialization continues even
		/// when the old folder cannot be removed.
		/// </summary>
		private static void DeleteFolderSilently(string folder) {
			if (StringUtils.IsEmpty(folder)) {
				return;
			}
			try {
				if (Directory.Exists(folder)) {
					Directory.Delete(folder, true);
				}

			} catch (Exception e) {
				Logger.WarnException("DeleteFolderSiletly Failed", e);
				Logger.Warn("Cannot delete folder {0}", folder);
			}
		} 
		
		/// <summary>
		/// Lays out TempFolder/UniWebsite/ with Website and Template subfolders. The base folder is
		/// created before GetLongFolderPath is called, because only existing paths get their long
		/// form.
		/// </summary>
		private static void InitUnpackedFolders() {
			string unpackedFolder = FileUtils.CombineFolderPath(tempFolder, "UniWebsite");
			FileUtils.EnsureFolderExists(unpackedFolder);
			unpackedFolder = FileUtils.GetLongFolderPath(unpackedFolder);
			unpackedWebsiteFiles = new UnpackedWebsiteFiles(unpackedFolder);
			FileUtils.EnsureFolderExists(unpackedWebsiteFiles.WebsiteFolder);
			FileUtils.EnsureFolderExists(unpackedWebsiteFiles.TemplateFolder);
		}
		
		/// <summary>
		/// Every property below throws InvalidOperationException until Initialize has run.
		/// </summary>
		public static string ProductCode {
			get {
				CheckInitialized();
				return productCode;
			}
		}

		public static string PathToUpdateAgentModule {
			get {
				CheckInitialized();
				return pathToUpdateAgentModule;
			}
		}

		public static string ApplicationBinFolder {
			get {
				CheckInitialized();
				return applicationBinFolder;
			}
		}

		public static string MyWebsitesFolder {
			get {
				CheckInitialized();
				return myWebsitesFolder;
			}
		}

		public static string UserSettingsFolder {
			get {
				CheckInitialized();
				return userSettingsFolder;
			}
		}

		public static string CoreTemplateFolder {
			get {
				CheckInitialized();
				return coreTemplateFolder;
			}
		}
		
		public static string ErrorTemplateFolder {
			get {
				CheckInitialized();
				return errorTemplateFolder;
			}
		}

		public static string PatchFolder {
			get {
				CheckInitialized();
				return patchFolder;
			}
		}

		/// <summary>
		/// Changes whenever ReInitializeTempFolder runs.
		/// </summary>
		public static string TempFolder {
			get {
				CheckInitialized();
				return tempFolder;
			}
		}

		/// <summary>
		/// A new instance replaces this one each time the temp folder is re-initialized.
		/// </summary>
		public static UnpackedWebsiteFiles UnpackedWebsiteFiles {
			get {
				CheckInitialized();
				return unpackedWebsiteFiles;
			}
		}

		public static string HelpFile {
			get {
				CheckInitialized();
				return helpFile;
			}
		}

		public static string BlankProductCatalogueFileName {
			get {
				CheckInitialized();
				return blankProductCatalogueFileName;
			}
		}

		public static string TemplateCommonPatternsPath {
			get {
				CheckInitialized();
				return templateCommonPatternsPath;
			}
		}
		
		public static string DefaultContentBlockDataPath {
			get {
				CheckInitialized();
				return defaultContentBlockDataPath;
			}
		}

		public static string BlankImageFolder {
			get {
				CheckInitialized();
				return blankImageFolder;
			}
		}
		
		public static string TemplateIndexFullFileName {
			get {
				CheckInitialized();
				return templateIndexFullFileName;
			}
		}

		public static string BlankImagesXml {
			get {
				CheckInitialized();
				return blankImagesXml;
			}
		}

		public static string BlankImagesFolder {
			get {
				CheckInitialized();
				return blankImagesFolder;
			}
		}

		public static string ApplicationDataFolder {
			get {
				CheckInitialized();
				return applicationDataFolder;
			}
		}

		/// <summary>
		/// Returns the first *.unitemplate file in the folder, or folder/unitemplate.xml when there
		/// is none. When several files match, the order of Directory.GetFiles decides which one is
		/// first, and a missing folder makes GetFiles throw. Needs no initialization.
		/// </summary>
		public static String TemplateXmlFileName(string folder) {
			string templateXmlFileName = String.Empty;
			string[] fileUnitTemplateArray = Directory.GetFiles(folder, "*.unitemplate");
			templateXmlFileName = (fileUnitTemplateArray.Length > 0) ? fileUnitTemplateArray[0] : Path.Combine(folder, "unitemplate.xml");
			return templateXmlFileName;
		}
	}
}
