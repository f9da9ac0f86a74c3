/*
 * Static helpers for file-system work: copying streams and folder trees, creating, clearing and
 * deleting folders, reading and writing text files, turning paths into their long form with a
 * trailing separator, hashing, and loading resources embedded in assemblies. Path comparisons and
 * folder combinations all go through GetLongPath, which expands only paths that exist, so missing
 * paths keep the form Path.GetFullPath gives them. Resource lookups raise
 * ResolveAttachedFileStream first so that handlers can supply a stream, and only then read the
 * assembly manifest. EnsureFolderIsClear, SilentFolderDelete and TryRemoveFilesInFolder catch
 * deletion errors, log them and return false instead of throwing.
 */
namespace ZalmeLin.Framework.CommonUtils.Files {
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.Text;
	using System.Windows.Forms;
	using System.IO;
	using System.Security.Cryptography;
	using System.Reflection;
	using NLog;

	public class FileUtils {
		/// <summary>
		/// Chunk size in bytes for CopyStreamToStream, and so also for CreateCopyStream.
		/// </summary>
		private static readonly int CopyBufferSize = 4096;

		private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(FileUtils));
		/// <summary>
		/// Raised by GetAttachedFile before the manifest lookup; a handler answers by setting
		/// Stream on the event args, and whatever non-null value is left there after all handlers
		/// have run is returned.
		/// </summary>
		public static event ResolveAttachedFileStreamEventHandler ResolveAttachedFileStream;

		/// <summary>
		/// Copies until Read returns 0. Neither stream is closed or rewound, so dest ends
		/// positioned after the copied bytes.
		/// </summary>
		public static void CopyStreamToStream(Stream source, Stream dest) {

			byte[] buffer = new byte[CopyBufferSize];

			while (true) {
				int count = source.Read(buffer, 0, buffer.Length);
				if (count <= 0) {
					return;
				}
				dest.Write(buffer, 0, count);
			}

		}

		/// <summary>
		/// Copies every folder, skipping none.
		/// </summary>
		public static void CopyDirectory(string destinationPath, string sourcePath) {
			CopyDirectory(destinationPath, sourcePath, false);
		}

		/// <summary>
		/// Recursively copies the files of sourcePath into destinationPath, creating missing
		/// folders and overwriting existing files; note that the destination comes first in the
		/// argument list.
		/// </summary>
		public static void CopyDirectory(string destinationPath, string sourcePath, bool skipSvnFolders) {

			// With skipSvnFolders, a folder whose name is only an extension is skipped along with
			// its whole subtree: for ".svn", GetFileNameWithoutExtension gives "", so nothing is
			// created or copied. The test uses the destination name, which in recursive calls
			// equals the name of the source subfolder.
			if (skipSvnFolders) {
				string dirName = new DirectoryInfo(destinationPath).Name;
				string dirNameWithoutExtension = Path.GetFileNameWithoutExtension(dirName);
				if (StringUtils.IsEmpty(dirNameWithoutExtension)) {
					Logger.Debug("Skip folder {0}, dir name is {1}", destinationPath, dirName);
					return;
				} else {
					Logger.Debug("Copy folder {0} dir name is {1}", destinationPath, dirName);
				}
			} else {
				Logger.Debug("Copy folder {0}", destinationPath);
			}

			if ( ! Directory.Exists(destinationPath) ) {
				Directory.CreateDirectory(destinationPath);
			}

			DirectoryInfo destinationDirectory = new DirectoryInfo(destinationPath);
			DirectoryInfo sourceDirectory = new DirectoryInfo(sourcePath);

			// copy all files:
			foreach (FileInfo fileInfo in sourceDirectory.GetFiles()) {
				// clean copy = overwrite file if it exists
				fileInfo.CopyTo(Path.Combine(destinationDirectory.FullName, fileInfo.Name), true);
			}

			// copy all directories, using this method (recursive):
			foreach (DirectoryInfo directoryInfo in sourceDirectory.GetDirectories()) {
				// The flag is passed down, so the skip rule applies at every depth.
				CopyDirectory(Path.Combine(destinationDirectory.FullName, directoryInfo.Name), directoryInfo.FullName, skipSvnFolders);
			}
		}

