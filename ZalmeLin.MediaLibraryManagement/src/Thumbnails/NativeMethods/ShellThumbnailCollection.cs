/*
 * Keeps ShellThumbnail objects in a Hashtable keyed by their normalised path and owns them:
 * Dispose disposes every stored thumbnail and empties the table. The indexer and Contains
 * normalise the given path the same way each thumbnail normalised its own path, so any spelling of
 * a path finds the entry. EnsureThumbnailsExists fills gaps with blank 64 by 64 bitmaps for media
 * files that have no entry yet.
 */
using System;
using System.Collections;
using System.Drawing;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	/// <summary>
	/// Collection of shell thumbnails keyed by path.
	/// </summary>
	public class ShellThumbnailCollection : IDisposable
	{
		IDictionary pathToThumbnail = new Hashtable();

		//======================================================================
        /// <summary>
		/// Constructor.
		/// </summary>
		public ShellThumbnailCollection()
		{
		}

		//======================================================================
		~ShellThumbnailCollection()
		{
			this.Dispose();
		}

		//======================================================================
		/// <summary>
		/// Adds shell thumbnail to collection.
		/// </summary>
		public void Add(ShellThumbnail thumbnail)
		{
			// Hashtable.Add throws ArgumentException for a path already present, so callers test
			// Contains first, as EnsureThumbnailsExists does.
			pathToThumbnail.Add(thumbnail.Path, thumbnail);
		}

		//======================================================================
		/// <summary>
		/// Gets the shell thumbnail for given path.
		/// </summary>
		/// <param name="path">
		/// The path to the file or folder.
		/// </param>
		/// <returns>
		/// Thumbnail for given file or folder.
		/// </returns>
		/// <exception cref="ArgumentOutOfRangeException"
		/// >Thumbnail not found for given path.</exception>
		public ShellThumbnail this[string path]
		{
			get
			{
				// The Hashtable indexer returns null for a missing key instead of throwing, so
				// that null is turned into the documented ArgumentOutOfRangeException.
				ShellThumbnail retVal = (ShellThumbnail)this.pathToThumbnail[ShellThumbnail.NormalizePath(path)];
				if (retVal == null)
				{
					throw new ArgumentOutOfRangeException("path", path, "thumbnail not found");
				}
				return retVal;
			}
		}

		//======================================================================
		#region IDisposable Members
		/// <summary>
		/// Releases all resouces used by this object.
		/// </summary>
		public void Dispose()
		{
			// Each thumbnail disposes its own image; Clear then drops the emptied entries.
			foreach (DictionaryEntry entry in pathToThumbnail)
			{
				((ShellThumbnail)entry.Value).Dispose();
			}
			pathToThumbnail.Clear();
			GC.SuppressFinalize(this);
		}
		#endregion
		//======================================================================

		/// <summary>
		/// Determines if for given path exsits corresponding thumbnail.
		/// </summary>
		/// <param name="path">
		/// The path to the file or folder.
		/// </param>
		public bool Contains(string path)
		{
			return this.pathToThumbnail.Contains(ShellThumbnail.NormalizePath(path));
		}

		//======================================================================
		/// <summary>
		/// Adds an empty thumbnail for every given file that has none yet.
		/// </summary>
		/// <param name="files">
		/// The media files to check.
		/// </param>
		public void EnsureThumbnailsExists(MediaFileCollection files)
		{
			foreach (MediaFile file in files)
			{
				if (this.Contains(file.LocalPath) == false)
				{
					// A blank placeholder keeps the indexer from throwing for this file until a
					// real preview replaces it.
					this.Add(new ShellThumbnail(file.LocalPath, new Bitmap(64, 64)));
				}
			}
		}
	}
}
