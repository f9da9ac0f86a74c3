/*
 * Stores attachments as separate files in the folder given by FilesFolder, together with an
 * in-memory table of AttachedFileInformation keyed by id; the id is also the file name inside that
 * folder. Adding copies data into a new file under a free id built from a base name and an
 * extension, and removing deletes both the file and the table entry. Reads, writes and removals go
 * through CheckFileExists, which lets a subclass supply replacement content through
 * FixFileNotFound before it fails with AttachedFileNotFoundException. The transaction members are
 * virtual and throw NotSupportedException here.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EntityFlow;
using NLog;
using ZalmeLin.Framework;
namespace ZalmeLin.Framework.AttachedFiles
{
	/// <summary>
	/// Thrown when an id has neither a file with its table entry nor replacement content from
	/// FixFileNotFound.
	/// </summary>
	public class AttachedFileNotFoundException : ZalmeLin.Framework.BaseException
	{
		public AttachedFileNotFoundException(string id) :
			base(String.Format("Attached file with id = {0} not found",id))
		{
		}
	}
	
	public abstract class AbstractAttachedFilesStore : AbstractStorableEntityObject, IAttachedFilesStore
	{
		protected AbstractAttachedFilesStore()
		{}
		
		public abstract string FilesFolder
		{ get; } 
		
		private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(AbstractAttachedFilesStore));
		public static readonly string IdCounterDelimeter = "_";
		/// <summary>
		/// The limit of 1,048,576 bytes is checked only by the Add overload that takes a file name;
		/// the stream overload copies data without a size check.
		/// </summary>
		public static readonly int MaxFileSize = 1024*1024;//1 MB
		/// <summary>
		/// Ids after the first one carry a numeric counter between the base name and the extension;
		/// the first candidate uses IdTemplateForFirstId and has no counter.
		/// </summary>
		private static readonly string IdTemplate = "{0}"+IdCounterDelimeter+"{1}.{2}";
		private static readonly string IdTemplateForFirstId ="{0}.{1}";
		
		#region Properties

		/// <summary>
		/// Maps each id to its AttachedFileInformation. Hashtable.Add throws if the id is already
		/// present.
		/// </summary>
		private Hashtable fileInfoDictionary = new Hashtable ();
		private FilesStorageMode storageMode = FilesStorageMode.Embedded;
		private string expliciteFilesFolder = string.Empty;

		public FilesStorageMode StorageMode
		{
			get	{ return storageMode; }
			set	{ storageMode = value; }
		}

		public string ExpliciteFilesFolder
		{
			get { return expliciteFilesFolder; }
			set { expliciteFilesFolder = value; }
		}

		/// <summary>
		/// The getter exposes the table values. The setter replaces every entry, attaches each info
		/// to this store, and throws if two entries share an id.
		/// </summary>
		public ICollection FileInfoDictionary
		{
			get { return fileInfoDictionary == null ? null : fileInfoDictionary.Values; }
			set
			{
				fileInfoDictionary.Clear();
				foreach(AttachedFileInformation afi in value)
				{
					afi.SetFileStore(this);
					fileInfoDictionary.Add(afi.Id,afi); 
				}
			}
		}
		#endregion

		#region Add and Remove methods

		public AttachedFileInformation Add(Stream data,string idBaseName,string extension)
		{
			return Add(data, idBaseName, extension, null);
		}

        /// <summary>
        /// The size is checked after the free id is chosen but before copying, so an oversized file
        /// leaves nothing on disk or in the table.
        /// </summary>
        public virtual AttachedFileInformation Add(string sourceFileName, string owner)
        {
            AttachedFileInformation info = CreateAttachedFileInformation(sourceFileName, owner);

            if (new FileInfo(sourceFileName).Length > MaxFileSize)
                throw new InfoException("The image you are trying to insert is greater than 1 MB. Please reduce the image size and try again.");

            File.Copy(sourceFileName, GetFilePath(info.Id));
            fileInfoDictionary.Add(info.Id, info);

            return info;
        }
		
		/// <summary>
		/// FileMode.CreateNew makes the write fail rather than overwrite if a file with the chosen
		/// id exists. The table entry is added only after the copy completes.
		/// </summary>
		public virtual AttachedFileInformation Add(Stream data,string idBaseName,string extension, string owner)
		{
			AttachedFileInformation info = CreateAttachedFileInformation(idBaseName,extension, owner);
			using(FileStream inputStream = new FileStream(GetFilePath(info.Id),FileMode.CreateNew))
			{
				FileUtils.CopyStreamToStream(data,inputStream);
			}
			fileInfoDictionary.Add(info.Id,info);
			return info;
		}
		
		/// <summary>
		/// FileInfo.Extension keeps the dot, so C:\in\photo.jpg splits into the base name photo and
		/// the extension .jpg.
		/// </summary>
		protected AttachedFileInformation CreateAttachedFileInformation(string sourceFileName, string owner)
		{
			FileInfo fileInfo = new FileInfo(sourceFileName);
			return CreateAttachedFileInformation
				(
				Path.GetFileNameWithoutExtension(fileInfo.Name),
				fileInfo.Extension,
				owner
				);
		}
		 
		/// <summary>
		/// Only null is rejected; empty strings pass through to GetFreeId.
		/// </summary>
		protected AttachedFileInformation CreateAttachedFileInformation(string idBaseName,string extension, string owner)
		{
			if(idBaseName == null || extension==null)
				throw new ArgumentException("IdBaseName or Extension are empty.",
					"initialInformation");
			
			string id = GetFreeId(idBaseName,extension);
			AttachedFileInformation info = new AttachedFileInformation(id,extension, owner, this);
			return info;	
		}
		
		/// <summary>
		/// Tries candidates in order until neither a file on disk nor a table entry uses the id.
		/// With the name photo and a normalized extension jpg, the candidates are photo.jpg, then
		/// photo_0.jpg, photo_1.jpg and so on, because counter starts at -1.
		/// </summary>
		protected string GetFreeId(string name, string extension)
		{
			extension = FileUtils.NormalizeExtension(extension);
			int counter = -1;
			string id;
			do
			{
				id = counter == -1 ? 
					String.Format(IdTemplateForFirstId, name, extension) : 
					String.Format(IdTemplate, name,counter, extension);
				counter++;
			}
			while (File.Exists(GetFilePath(id)) || fileInfoDictionary.Contains(id));
			return id;
		}
		
		/// <summary>
		/// Enumerates a snapshot list of ids, so the store can be changed while enumerating.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return GetFilesIds().GetEnumerator();
		}
		
		/// <summary>
		/// CheckFileExists may first recreate a missing file from FixFileNotFound, and it throws if
		/// no content can be found.
		/// </summary>
		public virtual void Remove(string id)
		{
			CheckFileExists(id);

			File.Delete(GetFilePath(id));
			fileInfoDictionary.Remove(id);
		}

		#endregion Add and Remove methods		

		#region Stream getters

		/// <summary>
		/// Checks only the table, not the disk, and throws a plain Exception for an unknown id.
		/// </summary>
		public AttachedFileInformation RequireFileInformation(string id)
		{
			if(!ExistsInfo(id))
				throw new Exception(String.Format("AttachedFileInformation with id {0} is not found",id));
			AttachedFileInformation afi = (AttachedFileInformation) fileInfoDictionary[id];
			return afi;
		}

		/// <summary>
		/// The caller owns the returned stream. FileShare.Read lets other readers open the same
		/// file at the same time.
		/// </summary>
		public Stream GetStream(string id)
		{
			Logger.Debug("GetStream for {0}", id);
			CheckFileExists(id);
			return new FileStream(GetFilePath(id),FileMode.Open, FileAccess.Read, FileShare.Read);
		}
		
		/// <summary>
		/// FileMode.Truncate empties the existing file, so its old content is gone as soon as the
		/// stream opens.
		/// </summary>
		public virtual Stream GetWriteStream(string id)
		{
			CheckFileExists(id);
			return new FileStream(GetFilePath(id),FileMode.Truncate);
		}
		
		public Stream GetCopyStream(string id)
		{
			return FileUtils.CreateCopyStream(GetStream(id));
		}
		#endregion Stream getters

		protected internal string GetFilePath(string id)
		{
			string path = Path.Combine(FilesFolder,id);
			return path;
		}
		
		#region Validation methods

		/// <summary>
		/// True only when both the table entry and the file on disk exist.
		/// </summary>
		public virtual bool Exists(string id)
		{
			return ExistsInfo(id) && File.Exists(GetFilePath(id));
		}

		public bool ExistsInfo(string id)
		{
			return fileInfoDictionary.Contains(id);
		}
		
		/// <summary>
		/// Copies the content under a new free id and clones the Tag; the owner is not carried
		/// over. For photo.jpg the base name is photo. For photo_1.jpg, IdBaseName gives photo.
		/// Both copy to the first free id among photo.jpg, photo_0.jpg and so on.
		/// </summary>
		public AttachedFileInformation CreateCopy(string id)
		{
			CheckFileExists(id);
			AttachedFileInformation oldInfo = RequireFileInformation(id);
			using(Stream stream = GetStream(id))
			{
				AttachedFileInformation newInfo = 
					Add(stream, Path.GetFileNameWithoutExtension(oldInfo.IdBaseName),oldInfo.Extension 	);
				newInfo.Tag = (IEntityObject) oldInfo.Tag.Clone();
				return newInfo;
			}
		}
		
		public int Count
		{
			get{ return fileInfoDictionary.Count; }
		}

		/// <summary>
		/// An empty id throws ArgumentException. If the file or the entry is missing and
		/// FixFileNotFound returns a stream, that stream is written to the id's path. If no entry
		/// exists, one is added with the extension taken from the id and no owner. The stream is
		/// closed in every case. CreateNew throws if the file is present and only the entry was
		/// missing.
		/// </summary>
		protected void CheckFileExists(string id)
		{
			if (StringUtils.IsEmpty(id))
				throw new ArgumentException("Cannot be empty","id");
			
			if (!Exists(id))
			{
				Stream errorFileStream = FixFileNotFound(id);
				if (errorFileStream!=null)
				{
					try
					{
						if (!fileInfoDictionary.Contains(id))
						{
							string ext = Path.GetExtension(id);
							AttachedFileInformation info = new AttachedFileInformation(id,ext,null,this);
							fileInfoDictionary.Add(id,info);	
						}
						using(FileStream inputStream = new FileStream(GetFilePath(id),FileMode.CreateNew))
						{
							FileUtils.CopyStreamToStream(errorFileStream,inputStream);
						}
					}
					finally
					{
						errorFileStream.Close();	
					}
				}
				else
				{
					throw new AttachedFileNotFoundException(id);
				}
			}
		}
		
		/// <summary>
		/// Returns null here, so a missing file leads to AttachedFileNotFoundException; an override
		/// can return content to recreate the file.
		/// </summary>
		protected virtual Stream FixFileNotFound(string id)
		{
			return null;
		}

		#endregion Validation methods

		#region Move and Copy methods

		/// <summary>
		/// The destination must already exist, because Copy opens it through GetWriteStream.
		/// </summary>
		public void Move(string sourceFileId, string desctinationFileId)
		{
			Copy(sourceFileId,desctinationFileId);
			Remove(sourceFileId);
		}

		/// <summary>
		/// Overwrites the existing destination file; both ids must pass CheckFileExists. The using
		/// statement disposes both streams.
		/// </summary>
		public void Copy(string sourceFileId, string desctinationFileId)
		{
			using(Stream sourceStream = GetStream(sourceFileId),destinationStream = GetWriteStream(desctinationFileId))
			{
				FileUtils.CopyStreamToStream(sourceStream,destinationStream);
			}
		}

		#endregion Move and Copy methods

		#region Transaction methods
		/// <summary>
		/// Returns a new list, so removing ids while iterating it does not disturb the loop.
		/// </summary>
		public virtual IList GetFilesIds()
		{
			return new ArrayList(fileInfoDictionary.Keys);	
		}
		
		/// <summary>
		/// Owners are compared as strings; a null owner matches entries that have no owner.
		/// </summary>
		public IList GetFilesIdsForOwner(string owner)
		{
			IList filesIds = GetFilesIds();
			IList newFilesIds = new ArrayList();
			
			foreach (string fileId in filesIds)
			{
				AttachedFileInformation afi = RequireFileInformation(fileId);
				if (afi.Owner == owner)
					newFilesIds.Add(fileId);
			}
			return newFilesIds;
		}
		
		public virtual void BeginTransaction()
		{
			throw new NotSupportedException("Transactions are not supported by this store.");
		}
		
		public virtual bool InTransaction
		{
			get	{ throw new NotSupportedException("Transactions are not supported by this store."); }
		}
		
		public virtual void CommitTransaction()
		{
			throw new NotSupportedException("Transactions are not supported by this store.");
		}
		
		public virtual void RollbackTransaction()
		{
			throw new NotSupportedException("Transactions are not supported by this store.");
		}
		#endregion Transaction methods
	}
}
