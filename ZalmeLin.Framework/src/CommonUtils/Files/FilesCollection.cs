namespace ZalmeLin.Framework.CommonUtils.Files {
	using System.Collections;
	using System.IO;

	/// <summary>
	/// File names gathered in order, each one once.
	/// </summary>
	public class FilesCollection {

		private ArrayList fileNames = new ArrayList();
		private Hashtable known = new Hashtable();

		public void Add(string fileName) {
			if (known.Contains(fileName)) {
				return;
			}
			known.Add(fileName, null);
			fileNames.Add(fileName);
		}

		public void AddIfExists(string fileName) {
			if (File.Exists(fileName)) {
				Add(fileName);
			}
		}

		public void AddFiles(FilesCollection files) {
			foreach (string fileName in files.fileNames) {
				Add(fileName);
			}
		}

		/// <summary>
		/// Adds the files of the folder and of its subfolders, when the folder exists.
		/// </summary>
		public void AddFolder(string folder) {
			if (!Directory.Exists(folder)) {
				return;
			}
			foreach (string fileName in Directory.GetFiles(folder, "*", SearchOption.AllDirectories)) {
				Add(fileName);
			}
		}

		public int Count {
			get {
				return fileNames.Count;
			}
		}

		public string[] FileNames {
			get {
				return (string[])fileNames.ToArray(typeof(string));
			}
		}
	}
}
