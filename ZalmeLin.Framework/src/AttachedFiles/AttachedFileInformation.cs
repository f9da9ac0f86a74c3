/*
 * Describes one stored attachment: its id, which is also the file name inside the store folder,
 * its normalized extension, its owner, an optional tag entity, and the store that resolves its
 * local path. IdBaseName and IdCounter split the id at the last counter delimiter.
 */
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
namespace ZalmeLin.Framework.AttachedFiles
{
	public class AttachedFileInformation : EntityObject
	{
		#region Properties

		private string id;
		private string extension;
		private AbstractAttachedFilesStore fileStore;
		private string owner;
		private IEntityObject tag;

		/// <summary>
		/// This constructor leaves the store unset, so LocalPath fails until SetFileStore is
		/// called; the store's FileInfoDictionary setter calls it.
		/// </summary>
		public AttachedFileInformation() 
		{
			
		}

		internal AttachedFileInformation(string  id, string extension, string owner, AbstractAttachedFilesStore filesStore)
		{
			this.id=id;
			this.extension = FileUtils.NormalizeExtension(extension);
			fileStore = filesStore;
			this.owner = owner;
		}

        /// <summary>
        /// Provide a mechanism so that the store can be packaged separately from this information.
        /// </summary>
        internal void SetFileStore(AbstractAttachedFilesStore filesStore)
        {
            fileStore = filesStore;
        }

		public string Owner
		{
			get	{ return owner; }
			set	{ 	owner = value; }
		}

		public string Id
		{
			get	{ return id; }
			set	{ 	id = value; }
		}

		/// <summary>
		/// photo_3.jpg gives photo, and an id without the delimiter, such as photo.jpg, is returned
		/// whole with its extension.
		/// </summary>
		public string IdBaseName
		{
			get
			{
				int suffixNumberIndex = id.LastIndexOf(AbstractAttachedFilesStore.IdCounterDelimeter);
				if (suffixNumberIndex == -1) 
					return id;
				string idBaseName = id.Substring(0,suffixNumberIndex);
				return idBaseName;
			}
		}

		/// <summary>
		/// Parses the text after the last delimiter, so an id of photo_3 gives 3. It returns -1
		/// when there is no delimiter or the text is not an integer.
		/// </summary>
		public int IdCounter 
		{
			get
			{
				int suffixNumberIndex = id.LastIndexOf(AbstractAttachedFilesStore.IdCounterDelimeter);
				if (suffixNumberIndex == -1) 
					return -1;
				string strCounter = id.Substring(suffixNumberIndex+1);
				try
				{
					int count = int.Parse(strCounter);
					return count;
				}catch
				{
					return -1;
				}
			}
		}

		public string Extension
		{
			get	{ return extension; }
			set	{ extension = FileUtils.NormalizeExtension(value); }
		}

		public IEntityObject Tag
		{
			get	{ return tag; }
			set	{ 	tag = value; }
		}
		#endregion Properties

		public string LocalPath
		{
			// Resolves the path through the store's folder, so it needs a store to be set.
			get { return fileStore.GetFilePath(Id); }
		}
	}
}
