/*
 * Moves each media file into a destination folder, reporting progress through the base operation
 * after every file.
 */
using System.IO;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement
{
	public class MoveMediaFilesOperation: AbstractFilesOperation
	{
		string destinationPath;
		MediaFileCollection files;

		public MoveMediaFilesOperation(MediaFileCollection files, string destinationPath)
		{
			this.destinationPath = destinationPath;
			this.files = files;
		}

		protected override void PerformOperation()
		{
			int count = 0;
			foreach (IMediaFile mediaFile in files)
			{
				// The destination keeps the media file's Name.
				string destinationFilePath = Path.Combine(this.destinationPath, mediaFile.Name);
				// A missing source is not copied; File.Delete does nothing for a missing path, so
				// the loop continues.
				if (File.Exists(mediaFile.LocalPath))
					File.Copy(mediaFile.LocalPath, destinationFilePath, true);          
				File.Delete(mediaFile.LocalPath); 
				// Reports the zero-based index: the first file reports 0.
				base.NotifyProgress(string.Format("File {0}", mediaFile.Name), count);
				count ++;
			}
		}

		public override int TotalFilesCount
		{
			get
			{
				return files.Count;
			}
		}
	}
}
