/*
 * Produces one preview image per media file by browsing the shell namespace from the desktop to
 * the file's folder and asking a ShellItem there for a thumbnail. The desktop folder is created
 * once and kept. The folder object is cached while successive files share a folder and is replaced
 * when the folder changes. CreateThumbnail turns failures into an error bitmap instead of
 * throwing. BeginUpdatingThumbnails keeps one AsynchroneThumbnailCreator at a time: it disposes
 * the previous creator and clears the reference when a creator's Disposed event fires.
 * The shell's COM objects exist on Windows only; elsewhere an image file is scaled into the
 * thumbnail square and a file of another format gets a blank thumbnail.
 */
using System;
using System.Drawing;
using System.IO;
using ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails
{
	//======================================================================
	//======================================================================
	//======================================================================
	public class ThumbnailFactory : IThumbnailFactory, IDisposable
	{
		#region - Fields -

		private ShellFolder shellFolder;
		private ShellFolder desktop;
		/// <summary>
		/// Copied into every folder this factory creates as its DesiredThumbnailSize, and also
		/// sizes the error bitmap.
		/// </summary>
		private Size thumbnailSize;

		#endregion

		private AsynchroneThumbnailCreator currentThumbnailCreator;
		private IMediaLibrary mediaLibrary;

		//======================================================================
		public ThumbnailFactory(IMediaLibrary mediaLibrary)
		{
			this.mediaLibrary = mediaLibrary;
			this.thumbnailSize = new Size(96, 96);
		}

		//======================================================================
		~ThumbnailFactory()
		{
			this.Dispose();
		}
		//======================================================================
		// ThumbnailSize
		//======================================================================
		#region - ThumbnailSize -

		public Size ThumbnailSize
		{
			get { return thumbnailSize; }
		}

		#endregion
		//======================================================================

		#region - Image Creation -

		//======================================================================
		public void Dispose()
		{
			lock (this)
			{
				if (this.currentThumbnailCreator != null)
				{
					this.currentThumbnailCreator.Dispose();
					this.currentThumbnailCreator = null;
				}
			}
			if (desktop != null)
			{
				this.desktop.Dispose();
				this.desktop = null;
			}
			// The desktop is released first, then the cached folder; both are set to null so a
			// repeat call does nothing.
			this.ReleaseShellFolder();
			GC.SuppressFinalize(this);
		}

		//======================================================================
		public System.Drawing.Image CreateThumbnail(ZalmeLin.Framework.MediaLibraryService.IMediaFile mediaFile)
		{
			try
			{
				if (ShellFolder.IsShellAvailable == false)
				{
					return this.CreateThumbnailWithoutShell(mediaFile);
				}
				return this.CreateThumbnaillFromShell(mediaFile.LocalPath);
			}
			catch (Exception e)
			{
				Bitmap errorBitmap = new Bitmap(this.ThumbnailSize.Width, this.ThumbnailSize.Height);
				using (Graphics g = Graphics.FromImage(errorBitmap))
				using (Font errorFont = new Font("Tahoma", 8))
				{
					// The exception message is written in red inside a rectangle the size of the
					// bitmap, wrapping as needed.
					g.DrawString(string.Format("Error: {0}", e.Message), errorFont, Brushes.Red, new RectangleF(0, 0, errorBitmap.Width, errorBitmap.Height));
				}
				return errorBitmap;
			}
		}

		//======================================================================
		public System.Drawing.Image CreateThumbnaillFromShell(string path)
		{
			// A missing file fails here, before any shell object is created, and CreateThumbnail
			// turns that into an error bitmap.
			if (File.Exists(path) == false)
			{
				throw new FileNotFoundException(path);
			}

			string fileFolder = Path.GetDirectoryName(path);

			if (this.shellFolder == null)
			{
				this.shellFolder = this.CreteShellFolder(fileFolder);
			}
			else
			{
				// The folder is rebuilt only when it differs: files "a\1.jpg" then "a\2.jpg" reuse
				// one folder, while a following "b\3.jpg" releases it and browses to "b".
				if (FileUtils.IsFolderPathEquals(this.shellFolder.Path, fileFolder) == false)
				{
					this.ReleaseShellFolder();
					this.shellFolder = this.CreteShellFolder(fileFolder);
				}
			}

			// The using block frees the item and its PIDL once the image exists; the image itself
			// belongs to the caller.
			using (ShellItem item = this.shellFolder.CreateShellItem(path))
			{
				return item.CreateThumbnailImage();
			}
		}

		//======================================================================
		/// <summary>
		/// Where the shell's COM objects don't exist: an image is scaled into the thumbnail square,
		/// and a file of another format gets a blank thumbnail in place of the shell's icon.
		/// </summary>
		private System.Drawing.Image CreateThumbnailWithoutShell(IMediaFile mediaFile)
		{
			if (File.Exists(mediaFile.LocalPath) == false)
			{
				throw new FileNotFoundException(mediaFile.LocalPath);
			}
			IImageModel imageModel = mediaFile.MediaModel as IImageModel;
			if (imageModel == null)
			{
				return new Bitmap(this.thumbnailSize.Width, this.thumbnailSize.Height);
			}
			using (Image image = imageModel.LoadImage())
			{
				return ImageTransformUtils.Create32argbCopy(image, this.thumbnailSize.Width, true);
			}
		}

		//======================================================================
		private void ReleaseShellFolder()
		{
			if (this.shellFolder != null)
			{
				this.shellFolder.Dispose();
				this.shellFolder = null;
			}
		}

		//======================================================================
		private ShellFolder CreteShellFolder(string folderPath)
		{
			if (this.desktop == null)
			{
				this.desktop = ShellFolder.CreateDesktopFolder();
			}
			// Every folder is reached by browsing from the desktop root, and it gets this
			// factory's thumbnail size before it is used.
			ShellFolder sf = this.desktop.BrowseTo(folderPath);
			sf.DesiredThumbnailSize = this.thumbnailSize;
			return sf;
		}

		#endregion

		//======================================================================
		public void BeginUpdatingThumbnails(MediaThumbnailCollection thumbnails, MediaThumbnailInformationEventHandler thumbnailInformationCallback)
		{
			// The same lock is taken in the Disposed handler, so replacing the creator and
			// clearing the reference never interleave.
			lock (this)
			{
				if (this.currentThumbnailCreator != null)
				{
					this.currentThumbnailCreator.Dispose();
				}

				this.currentThumbnailCreator = new AsynchroneThumbnailCreator(this.mediaLibrary.Location.FilesPath, thumbnails, thumbnailInformationCallback);
				// The handler is attached before Start, so a creator that finishes and disposes
				// quickly still clears the reference.
				this.currentThumbnailCreator.Disposed += new EventHandler(currentThumbnailCreator_Disposed);
				this.currentThumbnailCreator.Start();
			}
		}

		//======================================================================
		private void currentThumbnailCreator_Disposed(object sender, EventArgs e)
		{
			lock (this)
			{
				AsynchroneThumbnailCreator disposedCreator = (AsynchroneThumbnailCreator)sender;
				disposedCreator.Disposed -= currentThumbnailCreator_Disposed;
				// Only clears the field when the sender is still the current creator: if A is
				// replaced by B and A's Disposed fires later, B stays referenced.
				if (disposedCreator == this.currentThumbnailCreator)
				{
					this.currentThumbnailCreator = null;
				}
			}
		}
	}
}
