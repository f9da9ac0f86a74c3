/*
 * Represents an HTML hyperlink that points at a media usage by id. The id is written to the anchor
 * attribute named by MediaUtils.MediaUsageIdAttributeName when the link is saved, and read back
 * from it when the link is parsed. Href is the id itself until a generator context is supplied;
 * after that it is whatever the context resolves for that attribute name and id.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaHyperlinkSelector
{
    /// <summary>
    /// Summary description for MediaHyperlink.
    /// </summary>
    public class MediaHyperlink : AbstractHyperlink
    {
        private string mediaUsageId;

        private ICmsGeneratorContext context;
        
        public MediaHyperlink()
        {
        }

        public ICmsGeneratorContext Context
        {
            get { return context; }
            set { context = value; }
        }

        public string MediaUsageId
        {
            get { return mediaUsageId; }
            set { mediaUsageId = value; }
        }

        protected override void InitializeCurrentStateByAttributes(HyperlinkAttributeCollection attributes)
        {
            base.InitializeCurrentStateByAttributes(attributes);
            MediaUsageId = attributes[MediaUtils.MediaUsageIdAttributeName];
        }

        protected override void SetAttributesByCurrentState(HyperlinkAttributeCollection attributes)
        {
            base.SetAttributesByCurrentState(attributes);
            attributes[MediaUtils.MediaUsageIdAttributeName] = MediaUsageId;
        }

        public override string Href
        {
            get
            {
                // Falls back to the raw id when no generator context has been set.
                if (context == null)
                    return mediaUsageId;
                return context.ResolveHref(MediaUtils.MediaUsageIdAttributeName, mediaUsageId);
            }
        }
    }
}
