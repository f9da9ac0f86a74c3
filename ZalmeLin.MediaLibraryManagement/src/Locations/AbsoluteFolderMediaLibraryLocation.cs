/*
 * Keeps a media library's files in a folder given by a full path stored on the location itself, so
 * FilesPath returns exactly what was set through the constructor or AbsoluteFilesPath. When that
 * folder has vanished, EnsureFilesPathExists lets the user pick a replacement with a folder
 * browser and then saves the owning library so the new path is kept. This needs Initialize to have
 * been called first, so that the owner is set.
 */
using System.Drawing.Design;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.MediaLibraryManagement.Exceptions;
using System.Windows.Forms;

namespace ZalmeLin.MediaLibraryManagement.Locations
{
    public class AbsoluteFolderMediaLibraryLocation : AbstractMediaLibraryLocation
    { 
        private string absoluteFilesPath;

        public AbsoluteFolderMediaLibraryLocation()
        {
        }

        public AbsoluteFolderMediaLibraryLocation(string absoluteFilesPath)
        {
            this.absoluteFilesPath = absoluteFilesPath;
        }

        public string AbsoluteFilesPath
        {
            get { return absoluteFilesPath; }
            set { absoluteFilesPath = value; }
        }

        public override string FilesPath
        {
            get { return absoluteFilesPath; }
        }

        public override LocationMode Mode
        {
            get { return LocationMode.AbsolutePath; }
        }

        // if the files path does not exists,
        // this method will prompt user to select a one
        public override void EnsureFilesPathExists()
        {
            // check if the media file folder still exists
            if (!Directory.Exists(FilesPath))
            {
                // ask if user needs to find it
                if (DialogResult.Yes == DialogUtils.ShowYesNoDialog(ResourceMgr.GetRS(GetType(), "#cannot_find_media_folder")))
                {
                    using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                    {
                        // Cancelling the browser leaves the old path in place, and that path then
                        // fails the check below. A chosen folder is passed through
                        // GetLongFolderPath before it is stored.
                        if (DialogResult.OK == dialog.ShowDialog(BaseForm.DefaultDailogOwner))
                            absoluteFilesPath = FileUtils.GetLongFolderPath(dialog.SelectedPath);
                    }
                }

                // This is reached both when the user answered No and when the picked folder is
                // missing, so either case ends in the exception rather than a save.
                if (!Directory.Exists(FilesPath))
                    throw new MediaLibaryLocationNotExistsException();

                // Runs only after a missing folder was replaced by one that exists, and persists
                // the changed path through the owner.
                MediaLibraryOwner.Save(); 
            }
        }
    }
}
