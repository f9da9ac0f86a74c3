/*
 * Indexes media usages twice: by usage id and, per media owner id, as a list of that owner's
 * usages. Add and Remove keep both indexes in step, and owner lists are created lazily on first
 * lookup.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement
{
	public class MediaLibraryUsageCollection : IMediaLibraryUsageCollection
	{
		public MediaLibraryUsageCollection()
		{
		}
		private Hashtable usages = new Hashtable();
		/// <summary>
		/// Owner id to ArrayList of usages; an entry may hold an empty list.
		/// </summary>
		private Hashtable mediaOwnerIdToUsage = new Hashtable();
		
		#region IMediaLibraryUsageCollection Members

		public IEnumerator GetEnumerator()
		{
			// Hashtable order, so enumeration order isn't stable.
			return usages.Values.GetEnumerator(); 
		}

		public IMediaUsage this[string usageId]
		{
			get
			{
				// A missing id yields null from the Hashtable, which is turned into
				// ArgumentOutOfRangeException.
				IMediaUsage usage = (IMediaUsage)usages[usageId];
				if (usage == null)				
					throw new ArgumentOutOfRangeException("usageId", usageId, "Media usage is not found.");					
				return usage;
			}
		}

		public ICollection GetUsagesCopyForMediaOwner(IMediaOwner mediaOwner)
		{
			// Returns a shallow clone, so callers can remove usages while iterating it; an owner
			// with no usages gets an empty list.
			return (ICollection) GetOrCreateMediaOwnerUsageList(mediaOwner.MediaOwnerId).Clone();
		}

		public void Add(IMediaUsage mediaUsage)
		{
			// Hashtable.Add throws on a duplicate id before the owner list changes, so both
			// indexes stay consistent.
			usages.Add(mediaUsage.Id, mediaUsage);
			IList mediaOwnerUsageList = GetOrCreateMediaOwnerUsageList(mediaUsage.MediaOwnerId);
			mediaOwnerUsageList.Add(mediaUsage);
		}

		
		private ArrayList GetOrCreateMediaOwnerUsageList(string mediaOwnerId)
		{
			ArrayList mediaOwnerUsageList = (ArrayList)mediaOwnerIdToUsage[mediaOwnerId];
			if (mediaOwnerUsageList == null)
			{
				mediaOwnerUsageList = new ArrayList();
				mediaOwnerIdToUsage[mediaOwnerId] = mediaOwnerUsageList;
			}

			return mediaOwnerUsageList;
		}

		public void Remove(IMediaUsage mediaUsage)
		{
			// Removing an unknown usage changes neither index, but may create an empty owner list.
			usages.Remove(mediaUsage.Id);
			IList mediaOwnerUsageList = GetOrCreateMediaOwnerUsageList(mediaUsage.MediaOwnerId);
			mediaOwnerUsageList.Remove(mediaUsage);
		}

		public void AddRange(IMediaUsageCollection usages)
		{
			foreach (IMediaUsage mediaUsage in usages)
			{
				Add(mediaUsage);
			}
		}

		public void RemoveRange(IMediaFileUsageCollection usages)
		{
			foreach (IMediaUsage mediaUsage in usages)
			{
				Remove(mediaUsage);
			}
		}

		public bool Contains(string usageId)
		{
			// Ids that StringUtils.IsEmpty rejects count as absent instead of being looked up.
			return StringUtils.IsEmpty(usageId) ? false : usages.Contains(usageId);
		}

		#endregion
	}
}
