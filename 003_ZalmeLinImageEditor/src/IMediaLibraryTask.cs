namespace ZalmeLin.ImageEditor
{
    public interface IMediaLibraryTask
    {
        void SetImageCatalogue(IImageCatalogue imageCatalogue);
        void SetSelectedMediaFileId(string selectedMediaFileId);
        string PathToSelectedMediaFile { get; }
    }
}
