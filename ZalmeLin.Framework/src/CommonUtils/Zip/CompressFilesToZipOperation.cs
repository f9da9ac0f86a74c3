/*
 * Packs a list of files into a new zip archive, storing each under its path relative to the
 * deepest folder they all share. The constructor resolves each name to its long form, drops
 * folders and works out that shared folder. PerformOperation, run through the
 * AbstractFilesOperation base, then replaces any existing archive and writes one entry per file,
 * reporting progress after each. Password must be set before the operation runs to take effect.
 */
using System;
using System.IO;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.CommonUtils.Zip
{
    /// <summary>
    /// Implementation of files operations for Zip creation
    /// </summary>
    public class CompressFilesToZipOperation : AbstractFilesOperation
    {
        /// <summary>
        /// Target zip file name
        /// </summary>
        private string zipFullFileName;
        /// <summary>
        /// Base folder for stripping off names
        /// </summary>
        private string baseFolderWithLastSlash;
		/// <summary>
		/// Password for the Zip file
		/// </summary>
		private string password;

        /// <summary>
        /// Level passed to SetLevel on the zip stream; there is no setter, so every archive uses
        /// it.
        /// </summary>
        private int compressionLevel = 6;

        /// <summary>
        /// Files to work with, longname conversion
        /// </summary>
        private ArrayList filesOnlyWithLongNames = new ArrayList();

		/// <summary>
		/// Get / set password
		/// </summary>
		public string Password
		{
			get { return password; }
			set { password = value; }
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="zipFullFileName">Target</param>
        /// <param name="fileNamesToAdd">Source</param>
        public CompressFilesToZipOperation(string zipFullFileName, string[] fileNamesToAdd)
        {
			this.password = String.Empty;
            if(fileNamesToAdd == null || fileNamesToAdd.Length == 0)
            {
                throw new ArgumentException("fileNamesToAdd is Empty");
            }

            this.zipFullFileName = zipFullFileName;
            // The shared base starts at the first name's parent folder and only ever moves upward.
            string basePath = Path.GetDirectoryName(FileUtils.GetLongPath(fileNamesToAdd[0]));
            foreach(string shortFileName in fileNamesToAdd)
            {
                string fileName = FileUtils.GetLongPath(shortFileName);
                // Folders are skipped entirely: they add no entry and do not move the base.
                if (!Directory.Exists(fileName))
                {
                    filesOnlyWithLongNames.Add(fileName);
                    string parentDir = Path.GetDirectoryName(fileName);
                    // Climbs the base until this file's folder lies under it, comparing with
                    // trailing slashes so C:\a\bc is not taken as under C:\a\b. Example:
                    // C:\a\b\x.txt then C:\a\c\y.txt moves the base from C:\a\b to C:\a, giving
                    // entries b\x.txt and c\y.txt.
                    while (basePath.Length > 0 && !FileUtils.AddLastSlash(parentDir).StartsWith(FileUtils.AddLastSlash(basePath), StringComparison.OrdinalIgnoreCase))
                    {
                        string upDir = Path.GetDirectoryName(basePath);
                        // At a root GetDirectoryName returns null, so the climb ends there.
                        if (upDir == null)
                        {
                            break;
                        }
                        basePath = upDir;
                    }
                }
            }
            this.baseFolderWithLastSlash = FileUtils.AddLastSlash(basePath);
        }

        #region Overrides of AbstractFilesOperation
        public override int TotalFilesCount
        {
            get { return filesOnlyWithLongNames.Count; }
        }
        protected override void PerformOperation()
        {
            Crc32 crc32 = new Crc32();

            // The archive is rebuilt from scratch, not appended to.
            if (File.Exists(zipFullFileName))
            {
                File.Delete(zipFullFileName);
            }

            using(ZipOutputStream zipWriteStream = new ZipOutputStream(File.Create(zipFullFileName)))
            {
				if (!this.Password.Equals(String.Empty))
				{
					zipWriteStream.Password = this.Password;
				}

				zipWriteStream.SetLevel(this.compressionLevel);
                for(int j = 0; j < filesOnlyWithLongNames.Count; ++j)
                {
                    string fileName = (string)filesOnlyWithLongNames[j];
                    // Every listed file lies under the base, so cutting off its length leaves the
                    // relative entry name.
                    string shortFileName = fileName.Substring(baseFolderWithLastSlash.Length);

                    ZipEntry zipEntry = new ZipEntry(shortFileName);
                    zipEntry.DateTime = System.DateTime.Now;

                    using(FileStream file = File.OpenRead(fileName))
                    {
                        // The whole file is read into memory so the size and CRC can be set on the
                        // entry before PutNextEntry.
                        byte[] buffer = new byte[file.Length];
                        file.Read(buffer, 0, buffer.Length);

                        zipEntry.Size = file.Length;

                        file.Close();

                        // One Crc32 is shared across files, so it is reset for each.
                        crc32.Reset();
                        crc32.Update(buffer);

                        zipEntry.Crc  = crc32.Value;

                        zipWriteStream.PutNextEntry(zipEntry);

                        zipWriteStream.Write(buffer, 0, buffer.Length);
                    }
                    NotifyProgress(string.Format("File {0}", Path.GetFileName(fileName)), j);
                }
            }
        }
        #endregion
    }
}
