/*
 * Links media usages to the website pages that contain them. ContentBlockIndexer walks page
 * content and records each content block by its Id. WebsiteMediaCategoryRender rebuilds that index
 * from the active website's root page in Reset. It then uses the index to go from a media usage's
 * owner id to a block, from the block to its webpage, and from the webpage to an icon. Reset must
 * run before MoveTo(IMediaUsage), or the lookups will find nothing.
 */
namespace ZalmeLin.WebsiteManagement.MediaClassifier 
{
    using System;
    using System.Collections;
    using System.Drawing;

    using ZalmeLin.TemplateManagement.Cms;
    using ZalmeLin.Framework.MediaLibraryService;
    using ZalmeLin.WebsiteManagement.ContentBlockManagement;
    using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

    public class ContentBlockIndexer : IWebpageHandler, IContentBlockHandler
    {
        /// <summary>
        /// Filled by Handle(IContentBlock) and emptied by Reset.
        /// </summary>
        IDictionary contentBlockIdToContentBlock = new Hashtable();

        public ContentBlockIndexer()
        {
        }

        #region IWebpageHandler Members

        public bool Handle(IWebpage page)
        {
            // Passes this indexer to the page content's traversal as the handler.
            page.Content.Traverse(this);
            return true;
        }

        #endregion

        #region IContentBlockHandler Members

        public bool Handle(IContentBlock block)
        {
            // Only the first block seen for an Id is kept. Later blocks with the same Id are
            // skipped, which keeps Hashtable.Add from throwing ArgumentException.
            if (!contentBlockIdToContentBlock.Contains(block.Id))
            {
                contentBlockIdToContentBlock.Add(block.Id, block);
            }
            return true;
        }

        #endregion

        public void Reset()
        {
            contentBlockIdToContentBlock.Clear();
        }

        public ContentBlock this[string id]
        {
            // Hashtable returns null for an unknown key, so a missing id gives null instead of
            // throwing.
            get { return (ContentBlock)contentBlockIdToContentBlock[id]; }
        }
    }

    public class WebsiteMediaCategoryRender : IMediaCategoryRender
    {
        IWebpage webpage;
        Image icon;

        ContentBlockIndexer contentBlockIndexer = new ContentBlockIndexer();

        public WebsiteMediaCategoryRender()
        {
        }

        #region IMediaCategortRender Members

        public void Reset()
        {
            contentBlockIndexer.Reset();
            // Indexes blocks from the whole site, starting at the root page.
            WebsiteManager.Instance.ActiveWebsite.RootPage.Traverse(contentBlockIndexer);
            webpage = null;
            icon = null;
        }

        public bool MoveTo(string categoryId)
        {
            // The page lookup is skipped only when the current page already has this id. The icon
            // is still worked out again on every call.
            if (webpage == null || webpage.Id != categoryId)
            {
                webpage = WebsiteManager.Instance.ActiveWebsite.FindWebpageById(categoryId);
                if (webpage == null)
                {
                    return false;
                }
            }
            int imageIndex = WebsiteResources.Instance.GetWebpageImageIndex((Webpage)webpage);
            icon = WebsiteResources.Instance.WebsiteMapIcons.Images[imageIndex];
            return webpage != null;
        }

        public bool MoveTo(IMediaUsage mediaUsage)
        {
            webpage = null;
            // The owner id is looked up as a content block Id.
            ContentBlock block = contentBlockIndexer[mediaUsage.MediaOwnerId];
            if (block == null)
            {
                return false;
            }
            webpage = block.Webpage;
            // Here webpage.Id equals the id passed in, so MoveTo(string) skips the lookup and only
            // sets the icon.
            return MoveTo(webpage.Id);
        }

        /// <summary>
        /// Id and Name throw after Reset or after a failed MoveTo, because webpage is then null.
        /// </summary>
        public string Id
        {
            get { return webpage.Id; }
        }

        public string Name
        {
            get { return webpage.Name; }
        }

        public Image Icon
        {
            get { return icon; }
        }

        #endregion
    }
}
