/*
 * Turns a media usage id into the absolute path of the file that usage refers to, using the
 * generation context's media library and path helper. It returns null when the library has no
 * usage with that id.
 */
using System;
using ZalmeLin.Framework.CmsService.Resolvers;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaHyperlinkSelector
{
    public class MediaUsageHrefResolver : AbstractHrefResolver
    {
        public override string Resolve(ZalmeLin.Framework.CmsService.ICmsGeneratorContext generationContext, string resourceId)
        {
            IMediaLibraryUsageCollection usages = generationContext.MediaLibrary.Usages;
            if (!usages.Contains(resourceId))
                return null;

            IMediaFile mediaFile = usages[resourceId].File;
            return generationContext.Path.GetMediaFileAbsolutePath(mediaFile);
        }
    }
}
