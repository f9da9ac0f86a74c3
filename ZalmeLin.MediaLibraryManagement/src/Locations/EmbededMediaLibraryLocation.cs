/*
 * Keeps a media library's files in a MediaFiles folder beside the library's own data source file,
 * so the path follows the data source instead of being stored. The path is recomputed, and the
 * folder created, each time the owner's data source changes. It is cleared to null when the owner
 * has no data source.
 */
using System.Drawing.Design;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.MediaLibraryManagement.Locations
{
    public class EmbededMediaLibraryLocation : AbstractMediaLibraryLocation
    {
        private string filesPath = null;

        public EmbededMediaLibraryLocation()
        {
        }

        public EmbededMediaLibraryLocation(MediaLibrary mediaLibraryOwner): base()
        {
            Initialize(mediaLibraryOwner);
        }

        public override string FilesPath
        {
            get
            {
                // This stays null until an owner with a data source has been set through
                // Initialize, so reading the path earlier throws instead of yielding a wrong
                // folder.
                if (filesPath == null)
                    throw new System.InvalidOperationException("Media library data source is not initialized.");
                return filesPath;
            }
        }

        protected override void AfterDataSourceChanged()
        {
            base.AfterDataSourceChanged();
            if (MediaLibraryOwner.DataSource == null)
            {
                filesPath = null;
                return;
            }

            string mlPath = Path.GetDirectoryName(MediaLibraryOwner.DataSource.LocalPath);
            filesPath = FileUtils.CombineFolderPath(mlPath, "MediaFiles");
            FileUtils.EnsureFolderExists(filesPath);
        }

        public override LocationMode Mode
        {
            get { return LocationMode.Embeded; }
        }

        public override void EnsureFilesPathExists()
        {
            FileUtils.EnsureFolderExists(FilesPath);
        }
    }
}
