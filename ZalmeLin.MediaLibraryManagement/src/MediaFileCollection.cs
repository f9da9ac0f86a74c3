/*
 * Keeps a library's media files in a dictionary keyed by file id, plus a second map keyed by file
 * name for clash checks. Every add and remove goes through RegistryItem and UnregistryItem, which
 * set or clear the file's owner, raise the event and update the name map. Public edits require a
 * change session opened by BeginChanges, because the ChangesMonitor records each add and remove.
 * CommitChanges or RollbackChanges then ends the session, deleting the physical files in the
 * monitor's chosen list and discarding the monitor.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement
{
    /// <summary>
    /// Implements a <see cref="IMediaFileCollection"/>.
    /// </summary>
    public class MediaFileCollection : AbstractDictionaryEntityObject, IMediaFileCollection
    {
        /// <summary>
        /// Implements the event <see cref="IMediaFileCollection.FileAdded"/> for the <see cref="IMediaFileCollection"/>.
        /// </summary>
        public event MediaFileEventHandler FileAdded;
        /// <summary>
        /// Implements the event <see cref="IMediaFileCollection.FileRemoved"/> for the <see cref="IMediaFileCollection"/>.
        /// </summary>
        public event MediaFileEventHandler FileRemoved;

        /// <summary>
        /// The library assigned as owner to every file registered here.
        /// </summary>
        private MediaLibrary mediaLibrary;
        /// <summary>
        /// Maps each file's Name to its MediaFile, alongside the id-keyed base dictionary.
        /// </summary>
        private IDictionary nameToFiles = new System.Collections.Hashtable();
        /// <summary>
        /// Stays null outside a change session, so AddNew, Remove and Duplicate fail with a
        /// NullReferenceException unless BeginChanges was called first.
        /// </summary>
        private ChangesMonitor changesMonitor = null;

        /// <summary>
        /// Constructs the MediaFileCollection class.
        /// </summary>
        /// <param name="mediaLibrary">Reference to the owner</param>
        public MediaFileCollection(MediaLibrary mediaLibrary)
            : base(typeof(IMediaFile), false)
        {
            this.mediaLibrary = mediaLibrary;
        }

        /// <summary>
        /// Registers an item to the collection.
        /// </summary>
        /// <param name="item">Item</param>
        protected override void RegistryItem(object item)
        {
            base.RegistryItem(item);

            MediaFile mediaFile = (MediaFile)item;
            // Ties the file to this collection's library, and UnregistryItem clears it again.
            mediaFile.InternalMediaLibraryOwner = this.mediaLibrary;

            //Notifica that a new addition
            if (FileAdded != null)
                FileAdded(this, new MediaFileEventArgs(mediaFile));

            //fill nameToFiles
            nameToFiles.Add(mediaFile.Name, mediaFile);
        }

        /// <summary>
        /// Unregisters an item from the collection.
        /// </summary>
        /// <param name="item">Item</param>
        protected override void UnregistryItem(object item)
        {
            base.UnregistryItem(item);
            MediaFile mediaFile = (MediaFile)item;
            // Clearing the owner here is why FinallyRemoveFiles must set it again before deleting.
            mediaFile.InternalMediaLibraryOwner = null;

            //Notifica that an item was removed
            if (FileRemoved != null)
                FileRemoved(this, new MediaFileEventArgs(mediaFile));

            //clean the nameToFiles
            nameToFiles.Remove(mediaFile.Name);
        }

        /// <summary>
        /// Items are keyed by Id, so the indexer and Exists look files up by id, not by name.
        /// </summary>
        protected override object GetItemKey(object item)
        {
            return ((IMediaFile)item).Id;
        }

        /// <summary>
        /// Indexer to IMediaFile object
        /// </summary>
        public IMediaFile this[string id]
        {
            get
            {
                // A missing id raises ArgumentOutOfRangeException rather than returning null.
                if (!Exists(id))
                    throw new ArgumentOutOfRangeException("id", id, "MediaFile not found.");
                return (IMediaFile)dictionary[id];
            }
        }

        /// <summary>
        /// Determines if a file with a given identifier exists.
        /// </summary>
        /// <param name="id">the identifier of file</param>
        /// <returns></returns>
        public bool Exists(string id)
        {
            return dictionary.Contains(id);
        }

        /// <summary>
        /// Determines if a file with a given name exists.
        /// </summary>
        /// <param name="name">The name of the file</param>
        /// <returns></returns>
        public bool ExistsWithName(string name)
        {
            // The lookup uses the lowercased form of the name, so "Photo.JPG" is checked as
            // "photo.jpg".
            return nameToFiles.Contains(name.ToLower());
        }

        /// <summary>
        /// The file that exists in <paramref name="externalFileName"/> will be added in media library.
        /// It will resolve name conflicts assigning a new name for the file if it is necessary.
        /// </summary>
        /// <param name="externalFileName">The full name of the file that will be added</param>
        /// <returns>A IMediaFile or throw an exception if error occurs.</returns>
        public IMediaFile AddNew(string externalFileName)
        {
            externalFileName = FileUtils.GetLongPath(externalFileName);
            string externalFileNameWithoutPath = System.IO.Path.GetFileName(externalFileName);
            // Only the bare file name is compared. Adding "C:\a\logo.png" while the library
            // already holds "logo.png" passes true.
            bool duplicateIfExists = ExistsWithName(externalFileNameWithoutPath);
            return AddNew(externalFileName, duplicateIfExists);
        }

        private IMediaFile AddNew(string externalFileName, bool duplicateIfExists)
        {
            MediaFile mf = MediaFile.AddExternal(mediaLibrary, externalFileName, duplicateIfExists);
            // The file is added to the collection before it is recorded in the monitor, so it is
            // already registered when RegistryAdd runs.
            base.InternalAdd(mf);
            changesMonitor.RegistryAdd(mf);

            return mf;
        }

        /// <summary>
        /// Removes the file from media library.
        /// </summary>
        /// <param name="mediaFile"></param>
        public void  Remove(IMediaFile mediaFile)
        {
            // The removal is recorded first, while the file is still in the collection and still
            // has its owner.
            changesMonitor.RegistryRemove(mediaFile);
            base.InternalRemove(mediaFile);
        }

        /// <summary>
        /// This method duplicate the file.
        /// </summary>
        /// <param name="mediaFile">IMediaFile to duplicate</param>
        /// <returns>The new file object or throw an exception if error occurs.</returns>
        public IMediaFile Duplicate(IMediaFile mediaFile)
        {
            string localFilePath = mediaFile.LocalPath;
            // Always passes true, so the copy is added as a new file even when its name is free.
            return AddNew(localFilePath, true);
        }

        internal void BeginChanges()
        {
            // Starts a fresh session and drops anything a previous monitor held.
            changesMonitor = new ChangesMonitor();
        }

        internal void RollbackChanges()
        {
            // Deletes the files in the monitor's rollback-removal list from disk and from the
            // collection.
            FinallyRemoveFiles(changesMonitor.RollbackRemoves);

            foreach (MediaFile mediaFile in changesMonitor.RollbackAdds)
            {
                // Files listed for re-adding go back through InternalAdd and RegistryItem, which
                // restores their owner and raises FileAdded again.
                base.InternalAdd(mediaFile);
            }

            changesMonitor = null;
        }

        internal void CommitChanges()
        {
            // Deletes the physical files of the monitor's commit-removal list, then ends the
            // session.
            FinallyRemoveFiles(changesMonitor.CommitRemoves);
            changesMonitor = null;
        }

        private void FinallyRemoveFiles(System.Collections.ICollection files)
        {
            foreach (MediaFile mf in files)
            {
                // Restores the owner cleared by UnregistryItem before DeletePhysicalFile is called
                // on the file.
                mf.InternalMediaLibraryOwner = this.mediaLibrary;
                mf.DeletePhysicalFile();
                base.InternalRemove(mf);
            }
        }
    }
}
