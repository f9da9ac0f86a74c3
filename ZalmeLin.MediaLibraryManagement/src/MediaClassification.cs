/*
 * Groups a media library's files into categories by feeding them to one
 * MediaClassificationBuilder, which this class creates and keeps. Classify resets the builder
 * before adding every file, so each call rebuilds the categories from scratch.
 */
namespace ZalmeLin.MediaLibraryManagement {
    using ZalmeLin.Framework.MediaLibraryService;

    using System.Collections;

    public class MediaClassification : IMediaClassification {

        private MediaLibrary mediaLibrary;

        private IMediaClassificationBuilder mediaClassificationBuilder;

        public MediaClassification(MediaLibrary mediaLibrary) {
            this.mediaLibrary = mediaLibrary;
            mediaClassificationBuilder = new MediaClassificationBuilder(mediaLibrary);
        }

        public MediaCategoryCollection Classify() {
            mediaClassificationBuilder.Reset();
            foreach (IMediaFile mediaFile in mediaLibrary.Files) {
                mediaClassificationBuilder.Add(mediaFile);
            }
            return mediaClassificationBuilder.GetResult();
        }


        /// <summary>
        /// Always returns an empty enumeration, whatever has been classified.
        /// </summary>
        public IEnumerator GetEnumerator() {
            ArrayList ret = new ArrayList();
            return ret.GetEnumerator();
        }

        /// <summary>
        /// Gives null when no render accepts the usage; otherwise it gives that render's Id.
        /// </summary>
        public string GetDesiredCategoryId(IMediaUsage mediaUsage) {
            IMediaCategoryRender mediaCategoryRender = mediaClassificationBuilder.GetRenderFor(mediaUsage);
            if(mediaCategoryRender == null) {
                return null;
            }
            return mediaCategoryRender.Id;
        }
    }
}