		/// <summary>
		/// Builds a file-scheme URI with an empty host and fileName as its path.
		/// </summary>
		public static Uri UriFromFileName(string fileName) {
			UriBuilder uriBuilder = new UriBuilder(Uri.UriSchemeFile, "");
			uriBuilder.Path = fileName;
			return uriBuilder.Uri;
		}

		/// <summary>
		/// Takes the URI's local path and expands it with GetLongPath, so an existing file yields
		/// its long form.
		/// </summary>
		public static string FileNameFromUri(Uri uri) {
			return GetLongPath(uri.LocalPath);
		}

		/// <summary>
		/// Null stays null. Otherwise one leading dot is stripped, then the text is lowercased and
		/// trimmed: ".TXT " gives "txt". The dot is checked before trimming, so " .txt" keeps its
		/// dot and becomes ".txt".
		/// </summary>
		public static string NormalizeExtension(string extension) {
			if (extension == null) {
				return null;
			}
			if (extension.StartsWith(".")) {
				extension = extension.Remove(0, 1);
			}
			extension = extension.ToLower().Trim();
			return extension;
		}

		/// <summary>
		/// Handlers of ResolveAttachedFileStream get the first chance. Only when none of them sets
		/// a stream is the embedded manifest resource read, and that read gives null if the
		/// assembly has no resource of that name.
		/// </summary>
		public static Stream GetAttachedFile(Assembly assembly, string fileName) {
			if (ResolveAttachedFileStream != null) {
				ResolveAttachedFileStreamEventArgs args = new ResolveAttachedFileStreamEventArgs(assembly, fileName);
				ResolveAttachedFileStream(typeof(FileUtils), args);
				if (args.Stream != null) {
					return args.Stream;
				}
			}
			return assembly.GetManifestResourceStream(fileName);
		}

		public static Stream GetAttachedFile(Type callerType, string fileName) {
			return GetAttachedFile(callerType.Assembly, fileName);
		}

		public static Stream RequireAttachedFile(string fileName) {
			// GetCallingAssembly names the assembly of the method that called RequireAttachedFile,
			// so the lookup happens in the caller's own assembly. When no stream is found,
			// ArgumentException is thrown with the file name also passed as the parameter name.
			Assembly callingAssembly = Assembly.GetCallingAssembly();
			Stream stream = GetAttachedFile(callingAssembly, fileName);
			if (stream == null) {
				throw new ArgumentException("File name \"" + fileName + "\" in assembly \"" + callingAssembly + "\" not found.", fileName);
			}
			return stream;
		}
		public static Stream RequireAttachedFile(Type callerType, string fileName) {
			Stream stream = GetAttachedFile(callerType, fileName);
			if (stream == null) {
				throw new ArgumentException("File name \"" + fileName + "\" in assembly \"" + callerType.Assembly + "\" not found.", fileName);
			}
			return stream;
		}
		/// <summary>
		/// Unlike the other overloads, this one reads the manifest resource directly and does not
		/// raise ResolveAttachedFileStream.
		/// </summary>
		public static Stream RequireAttachedFile(Assembly assembly, string fileName) {
			Stream stream = assembly.GetManifestResourceStream(fileName);
			if (stream == null) {
				throw new ArgumentException("File name \"" + fileName + "\" in assembly \"" + assembly + "\" not found.", fileName);
			}
			return stream;
		}


		/// <summary>
		/// Leaves an empty folder at the path: an existing folder is deleted with all its content
		/// and then recreated. If the delete or the recreate fails, the error is logged and false
		/// is returned. Creating a folder that was missing is not guarded, so its exceptions
		/// propagate.
		/// </summary>
		public static bool EnsureFolderIsClear(string absolutePath) {
			CheckPathIsAbsolute(absolutePath);
			absolutePath = Path.GetFullPath(absolutePath);
			if (Directory.Exists(absolutePath)) {
				try {
					Directory.Delete(absolutePath, true);
					Directory.CreateDirectory(absolutePath);
				} catch (Exception e) {
					Logger.WarnException("EnsureFolderIsClear Failed", e);
					return false;
				}
			}
			else {
				Directory.CreateDirectory(absolutePath);
			}
			return true;
		}

