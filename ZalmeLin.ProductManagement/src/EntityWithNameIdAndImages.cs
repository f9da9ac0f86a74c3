using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// A catalogue row with Id and Name whose images and HTML descriptions use files of the
	/// catalogue's media library; it owns those media usages.
	/// </summary>
	public class EntityWithNameIdAndImages : EntityWithName, IMediaOwner
	{
		protected int id;

		public EntityWithNameIdAndImages()
		{
		}

		#region Properties

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		#endregion

		#region IMediaOwner Members

		[StorageAttributeState(StorageState.NotStorable)]
		public string MediaOwnerId
		{
			get { return string.Format("{0}_{1}", DbObject, Id); }
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public IMediaLibrary MediaLibrary
		{
			get
			{
				Catalogue catalogue = Catalogue.ActiveInstance;
				return catalogue == null ? null : catalogue.MediaLibrary;
			}
		}

		/// <summary>
		/// Override this method in derived classes to add the media usages the row refers to.
		/// </summary>
		protected virtual void CollectAliveMediaUsages(MediaUsageIdCollection usageds)
		{
		}

		public string DuplicateMediaUsages(string htmlText)
		{
			return MediaUtils.DuplicateMediaUsage(htmlText, this);
		}

		public void RemoveDeadUsages()
		{
			using (IMediaLibraryEditingScope editingScope = MediaLibrary.CreateEditingScope())
			{
				editingScope.RemoveDeadUsages(this);
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public MediaUsageIdCollection AliveMediaUsageIds
		{
			get
			{
				MediaUsageIdCollection mediaUsageIds = new MediaUsageIdCollection();
				CollectAliveMediaUsages(mediaUsageIds);
				return mediaUsageIds;
			}
		}

		#endregion
	}
}
