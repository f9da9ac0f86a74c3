/*
 * A files operation that copies each file named by the store's ids from the base folder to the
 * destination and then deletes the source. It reports progress for each id, and its total is the
 * store count.
 */
using System;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;

namespace ZalmeLin.ImageEditor
{
	public class MoveImageStoreOperation : AbstractFilesOperation
	{
		private string baseImagesFolder;
		private string destinationPath;
		private IAttachedImagesStore store;

		public MoveImageStoreOperation(string baseImagesFolder, string destinationPath, IAttachedImagesStore store)
		{
			this.baseImagesFolder = baseImagesFolder;
			this.destinationPath = destinationPath;
			this.store = store;
		}

		protected override void PerformOperation()
		{
			// When both paths name the same folder, nothing is copied and progress jumps straight
			// to the total.
			if (FileUtils.IsFolderPathEquals(baseImagesFolder, destinationPath))
			{
				NotifyProgress(string.Empty, TotalFilesCount);
				return;
			}

			int i = 0;
			foreach (string id in store)
			{
				string from = Path.Combine(baseImagesFolder, id);
				string to = Path.Combine(destinationPath, id);
				// An id whose source file is absent is not copied, but the delete and the progress
				// report still run for it.
				if (File.Exists(from))
				{
					FileUtils.EnsureFileExists(to);
					File.Copy(from, to, true);
				}

				File.Delete(from);
				// Progress is reported before the increment, so the first id reports 0 and the
				// last reports Count - 1.
				NotifyProgress(String.Format("File {0}", id), i);
				i++;
			}
		}

		public override int TotalFilesCount
		{
			get
			{
				return store.Count;
			}
		}
	}
}
