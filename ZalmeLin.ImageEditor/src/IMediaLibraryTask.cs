/*
 * A framework task that is given an image catalogue and a selected media id, and exposes the
 * selected file's path.
 */
namespace ZalmeLin.ImageEditor
{
    public interface IMediaLibraryTask : ZalmeLin.Framework.EditFlow.ITask
    {
        void SetImageCatalogue(IImageCatalogue imageCatalogue);
        void SetSelectedMediaFileId(string selectedMediaFileId);
        string PathToSelectedMediaFile { get; }
    }
}
