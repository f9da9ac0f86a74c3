/*
 * Maps an image src path to a media file id.
 */
namespace ZalmeLin.PatchManagement.Patches.UniWebsite
{
    public class SrcToMediaFileIdConverter
    {
        /// <summary>
        /// Images\Logo.PNG gives Logo.PNG with its case kept, and a path outside images\ gives an
        /// empty string.
        /// </summary>
        public string GetMediaFileIdBySrc(string src)
        {
            string fileName = src.ToLower();
            if (fileName.StartsWith("images\\"))
            {
                return System.IO.Path.GetFileName(src.Replace('\\', '/'));
            }
            return string.Empty;
        }
    }
}