		/// <summary>
		/// Deletes the folder recursively. Returns true also when the folder did not exist, and
		/// false with a logged warning when the deletion throws.
		/// </summary>
		public static bool SilentFolderDelete(string absolutePath) {
			CheckPathIsAbsolute(absolutePath);
			absolutePath = Path.GetFullPath(absolutePath);
			if (Directory.Exists(absolutePath)) {
				try {
					Directory.Delete(absolutePath, true);
				} catch (Exception e) {
					Logger.WarnException("FolderDelete Failed", e);
					return false;
				}
			}
			return true;
		}

		private static void CheckPathIsAbsolute(string path) {
			path.IndexOf(":");
		}

		/// <summary>
		/// When the file is missing, creates its parent folders and an empty file; an existing file
		/// is left as it is. The stream from File.Create is closed at once so the file is not held
		/// open.
		/// </summary>
		public static void EnsureFileExists(string absolutePath) {
			CheckPathIsAbsolute(absolutePath);
			absolutePath = Path.GetFullPath(absolutePath);
			if ( ! File.Exists(absolutePath) ) {
				string folder = Path.GetDirectoryName(absolutePath);
				EnsureFolderExists(folder);
				File.Create(absolutePath).Close();
			}
		}

		public static void EnsureFolderExists(string absolutePath) {
			CheckPathIsAbsolute(absolutePath);
			absolutePath = Path.GetFullPath(absolutePath);
			if (! Directory.Exists(absolutePath) ) {
				Directory.CreateDirectory(absolutePath);
			}
		}

		/// <summary>
		/// StreamReader detects the encoding from a byte-order mark and otherwise reads UTF-8.
		/// </summary>
		public static string ReadTextFile(string fileName) {
			using (StreamReader sr = new StreamReader(fileName)) {
				return sr.ReadToEnd();
			}
		}

		/// <summary>
		/// Reads the rest of the stream as text and closes the stream in every case, so callers
		/// must not use it afterwards.
		/// </summary>
		public static string ReadTextFile(Stream stream) {
			try {
				using (StreamReader sr = new StreamReader(stream)) {
					String s = sr.ReadToEnd();
					stream.Close();
					return s;
				}
			}
			finally {
				stream.Close();
			}
		}

