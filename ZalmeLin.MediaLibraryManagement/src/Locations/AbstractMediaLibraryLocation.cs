/*
 * Serves as the base for the places where a media library keeps its files. Derived classes supply
 * FilesPath, Mode and EnsureFilesPathExists, while this class builds file paths from FilesPath and
 * picks file names that clash with neither the disk nor the owner's file list. Initialize binds
 * the location to its owning MediaLibrary and relays that library's DataSourceChanged event to
 * AfterDataSourceChanged. Derived classes override that method to recompute state that depends on
 * the data source.
 */
using System;
using System.Drawing.Design;
using System.IO;
using System.Security.Cryptography;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Locations
{
    public abstract class AbstractMediaLibraryLocation : EntityObject, IMediaLibraryLocation
    {
        private MediaLibrary mediaLibraryOwner;

        protected MediaLibrary MediaLibraryOwner
        {
            get { return mediaLibraryOwner; }
        }

        /// <summary>
        /// Files folder.
        /// </summary>
        public abstract string FilesPath { get; }
        public abstract LocationMode Mode { get; }
        public abstract void EnsureFilesPathExists();

        /// <summary>
        /// Detaches from any previous owner first, so a re-initialised location stops reacting to
        /// the old library's events. It then calls AfterDataSourceChanged at once, so derived state
        /// matches the new owner's current data source. The argument is dereferenced, so it must
        /// not be null.
        /// </summary>
        internal void Initialize(MediaLibrary mediaLibraryOwner)
        {
            if (this.mediaLibraryOwner != null)
                this.mediaLibraryOwner.DataSourceChanged -= mediaLibraryOwner_DataSourceChanged;

            this.mediaLibraryOwner = mediaLibraryOwner;
            this.mediaLibraryOwner.DataSourceChanged += new EventHandler(mediaLibraryOwner_DataSourceChanged);
            AfterDataSourceChanged();
        }

        private void mediaLibraryOwner_DataSourceChanged(object sender, EventArgs e)
        {
            AfterDataSourceChanged();
        }

        public string GetFilePath(string fileName)
        {
            return Path.Combine(FilesPath, fileName);
        }

        /// <summary>
        /// Drops any directory part, then keeps renaming until the name is taken neither by a file
        /// in FilesPath nor by an entry in the owner's Files. Each clash renumbers the name through
        /// CreateAllocatedName and checks again by recursion. This needs an owner set by
        /// Initialize.
        /// </summary>
        public string AllocateFileName(string desiredFileName)
        {
            string realFileName = Path.GetFileName(desiredFileName);
            if ( File.Exists(Path.Combine(FilesPath, realFileName)) 
                || mediaLibraryOwner.Files.ExistsWithName(realFileName) )
            {
                realFileName = CreateAllocatedName(realFileName);
                return AllocateFileName(realFileName);
            }
            return realFileName;
        }

        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractMediaLibraryLocation));
        /// <summary>
        /// Bumps a trailing number after the last Underscore separator, or appends Underscore and 1
        /// when there is no separator or the text after it is not an integer. Writing the separator
        /// as _, report_3.pdf gives report_4.pdf and report.pdf gives report_1.pdf. For
        /// report_v.pdf the parse fails and is logged, and the result is report_v_1.pdf.
        /// </summary>
        private static string CreateAllocatedName(string fileName)
        {
            string realName = Path.GetFileNameWithoutExtension(fileName);
            string fileExtension = Path.GetExtension(fileName);
            realName = realName.Trim();
            int index = realName.LastIndexOf(NamingUtils.Underscore);
            if (index != -1)
            {
                try
                {
                    int i = int.Parse(realName.Substring(index + 1));
                    // Keeps everything up to and including the separator, so only the number is
                    // replaced.
                    realName = realName.Substring(0, index + 1);
                    realName += (i + 1).ToString();
                    return realName + fileExtension;
                }
                catch (Exception e)
                {
                    Logger.WarnException("Exception in AbstractMediaLibraryLocation.", e);
                }
            }
            realName += NamingUtils.Underscore;
            realName += '1';
            return realName + fileExtension;
        }

        protected virtual void AfterDataSourceChanged() { }
    }
}
