/*
 * Central object of a media library: it owns the file collection, formats, classification, id
 * service and thumbnail factory, and it is saved and loaded through its data source. It also keeps
 * a library-wide usage index, fed by file add and remove events and by per-file usage
 * registration. Edits run inside one transaction at a time: CreateTransaction refuses to start
 * while another is open, and the transaction's Disposed event clears the slot. On load it makes
 * sure the files folder exists, attaches files found there but not listed, and drops listed files
 * whose physical file is gone and that have no usages.
 */
using System;
using System.Collections;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.LongTimeOperations;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.MediaLibraryManagement.Thumbnails;
using ZalmeLin.MediaLibraryManagement.Formats;
using ZalmeLin.MediaLibraryManagement.Exceptions;
using ZalmeLin.MediaLibraryManagement.Locations;

namespace ZalmeLin.MediaLibraryManagement
{
    public class MediaLibrary : AbstractStorableEntityObject, IMediaLibrary
    {
	    /// <summary>
	    /// Lowercase names to skip when scanning the files folder; scanned names are lowercased
	    /// before this check.
	    /// </summary>
	    public static readonly ArrayList ignoreNameList = new ArrayList(new string[] { "thumbs.db" });
	    public static string MediaLibraryEntityId = "MediaLibrary.xml";
		
		public MediaLibrary()
		{
			id = idService.Create(typeof(MediaLibrary));

			// These subscriptions keep the library-wide usage index in step when whole files join
			// or leave the collection.
			files = new MediaFileCollection(this);
			files.FileAdded += new MediaFileEventHandler(files_FileAdded);
			files.FileRemoved += new MediaFileEventHandler(files_FileRemoved);

			mediaClassification = new MediaClassification(this);	
			
			formats = new Formats.MediaFormatCollection(this);
			EntityUtils.RestoreBuiltInEntity(formats);

			thumbnailFactory = new ThumbnailFactory(this);
		}
		
	    ~MediaLibrary()
	    {
			Dispose();
	    }

		public override string DataEntityId
		{
			get	{ return MediaLibraryEntityId; }
		}

		private string id;

		public string Id
		{
			get { return id; }
			set	{ id = value; }
		}

		#region Services

		private IdService idService = new IdService();

		[PartOfCompositeEntity]
		public IIdService IdService
		{
			get { return idService; }
		}

		private MediaFileCollection files;

		[PartOfCompositeEntity]
		public MediaFileCollection Files
		{
			get { return files; }
		}
		
		private MediaLibraryTransaction currentTransaction = null;

		internal MediaLibraryTransaction CurrentTransaction
		{
			get 
			{ 
				if (this.currentTransaction == null)
					throw new InvalidOperationException("CurrentTransaction is null");
				return currentTransaction; 
			}
		}

		public IMediaLibraryTransaction CreateTransaction()
		{
			CheckNoTransaction();

			currentTransaction = new MediaLibraryTransaction(this);
			currentTransaction.Disposed += new EventHandler(currentTransaction_Disposed);
			return currentTransaction;
		}
		
		private void CheckNoTransaction()
		{
			if (currentTransaction != null)
				throw new InvalidOperationException(String.Format(@"Previous transaction {0} is not finished.", currentTransaction)); 
		}

		private void currentTransaction_Disposed(object sender, EventArgs e)
		{
			// Only the transaction created by CreateTransaction may clear the slot, and any other
			// sender throws.
			if (currentTransaction != sender)
				throw new ArgumentException(@"Invalid sender", "sender");
			
			currentTransaction.Disposed -= new EventHandler(currentTransaction_Disposed);
			currentTransaction = null;
		}

		private IMediaLibraryLocation location = null;
		
		public IMediaLibraryLocation Location
		{
			get	{ return location;}
			set
			{ 
				location = value;
				// Locations derived from AbstractMediaLibraryLocation receive a back-reference to
				// this library when assigned.
				if (location != null && location is Locations.AbstractMediaLibraryLocation)
					((Locations.AbstractMediaLibraryLocation)location).Initialize(this);
			}
		}

		public void MoveTo(IMediaLibraryLocation mediaLibraryLocation)
		{
			CheckNoTransaction();
			
			// There is nothing to move when no location is set or the files path is unchanged.
			if (Location == null || Location.FilesPath == mediaLibraryLocation.FilesPath)
				return;
			
			EnsureFilesPathExists();
			
			// The files are moved first, and only then does SetLocation point the library at the
			// new folder and save.
			using(OperationScope operationScope = OperationScope.CreateOrJoin(ResourceMgr.GetRS(this.GetType(), @"#moving_media_files")))
				operationScope.Execute(new MoveMediaFilesOperation(this.files, mediaLibraryLocation.FilesPath));
			
			SetLocation(mediaLibraryLocation);
		}
		
		public void SetLocation(IMediaLibraryLocation mediaLibraryLocation)
		{
			this.Location = mediaLibraryLocation;
			Location.EnsureFilesPathExists();
			Save();
		}
		
		bool disposed = false;
		
