/*
 * Tells the HTML editor's hyperlink handling that an anchor belongs to MediaHyperlink when its
 * attributes include the media usage id attribute. The presence of that attribute alone decides,
 * whatever its value.
 */
using System;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaHyperlinkSelector
{
    /// <summary>
    /// Summary description for MediaHyperlinkTypeResolver.
    /// </summary>
    public class MediaHyperlinkTypeResolver : IHyperlinkTypeResolver
    {
        #region IHyperlinkTypeResolver Members

        public Type HyperlinkType
        {
            get { return typeof(MediaHyperlink); }
        }

        public bool IsAnchorCreatedByThisFactory(IHtmlAttributeCollection anchorAttributes)
        {
            return anchorAttributes.Contains(MediaUtils.MediaUsageIdAttributeName);
        }

        #endregion
    }
}