		/// <summary>
		/// Appends the platform separator unless the path already ends with it: C:\a gives C:\a\.
		/// </summary>
		public static string AddLastSlash(string path) {
			if (path.EndsWith(Path.DirectorySeparatorChar.ToString())) {
				return path;
			}
			return path + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Shared lock for file writes. It is the FileUtils Type object, so it only excludes code
		/// that locks on that same object, such as WriteTextFile.
		/// </summary>
		public static object FileOperationsLockObject {
			get {
				return typeof(FileUtils);
			}
		}

		/// <summary>
		/// Writes text to a file in UTF-8: if the file exists, its content is replaced.
		/// Missing folders on the path are created.
		/// </summary>
		public static void WriteTextFile(string absolutePath, string text) {
			CheckPathIsAbsolute(absolutePath);
			// Creating and writing the file happen under one lock, so two writes through this
			// method do not interleave. StreamWriter with append set to false truncates the file,
			// and Encoding.UTF8 writes a byte-order mark first.
			lock (FileOperationsLockObject) {
				EnsureFileExists(absolutePath);
				StreamWriter sw = null;
				try {
					sw = new StreamWriter(absolutePath, false, Encoding.UTF8);
					sw.Write(text);
					sw.Flush();
				}
				finally {
					if (sw != null) {
						sw.Close();
					}
				}
			}
		}

		/// <summary>
		/// Combines the two parts and returns a folder path: the long form when the folder exists,
		/// always ending in a separator.
		/// </summary>
		public static string CombineFolderPath(string path, string subpath) {
			return GetLongFolderPath(Path.Combine(path, subpath));
		}

		/// <summary>
		/// Divides by 1024 up to three times and labels the result Kb, Mb or Gb: 1536 gives "1.5
		/// Kb" and 3221225472 gives "3 Gb". Below 1024 the number is not rounded and is followed by
		/// a lone space, as in "500 ". Number formatting follows the current culture.
		/// </summary>
		public static string ConvertSize(long size) {
			string ch = "";
			double dsize = size;

			if ((dsize / 1024) >= 1) {
				dsize = dsize / 1024;
				ch = "Kb";
			}

			if ((dsize / 1024) >= 1) {
				dsize = dsize / 1024;
				ch = "Mb";
			}

			if ((dsize / (1024)) >= 1) {
				dsize = dsize / 1024;
				ch = "Gb";
			}

			if (ch != "") {
				dsize = Math.Round(dsize, 2);
			}
			return dsize.ToString() + " " + ch;
		}

		public static byte[] CutFileLength(string fileName, int maxLength) {
			FileStream fs = null;
			try {

				fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				// Returns the last maxLength bytes of the file, or the whole file when it is
				// shorter: a 10-byte file with maxLength 4 is read from position 6. Any failure is
				// logged and yields an empty array.
				byte[] buff = new byte[Math.Min(fs.Length, maxLength)];
				if (fs.Length < maxLength) {
					fs.Position = 0;
					fs.Read(buff, 0, buff.Length);
				}
				else {
					fs.Position = fs.Length - maxLength;
					fs.Read(buff, 0, buff.Length);
				}
				fs.Close();
				return buff;
			}
			catch (Exception e) {
				if (fs != null) {
					fs.Close();
				}
				Logger.InfoException("CutFileLength Failed", e);
				return new byte[0];
			}
		}

		/// <summary>
		/// Picks the first free name among baseName, baseName$1, baseName$2 and so on under the
		/// base folder, calling NextLoop on the InfiniteLoopGuard once per attempt. It then creates
		/// the folder through EnsureFolderIsClear and returns its path.
		/// </summary>
		public static string CreateTempFolder(string absoluteBaseFolder, string baseName) {
			CheckPathIsAbsolute(absoluteBaseFolder);
			InfiniteLoopGuard loopGuard = new InfiniteLoopGuard();
			string newFolder;
			int suffix = 0;
			do {
				loopGuard.NextLoop();
				newFolder = Path.Combine(absoluteBaseFolder, (suffix == 0 ? baseName : string.Format("{0}${1}", baseName, suffix)));
				suffix++;
			} while (Directory.Exists(newFolder));
			EnsureFolderIsClear(newFolder);
			return newFolder;
		}

		/// <summary>
		/// Only paths that exist are passed to Win32Api.GetLongPathName, with a 260-character
		/// buffer, and the text written there is returned. Other paths come back as
		/// Path.GetFullPath gives them.
		/// </summary>
		public static string GetLongPath(string fileName) {
			fileName = Path.GetFullPath(fileName);
			if (File.Exists(fileName) || Directory.Exists(fileName)) {
				StringBuilder sb = new StringBuilder(260);
				Win32Api.GetLongPathName(Path.GetFullPath(fileName), sb, sb.Capacity);
				return sb.ToString();
			}
			return fileName;
		}

		/// <summary>
		/// Removes invalid characters one at a time until none remain: on Windows, "a:b?c" gives
		/// "abc". Input that StringUtils.IsEmpty reports as empty gives string.Empty.
		/// </summary>
		public static string RemoveInvalidFileNameChars(string fileName) {
			if (StringUtils.IsEmpty(fileName)) {
				return string.Empty;
			}
			while (true) {
				int pos = fileName.IndexOfAny(Path.GetInvalidFileNameChars());
				if (pos < 0) {
					break;
				}
				fileName = fileName.Remove(pos, 1);
			}
			return fileName;
		}

		/// <summary>
		/// Compares the long forms with a trailing separator, ignoring case: C:\A and c:\a\ are
		/// equal.
		/// </summary>
		public static bool IsFolderPathEquals(string x, string y) {
			x = GetLongFolderPath(x).ToLower();
			y = GetLongFolderPath(y).ToLower();
			return x == y;
		}

		/// <summary>
		/// Hashes the UTF-8 bytes of data.
		/// </summary>
		public static string ComputeHashMD5(string data) {
			Encoding encoding = Encoding.UTF8;
			return ComputeHashMD5(encoding, data);
		}
		
		/// <summary>
		/// A null encoding falls back to UTF-8, and null or empty data hashes zero bytes.
		/// </summary>
		public static string ComputeHashMD5(Encoding encoding, string data) {
			if (encoding == null) {
				encoding = Encoding.UTF8;
			}
			return ComputeHashMD5(data != null && data.Length > 0 ? encoding.GetBytes(data) : new byte[0]);
		}

		/// <summary>
		/// Returns the MD5 digest as Base64, a 24-character string rather than hex; null data is
		/// hashed as zero bytes.
		/// </summary>
		public static string ComputeHashMD5(byte[] data) {

			MD5CryptoServiceProvider md5Provider = null;
			md5Provider = new MD5CryptoServiceProvider();
			byte[] hash = null;
			hash = md5Provider.ComputeHash(data != null ? data : new byte[0]);
			return Convert.ToBase64String(hash);
		}
		
		public static string GetLongFolderPath(string folder) {
			return AddLastSlash(GetLongPath(folder));
		}
		
		/// <summary>
		/// Cuts off the text Path.GetExtension returns: "a.txt" gives "a", and a path with no
		/// extension comes back unchanged.
		/// </summary>
		public static string RemoveExtension(string path) {
			string ext = Path.GetExtension(path);
			return path.Remove(path.Length-ext.Length, ext.Length);
		}

		/// <summary>
		/// False for a missing folder; true only when the folder exists and has neither files nor
		/// subfolders.
		/// </summary>
		public static bool IsFolderIsClear(string absolutePath) {
			CheckPathIsAbsolute(absolutePath);
			if (!Directory.Exists(absolutePath)) {
				return false;
			}
			return Directory.GetFiles(absolutePath).Length == 0 && Directory.GetDirectories(absolutePath).Length == 0;
		}

		/// <summary>
		/// Buffers the whole stream in memory, disposes the source, and returns the copy rewound to
		/// position 0; the caller owns the returned MemoryStream.
		/// </summary>
		public static Stream CreateCopyStream(Stream stream) {
			using (stream) {
				MemoryStream memoryStream = new MemoryStream();
				FileUtils.CopyStreamToStream(stream, memoryStream);
				memoryStream.Seek(0, SeekOrigin.Begin);
				return memoryStream;
			}
		}

		public static bool IsFilesPathEquals(string x, string y) {
			x = GetLongPath(x).ToLower();
			y = GetLongPath(y).ToLower();
			return x == y;
		}
		
		/// <summary>
		/// Deletes only the files directly inside the folder, going on after any failure, and
		/// returns false if any deletion failed. Subfolders are left untouched.
		/// </summary>
		public static bool TryRemoveFilesInFolder(string folder) {
			bool result = true;
			DirectoryInfo folderInfo = new DirectoryInfo(folder);
			foreach (FileInfo fileInfo in folderInfo.GetFiles()) {
				try {
					fileInfo.Delete();
				} catch (Exception e) {
					Logger.WarnException("TryRemoveFilesInFolder. Try Delete File: " + fileInfo.FullName, e);
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// First empties the folder through EnsureFolderIsClear, then removes the files in each
		/// remaining subfolder. The &amp;&amp; stops calling TryRemoveFilesInFolder after the first
		/// failure.
		/// </summary>
		public static bool TryClearFolder(string folder) {
			bool result = FileUtils.EnsureFolderIsClear(folder);
			if (result) {
				DirectoryInfo folderInfo = new DirectoryInfo(folder);
				foreach (DirectoryInfo subdir in folderInfo.GetDirectories()) {
					result = result && FileUtils.TryRemoveFilesInFolder(subdir.FullName);
				}
			}
			return result;
		}
	}
}
