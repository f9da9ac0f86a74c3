/*
 * Extracts every file entry of a zip archive into an output folder, keeping the entries' relative
 * paths. OnStarted opens the archive, applies the password and counts its entries.
 * PerformOperation then reads from that open ZipFile, so OnStarted must have run first, and
 * OnEnded closes it. TotalFilesCount reads 0 until OnStarted has counted.
 */
using System;
using System.Collections;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.CommonUtils.Zip
{
	/// <summary>
	/// Implementation of Files operation for Unzip
	/// </summary>

    public class DecompressFilesFromZipOperation : AbstractFilesOperation
    {
        /// <summary>
        /// Opened zip file
        /// </summary>
        private string zipFullFileName;
        /// <summary>
        /// Output folder
        /// </summary>
        private string outputFolder;
        /// <summary>
        /// Valid for 1 use
        /// </summary>
        private ZipFile zipFile;
        /// <summary>
        /// Number of entries in the zip
        /// </summary>
        private int entriesCount;
        /// <summary>
        /// Password to unzip the file
        /// </summary>
		private string password;

		/// <summary>
		/// Password for an encrypted archive; it is applied when OnStarted opens the file, so it
		/// must be set before then.
		/// </summary>
		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="zipFullFileName">source zip file</param>
		/// <param name="outputFolder">destination folder</param>
		public DecompressFilesFromZipOperation(string zipFullFileName, string outputFolder)
		{
			// Starts as empty so the check in OnStarted sees no password rather than null.
			this.Password = String.Empty;
			this.zipFullFileName = zipFullFileName;
			this.outputFolder = outputFolder;
		}

		#region Overrides of AbstractFilesOperation

        protected override void OnStarted(EventArgs e)
        {
            base.OnStarted(e);
            zipFile = new ZipFile(this.zipFullFileName);
			if (!this.Password.Equals(String.Empty))
			{
				zipFile.Password = this.Password;
			}
            entriesCount = 0;
            // The count includes folder entries, matching the progress index PerformOperation
            // reports for every entry.
            IEnumerator enumerator = zipFile.GetEnumerator();
            while(enumerator.MoveNext())
            {
                ++entriesCount;
            }
        }
        protected override void OnEnded(EventArgs e)
        {
            base.OnEnded(e);
            if (null != zipFile)
            {
                zipFile.Close();
                zipFile = null;
            }
        }
        protected override void PerformOperation()
        {
            int count = 0;
            // An empty or null folder means the current directory; the trailing separator keeps
            // the prefix test below from matching a sibling such as out2 for out.
            string outputFolderFullPath = Path.GetFullPath(String.IsNullOrEmpty(outputFolder) ? "." : outputFolder);
            if (!outputFolderFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                outputFolderFullPath += Path.DirectorySeparatorChar;
            }
            foreach(ZipEntry entry in zipFile)
            {
                string fileName = Path.GetFullPath(Path.Combine(outputFolderFullPath, entry.Name));
                // Folder entries and names that resolve outside the output folder are skipped; for
                // example ..\x.txt under C:\out\ becomes C:\x.txt and fails the prefix test.
                // Existing files are overwritten.
                if (entry.IsFile && fileName.StartsWith(outputFolderFullPath, StringComparison.OrdinalIgnoreCase))
                {
				    
                    string directory = Path.GetDirectoryName(fileName);
	
                    FileUtils.EnsureFolderExists(directory);

                    using(FileStream outStream = File.Create(fileName))
                    using(Stream inputStream = zipFile.GetInputStream(entry))
                    {
                        FileUtils.CopyStreamToStream(inputStream, outStream);
                    }
                }
                NotifyProgress(string.Format("File {0}", Path.GetFileName(entry.Name)), count);
                ++count;
            }
        }

        public override int TotalFilesCount
        {
            get { return entriesCount; }
        }

        #endregion
    }
}
