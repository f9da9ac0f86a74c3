namespace ZalmeLin.Framework.CommonUtils.Files {
	using System.IO;

	/// <summary>
	/// The files of one kind of data beneath a base folder; subclasses name them in CollectDataFiles.
	/// </summary>
	public abstract class AbstractFiles {

		private string baseFolder;

		public AbstractFiles(string baseFolder) {
			this.baseFolder = baseFolder;
		}

		public string BaseFolder {
			get {
				return baseFolder;
			}
		}

		/// <summary>
		/// The data files, collected anew on each call.
		/// </summary>
		public FilesCollection DataFiles {
			get {
				FilesCollection files = new FilesCollection();
				CollectDataFiles(files);
				return files;
			}
		}

		protected virtual void CollectDataFiles(FilesCollection files) {
		}

		/// <summary>
		/// Copies the existing data files to the folder, keeping their paths below the base folder.
		/// </summary>
		public void CopyDataFilesToFolder(string folder) {
			string baseFolderWithLastSlash = FileUtils.AddLastSlash(Path.GetFullPath(BaseFolder));
			foreach (string fileName in DataFiles.FileNames) {
				string fullFileName = Path.GetFullPath(fileName);
				if (!File.Exists(fullFileName)) {
					continue;
				}
				string relativeName = fullFileName.StartsWith(baseFolderWithLastSlash)
					? fullFileName.Substring(baseFolderWithLastSlash.Length)
					: Path.GetFileName(fullFileName);
				string destination = Path.Combine(folder, relativeName);
				FileUtils.EnsureFolderExists(Path.GetDirectoryName(destination));
				File.Copy(fullFileName, destination, true);
			}
		}
	}
}
