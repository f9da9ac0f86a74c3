/*
 * Wraps a shell folder COM interface together with the item ID list that locates it, so callers
 * can open subfolders by path, resolve a path to a ShellItem, enumerate children, or build
 * thumbnails for every child. Instances come from CreateDesktopFolder, or from BrowseTo on an
 * existing folder, which parses the path relative to that folder and binds a new folder object.
 * Every public operation calls CheckDisposed first, and Dispose frees the held ID list through the
 * allocator before releasing the COM objects.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	public partial class ShellFolder : IDisposable
	{
		/// <summary>
		/// Interface id passed by reference to BindToObject so the bound child comes back as an
		/// IShellFolder.
		/// </summary>
		static Guid IidShellFolder = new Guid("{000214E6-0000-0000-C000-000000000046}");

		IMalloc allocator = null;
		IShellFolder comInterface = null;
		IntPtr pathPidl = IntPtr.Zero;
		Size desiredThumbnailSize = new Size(256, 256);
		bool disposed = false;

		string path = null;

		~ShellFolder()
		{
			Dispose();
		}

		#region Constructors

		/// <summary>
		/// Passes IntPtr.Zero as the ID list, so Dispose has nothing to free for the desktop.
		/// </summary>
		public static ShellFolder CreateDesktopFolder()
		{
			return new ShellFolder(Api.GetDesktopFolder(), IntPtr.Zero, Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
		}

		/// <summary>
		/// The temporary desktop folder is disposed on return, so the folder returned by BrowseTo
		/// must hold its own interface and ID list.
		/// </summary>
		public static ShellFolder CreateShellFolder(string path)
		{
			using (ShellFolder desktopFolder = CreateDesktopFolder())
			{
				return desktopFolder.BrowseTo(path);
			}
		}

		#endregion

		#region Private Shell Helper Methods

		/// <summary>
		/// Parses the path relative to this folder; the caller owns the returned ID list and must
		/// free it or hand it to an object that will.
		/// </summary>
		IntPtr CreatePidlFromPath(string path)
		{
			IntPtr pidlMain = IntPtr.Zero;
			int cCh = 0;
			int pdwAttributes = 0;
			pidlMain = IntPtr.Zero;
			comInterface.ParseDisplayName(
				IntPtr.Zero, IntPtr.Zero, path, out cCh, out pidlMain, out pdwAttributes);
			if (pidlMain == IntPtr.Zero)
			{
				throw new NullReferenceException("pidlMain is zero");
			}
			return pidlMain;
		}

		#endregion

		#region Browsing

		/// <summary>
		/// If parsing the path throws for any reason, falls back to scanning this folder's children
		/// by name.
		/// </summary>
		public ShellItem CreateShellItem(string path)
		{
			try
			{
				return CreateShellItemFast(path);
			}
			catch 
			{
				return CreateShellItemSlow(path);
			}
		}

		ShellItem CreateShellItemFast(string path)
		{
			IntPtr pidl = CreatePidlFromPath(path);
			return new ShellItem(this, pidl);
		}

		ShellItem CreateShellItemSlow(string path)
		{
			// Matching ignores case and directories, e.g. "C:\Pics\Photo.JPG" becomes "photo.jpg".
			string lowerFileName = System.IO.Path.GetFileName(path).ToLower();
			CheckDisposed();
			IEnumIDList enumerator = null;
			comInterface.EnumObjects(
				IntPtr.Zero,
				ESHCONTF.SHCONTF_FOLDERS | ESHCONTF.SHCONTF_NONFOLDERS,
				ref enumerator);
			if (enumerator == null)
			{
				throw new NullReferenceException("IEnumIDList is null");
			}
			ShellItem item = null;
			try
			{
				while (true)
				{

					// Get the next pidl
					int fetched;
					IntPtr pidlFolderChild = IntPtr.Zero;
					// A non-zero HRESULT, including the end of the list, stops the scan.
					if (enumerator.Next(1, ref pidlFolderChild, out fetched) != 0)
						break;

					item = new ShellItem(this, pidlFolderChild);

					string thisLowerFileName = System.IO.Path.GetFileName(item.Path).ToLower();
					if (lowerFileName == thisLowerFileName)
					{
						return item;
					}
					// Items that do not match are disposed here; only the match is returned, and
					// the caller must dispose it.
					item.Dispose();
					item = null;
				}
			}
			finally
			{
				// Release the COM object
				Marshal.ReleaseComObject(enumerator);
			}
			// Reached only when no child's file name matched.
			throw new FileNotFoundException(path);
		}

		/// <summary>
		/// On success the new folder takes ownership of the parsed ID list; on failure the list is
		/// freed here before rethrowing.
		/// </summary>
		public ShellFolder BrowseTo(string folder)
		{

			CheckDisposed();
			IntPtr pidl = CreatePidlFromPath(folder);
			IShellFolder shellFolder = null;
			try
			{
				comInterface.BindToObject(pidl, IntPtr.Zero, ref IidShellFolder, ref shellFolder);
			}
			catch
			{
				allocator.Free(pidl);
				throw;
			}
			return new ShellFolder(shellFolder, pidl, folder);
		}

		/// <summary>
		/// Each ShellItem is disposed after its thumbnail is made, while the ShellThumbnail keeps
		/// the path and image.
		/// </summary>
		public ShellThumbnailCollection CreateThumbnails()
		{
			CheckDisposed();
			ShellThumbnailCollection thumbnails = new ShellThumbnailCollection();

			IEnumIDList enumerator = null;
			comInterface.EnumObjects(
				IntPtr.Zero,
				ESHCONTF.SHCONTF_FOLDERS | ESHCONTF.SHCONTF_NONFOLDERS,
				ref enumerator);
			if (enumerator == null)
			{
				throw new NullReferenceException("IEnumIDList is null");
			}
			try
			{
				while (true)
				{
					try
					{
						// Get the next pidl
						int fetched;
						IntPtr pidlFolderChild = IntPtr.Zero;
						if (enumerator.Next(1, ref pidlFolderChild, out fetched) != 0)
							break;

						// Make a ShellItem object out of that pidl
						using (ShellItem item = new ShellItem(this, pidlFolderChild))
						{
							// Add the item to the collection
							ShellThumbnail thumbnail = null;
							try
							{
								thumbnail = new ShellThumbnail(item.Path, item.CreateThumbnailImage());
								thumbnails.Add(thumbnail);
							}
							catch
							{
								// Frees the image when the thumbnail was built but Add threw.
								if (thumbnail != null)
								{
									thumbnail.Dispose();
								}
								throw;
							}
						}
					}
					catch
					{
						// Any failure disposes the whole collection, so the caller gets either
						// every thumbnail or an exception.
						thumbnails.Dispose();
						throw;
					}
				}
			}
			finally
			{
				// Release the COM object
				Marshal.ReleaseComObject(enumerator);
			}
			return thumbnails;
		}

		public Size DesiredThumbnailSize
		{
			get { return desiredThumbnailSize; }
			set { desiredThumbnailSize = value; }
		}


		#endregion

		#region IDisposable Members

		/// <summary>
		/// Setting the flag first makes repeated calls, including the one from the finalizer,
		/// return at once.
		/// </summary>
		public void Dispose()
		{
			if (disposed == true)
			{
				return;
			}
			disposed = true;
			// Free the allocated directory PIDL
			if (pathPidl != IntPtr.Zero)
			{
				// Freed before the allocator is released, since freeing needs it.
				allocator.Free(pathPidl);
				pathPidl = IntPtr.Zero;
			}
			// Release the COM interface
			if (allocator != null)
			{
				Marshal.ReleaseComObject(allocator);
				allocator = null;
			}

			// Release the COM interface
			if (comInterface != null)
			{
				Marshal.ReleaseComObject(comInterface);
				comInterface = null;
			}

			GC.SuppressFinalize(this);
		}

		internal IShellFolder ComInterface
		{
			get
			{
				CheckDisposed();
				return comInterface;
			}
		}

		internal IMalloc Allocator
		{
			get
			{
				CheckDisposed();
				return allocator;
			}
		}

		/// <summary>
		/// Guards every public operation and both internal accessors once Dispose has run.
		/// </summary>
		void CheckDisposed()
		{
			if (disposed == true)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
		}

		#endregion

		#region Properties

		public string Path
		{
			get { return path; }
		}

		public ShellItemEnumerator CreateShellItemEnumeration()
		{
			CheckDisposed();
			IEnumIDList enumerator = null;
			comInterface.EnumObjects(
				IntPtr.Zero,
				ESHCONTF.SHCONTF_FOLDERS | ESHCONTF.SHCONTF_NONFOLDERS,
				ref enumerator);
			if (enumerator == null)
			{
				throw new NullReferenceException("IEnumIDList is null");
			}
			// The enumerator is not released here; ShellItemEnumerator takes ownership of it.
			return new ShellItemEnumerator(this, enumerator);
		}
		#endregion
	}
}
