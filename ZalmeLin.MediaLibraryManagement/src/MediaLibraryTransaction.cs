/*
 * Groups edits to a media library's file collection and to single media files into one unit that
 * is either committed and saved or rolled back. The constructor opens a change scope on the
 * library's Files, and each MediaFile reported through BeforeMediaFileChanged opens its own scope
 * once. Commit commits the collection, then the touched files still in it, saves the library and
 * disposes. Dispose without Commit rolls back in the same order, raises Disposed, and from then on
 * guarded members throw ObjectDisposedException.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement
{	
	public class MediaLibraryTransaction : IMediaLibraryTransaction
	{
		private bool disposed = false;
		private bool commited = false;
		/// <summary>
		/// Backing delegate for Disposed; the accessors lock on the instance, so concurrent
		/// subscribe and unsubscribe calls don't lose handlers.
		/// </summary>
		private EventHandler disposedHandlers;
		public event EventHandler Disposed 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				disposedHandlers += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				disposedHandlers -= value;
			}
		}
			

		private MediaLibrary mediaLibraryOwner;
		private MediaFileCollection files;
		/// <summary>
		/// Media files that opened their own change scope in this transaction, each held once.
		/// </summary>
		private ArrayList changedFiles = new ArrayList();
		
		public MediaLibraryTransaction(MediaLibrary mediaLibraryOwner)
		{
			this.mediaLibraryOwner = mediaLibraryOwner;
			this.files = mediaLibraryOwner.Files;
			files.BeginChanges();
		}
		#region IMediaLibraryTransaction Members

		public IMediaLibrary MediaLibraryOwner
		{
			get
			{
				return mediaLibraryOwner;
			}
		}

		#endregion

		#region IMediaLibraryEditingScope Members

		public bool IsAlive
		{
			get
			{
				return !disposed;
			}
		}

		public void Commit()
		{
			CheckDisposed();

			commited = true;
			files.CommitChanges();
			// Runs after the collection commit, so files no longer in the collection are skipped.
			foreach (MediaFile changedFile in changedFiles)
			{
				if (files.Exists(changedFile.Id))
					changedFile.CommitChanges();
			}
			
			mediaLibraryOwner.Save();

			Dispose();
		}

		public void RemoveDeadUsages(IMediaOwner mediaOwner)
		{
			CheckDisposed();

			// Copies all of the owner's usages, strikes out the alive ones and removes the rest.
			// Example: usages u1, u2 and u3 with alive ids u1 and x remove u2 and u3; x is skipped
			// because the library holds no such usage.
			ArrayList deadUsages = new ArrayList(Usages.GetUsagesCopyForMediaOwner(mediaOwner));
			
			foreach (string aliveMediaUsageId in mediaOwner.AliveMediaUsageIds)
			{
				// Needed because the indexer throws ArgumentOutOfRangeException for an unknown id.
				if (Usages.Contains(aliveMediaUsageId))
					deadUsages.Remove(Usages[aliveMediaUsageId]);		
			}

			foreach (IMediaUsage deadMediaUsage in deadUsages)
				deadMediaUsage.Remove();
		}

		public void RemoveAllUsages(IMediaOwner mediaOwner)
		{
			CheckDisposed();

			foreach (IMediaUsage mediaUsage in Usages.GetUsagesCopyForMediaOwner(mediaOwner))
				mediaUsage.Remove();
		}

		public IMediaLibraryUsageCollection Usages
		{
			get
			{
				CheckDisposed();
				return mediaLibraryOwner.Usages;
			}
		}

		public IMediaFileCollection Files
		{
			get
			{
				CheckDisposed();
				return files;
			}
		}

		public void Dispose()
		{
			if (disposed)
				return;
			// Set first, so a later call, including the one at the end of Commit, returns at once
			// and Disposed fires only once.
			disposed = true;
			if (!commited)
			{
				files.RollbackChanges();
				foreach (MediaFile changedFile in changedFiles)
				{
					if (files.Exists(changedFile.Id))
						changedFile.RollbackChanges();
				}
			}
			if (disposedHandlers != null)
				disposedHandlers(this, EventArgs.Empty);
		}

		#endregion
		private void CheckDisposed()
		{
			if (disposed)
				throw new ObjectDisposedException(this.GetType().Name);
		}

		#region IMediaLibraryEditingScopeManager Members

		public void BeforeMediaFileChanged(MediaFile mediaFile)
		{
			// Repeat notifications are ignored, so BeginChanges runs once per file per
			// transaction.
			if (changedFiles.Contains(mediaFile))
				return;
			
			changedFiles.Add(mediaFile);
			mediaFile.BeginChanges();
		}

		#endregion
	}
}
