/*
 * Represents one file stored in a media library's Files folder and ties together its lowercased
 * name, its id, a format-specific media model and the usages that reference it. AddExternal
 * creates files: it places the physical file in the library and picks a media model by extension.
 * Remove and Duplicate go through the owning library's current transaction, so an open transaction
 * is needed for both. BeginChanges, CommitChanges and RollbackChanges only forward to the usage
 * collection, and BeforeUsagesChanged informs the transaction before a usage is added or removed.
 */
using System;
using System.Drawing;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Relations;
using ZalmeLin.MediaLibraryManagement.Thumbnails;

namespace ZalmeLin.MediaLibraryManagement
{
	public class MediaFile : EntityObject, IMediaFile
	{
		public MediaFile()
		{
			usages = new MediaFileUsageCollection(this);
		}
		
		public void Remove()
		{
			// CurrentTransaction throws InvalidOperationException when the library has no open
			// transaction, and Duplicate and BeforeUsagesChanged depend on it in the same way.
			mediaLibraryOwner.CurrentTransaction.Files.Remove(this);
		}

		private MediaLibrary mediaLibraryOwner;
		internal MediaLibrary InternalMediaLibraryOwner
		{
			get { return mediaLibraryOwner; }
			set	{ mediaLibraryOwner = value; }
		}

		private string desiredCategoryId = null;

		public string DesiredCategoryId
		{
			get { return desiredCategoryId; }
			set { desiredCategoryId = value; }
		}

		public IMediaLibrary MediaLibraryOwner
		{
			get { return mediaLibraryOwner; }
		}
		
		public IMediaFile Duplicate()
		{
			return mediaLibraryOwner.CurrentTransaction.Files.Duplicate(this); 
		}

		public IMediaModelEditorTask CreateEditor()
		{
			return this.MediaModel.Format.CreateEditor();
		}
		
		private string id;

		public string Id
		{
			get { return id; }
			set	{ id = value; }
		}

		public string QualifiedId
		{
			// The library id comes first, so a file with id f1 in library lib1 gives "lib1.f1".
			get { return String.Format("{0}.{1}", mediaLibraryOwner.Id, id); }
		}

		private string name = String.Empty;

		public string Name
		{
			get { return name; }
			set
			{
				// Names are stored lowercased and null becomes empty, so stored names compare
				// equal to the lowercased names that FillUnattachedMedia checks.
				name = value != null ? value.ToLower(): String.Empty;
			}
		}

		private MediaFileUsageCollection usages;

		[PartOfCompositeEntity]
		public IMediaFileUsageCollection Usages
		{
			get	{ return usages; }
		}

		public string NameForPublish
		{
			get { return NamingUtils.FormatUriForFileName(Name); }
		}
		
		public string LocalPath
		{
			get { return mediaLibraryOwner.Location.GetFilePath(Name); }
		}

		IMediaModel mediaModel = null;

		public IMediaModel MediaModel
		{
			get { return mediaModel; }
			set
			{
				// The old model's back-reference is cleared before the new model is attached, so a
				// replaced model never keeps pointing at this file.
				if (mediaModel != null)
					mediaModel.MediaFileOwner = null;
				
				mediaModel = value;
				
				if (mediaModel != null)
					mediaModel.MediaFileOwner = this;
			}
		}

		internal void DeletePhysicalFile()
		{
			if (File.Exists(LocalPath))
				File.Delete(LocalPath);
		}
		
		public static MediaFile AddExternal(MediaLibrary mediaLibrary, string externalFileName, bool duplicateIfExists)
		{
			MediaFile mediaFile = new MediaFile();
			mediaFile.InternalMediaLibraryOwner = mediaLibrary;
			mediaFile.Id = mediaLibrary.IdService.Create(typeof(MediaFile));
			
			// A file already inside the library's Files folder is attached in place unless a
			// duplicate was requested.
			if (!duplicateIfExists && FileUtils.IsFolderPathEquals(Path.GetDirectoryName(externalFileName), mediaLibrary.Location.FilesPath))
			{
				string fileName = Path.GetFileName(externalFileName);
				// attach file that already exists in library Files folder
				mediaFile.Name = fileName;
				// The setter lowercases, so a mismatch means the name on disk has uppercase
				// letters: for Photo.JPG the stored name photo.jpg differs, so a fresh name is
				// allocated and the file is moved to it.
				if (mediaFile.Name != fileName)
				{
					// allocate new name in realtime for file even it is already in Files folder
					mediaFile.Name = mediaLibrary.Location.AllocateFileName(externalFileName);
					File.Move(externalFileName, mediaFile.LocalPath); // move, not copy
				}
			}
			else
			{
				// create duplicate in current media library by adding postfix to file name if necessary
				mediaFile.Name = mediaLibrary.Location.AllocateFileName(externalFileName);
				File.Copy(externalFileName, mediaFile.LocalPath, true);
			}

			// The format is chosen from the extension of the stored name, after any renaming
			// above.
			mediaFile.MediaModel = mediaLibrary.Formats.FindByExtension(mediaFile.Extension).CreateMediaModel();

			return mediaFile;
		}

		public string Extension
		{
			get { return Path.GetExtension(Name); }
		}

		public bool IsShared(IMediaOwner mediaOwner)
		{
			// A single usage makes the file shared only when it belongs to an owner other than
			// mediaOwner, two or more usages always do, and none never do.
			if (this.usages.Count == 1)
				return this.usages.First.MediaOwnerId != mediaOwner.MediaOwnerId;
			else if (this.usages.Count > 1)
				return true;
			else
				return false;
		}

		public Image CreateThumbnail()
		{
			return this.mediaLibraryOwner.ThumbnailFactory.CreateThumbnail(this);
		}

		internal void BeforeUsagesChanged()
		{
			mediaLibraryOwner.CurrentTransaction.BeforeMediaFileChanged(this);
		}

		internal void BeginChanges()
		{
			this.usages.BeginChanges();
		}

		internal void CommitChanges()
		{
			this.usages.CommitChanges();
		}

		internal void RollbackChanges()
		{
			this.usages.RollbackChanges();
		}

		public Stream CreateReadStream()
		{
			return new FileStream(LocalPath, FileMode.OpenOrCreate, FileAccess.Read);
		}

		public Stream CreateCopyReadStream()
		{
			return FileUtils.CreateCopyStream(CreateReadStream());
		}
		
		public Stream CreateWriteStream()
		{
			return new FileStream(LocalPath, FileMode.Create, FileAccess.Write);
		}
		
		public bool IsUnused
		{
			get { return this.usages.Count == 0; }
		}
	}
}