		public void Dispose()
		{
			// The disposed flag makes this idempotent, so explicit calls and the finalizer dispose
			// the thumbnail factory only once, and SuppressFinalize stops the finalizer after an
			// explicit call.
			if (disposed)
				return;

			disposed = true;

			if (thumbnailFactory != null)
			{
				thumbnailFactory.Dispose();
				thumbnailFactory = null;
			}

			GC.SuppressFinalize(this);
		}

		#endregion

		#region Editing Helpers
		
		public IMediaLibraryEditingScope CreateEditingScope()
		{
			bool commitTransaction = false;

			// With no open transaction, the scope owns a new one and commits it on disposal.
			// Otherwise it joins the open transaction and leaves committing to its creator.
			if (currentTransaction == null)
			{
				commitTransaction = true;
				CreateTransaction();
			}

			return new MediaLibraryEditingScope(CurrentTransaction, commitTransaction);
		}

		#endregion
		
		private MediaLibraryUsageCollection usages = new MediaLibraryUsageCollection();

		public IMediaLibraryUsageCollection Usages
		{
			get { return usages; }
		}
		
		private void files_FileAdded(object sender, MediaFileEventArgs e)
		{
			usages.AddRange(e.MediaFile.Usages);
		}
		
		private void files_FileRemoved(object sender, MediaFileEventArgs e)
		{
			usages.RemoveRange(e.MediaFile.Usages);
		}
		
		internal void RegistryUsage(IMediaUsage mediaUsage)
		{
			this.usages.Add(mediaUsage);
		}
		
		internal void UnregisrtyUsage(IMediaUsage mediaUsage)
		{
			this.usages.Remove(mediaUsage);
		}
		
		private MediaClassification mediaClassification;

		public IMediaClassification Classification
		{
			get { return mediaClassification; }
		}

		public IMediaClassification CreateClassification()
		{
			return new MediaClassification(this);
		}

		private ThumbnailFactory thumbnailFactory;

		public IThumbnailFactory ThumbnailFactory
		{
			get	{ return thumbnailFactory; }
		}

		private Formats.MediaFormatCollection formats;

		public IMediaFormatCollection Formats
		{
			get { return formats; }
		}

		public void ApplyImageConstraints()
		{
		}
		
		private void EnsureFilesPathExists()
		{
			// A library without a location falls back to the embedded one.
			if (Location == null)
				Location = new EmbededMediaLibraryLocation(this);
			
			try
			{
				Location.EnsureFilesPathExists();
			}
			catch(MediaLibaryLocationNotExistsException ex)
			{
				// When the configured folder is missing, the user is warned and the library is
				// reset to the embedded location, which SetLocation also saves.
				DialogUtils.ShowWarning(ex.Message);
				
				// reset to embedded folder
				SetLocation(new EmbededMediaLibraryLocation(this));
			}
		}
		
		protected override void OnLoaded(EventArgs e)
		{
			base.OnLoaded(e);
			// The folder has to exist before FillUnattachedMedia scans it with Directory.GetFiles.
			EnsureFilesPathExists();

			FillUnattachedMedia();
			RemoveNonExistentFiles();
		}
		
		protected override void OnSaved(EventArgs e)
		{
			base.OnSaved(e);
			EnsureFilesPathExists();
		}
		
		private void FillUnattachedMedia()
		{
			// Each pass opens its own editing scope, so no transaction may already be open; the
			// scope then creates one and commits it at the end.
			this.CheckNoTransaction();
			
			using(IMediaLibraryEditingScope editingScope = this.CreateEditingScope())
			{
				string[] files = Directory.GetFiles(location.FilesPath);
				foreach(string path in files)
				{
					string name = Path.GetFileName(path).ToLower();
					// A file is attached only when its name is not in ignoreNameList, it lacks the
					// Hidden attribute, and no listed file already has that name.
					if (!ignoreNameList.Contains(name) && (File.GetAttributes(path) & FileAttributes.Hidden) != FileAttributes.Hidden && !editingScope.Files.ExistsWithName(name))
					{
						editingScope.Files.AddNew(path);
					}
				}			
			}
		}
		
		private void RemoveNonExistentFiles()
		{
			this.CheckNoTransaction();
			
			using(IMediaLibraryEditingScope editingScope = this.CreateEditingScope())
			{
				// A stable enumeration is used because files are removed while iterating, and a
				// missing file that still has usages is kept.
				foreach (IMediaFile file in editingScope.Files.CreateStableEnumeration())
				{
					if (!File.Exists(file.LocalPath) && file.IsUnused)
						editingScope.Files.Remove(file);
				}			
			}
		}

		
		public bool IsReady
		{
			get { return this.Location != null && Directory.Exists(this.Location.FilesPath); }
		}
		
		public IMediaModel SafeGetMediaModelByMediaUsage(Type modelType, string usageId)
		{
			// Returns null when the usage id is unknown or when the model is not of modelType or a
			// subtype of it.
			if (Usages.Contains(usageId))
			{
				IMediaModel elementModel = this.Usages[usageId].File.MediaModel;
				if (modelType.IsAssignableFrom(elementModel.GetType()))
				{
					return elementModel;
				}
			}
			
			return null;
		}
	}
}
