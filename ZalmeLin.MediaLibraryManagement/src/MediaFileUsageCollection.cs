/*
 * Holds a media file's usages keyed by usage Id and keeps two links in step with its contents:
 * each usage's back-reference to the file, and the owning library's library-wide usage index. Adds
 * and removes notify the transaction first and are then recorded in a changes monitor.
 * BeginChanges must create that monitor, and CommitChanges or RollbackChanges discard it.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.MediaLibraryManagement
{
	public class MediaFileUsageCollection : AbstractDictionaryEntityObject, IMediaFileUsageCollection
	{
		private MediaFile mediaFile;
		
		public MediaFileUsageCollection(MediaFile mediaFile)
			: base(typeof(MediaUsage), false)
		{
			this.mediaFile = mediaFile;
		}

		#region Indexies
		
		/// <summary>
		/// The base class calls this hook as an item is registered. It sets the usage's file link
		/// and, when the file has a library, adds the usage to the library's usage index.
		/// </summary>
		protected override void RegistryItem(object item)
		{
			base.RegistryItem(item);
			RegistryUsage((MediaUsage)item);
		}

		protected override void UnregistryItem(object item)
		{
			base.UnregistryItem(item);
			UnregistryUsage((MediaUsage)item);
		}
		
		private void UnregistryUsage(MediaUsage mediaUsage)
		{
			mediaUsage.SetFile(null);
			if (mediaFile.InternalMediaLibraryOwner != null)
				mediaFile.InternalMediaLibraryOwner.UnregisrtyUsage(mediaUsage);
		}
		
		private void RegistryUsage(MediaUsage mediaUsage)
		{
			mediaUsage.SetFile(mediaFile);
			if (mediaFile.InternalMediaLibraryOwner != null)
				mediaFile.InternalMediaLibraryOwner.RegistryUsage(mediaUsage);
		}

		protected override object GetItemKey(object item)
		{
			return ((IMediaUsage)item).Id;
		}
		
		#endregion
		
		public IMediaFile MediaFile
		{
			get { return this.mediaFile; }
		}

		public IMediaUsage AddNew(IMediaOwner mediaOwner)
		{
			// The transaction is notified before any change, and the add is then recorded in
			// changesMonitor, which BeginChanges must already have created.
			mediaFile.BeforeUsagesChanged();
			
			IMediaUsage mediaUsage = MediaUsage.CreateNew(mediaOwner);
			base.InternalAdd(mediaUsage);
			changesMonitor.RegistryAdd(mediaUsage);
			 
			return mediaUsage;
		}

		public void Remove(IMediaUsage mediaUsage)
		{
			mediaFile.BeforeUsagesChanged();
			base.InternalRemove(mediaUsage);
			changesMonitor.RegistryRemove(mediaUsage);
		}

		public IMediaUsage this[string usageId]
		{
			get
			{
				// A lookup that yields null is turned into an ArgumentOutOfRangeException that
				// names the id.
				IMediaUsage result = (IMediaUsage)dictionary[usageId];
				if (result == null)
					throw new ArgumentOutOfRangeException("usageId", usageId, "Media usage is not found.");

				return result;
			}
		}
			
		private ChangesMonitor changesMonitor = null;
		public void BeginChanges()
		{
			changesMonitor = new ChangesMonitor();
		}

		internal void CommitChanges()
		{
			changesMonitor = null;
		}

		internal void RollbackChanges()
		{
			// Replays the monitor's rollback lists, adds first and then removes, and then drops
			// the monitor.
			foreach (IMediaUsage item in changesMonitor.RollbackAdds)
				base.InternalAdd(item);

			foreach (IMediaUsage item in changesMonitor.RollbackRemoves)
				base.InternalRemove(item);

			changesMonitor = null;
		}

		public bool Contains(string usageId)
		{
			// An id that StringUtils.IsEmpty rejects returns false without a dictionary lookup.
			return !StringUtils.IsEmpty(usageId) && dictionary.Contains(usageId);
		}
		
		public ZalmeLin.Framework.MediaLibraryService.IMediaUsage First
		{
			get { return (IMediaUsage)this.InternalGetItem(0); }
		}
	}
}
