/*
 * Declares the contract for a website that is bound to one template and built from a root page.
 * The contract also carries a media library, local and publish paths, search title, description
 * and keywords, and FTP settings. Events report pages being added or removed, and a request to
 * reset the website preview.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.TemplateManagement.Cms
{
	/// <summary>
	/// Shared signature of the WebpageAdded and WebpageRemoved events, with the event data carried
	/// in WebpageEventArgs.
	/// </summary>
	public delegate void WebpageEventHandler( object sender, WebpageEventArgs e );

    public interface IWebsite : ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, ZalmeLin.Framework.DataSource.IStorableObject, System.IDisposable
    {
        event System.EventHandler ResetWebsitePreview;
        event ZalmeLin.TemplateManagement.Cms.WebpageEventHandler WebpageAdded;
        event ZalmeLin.TemplateManagement.Cms.WebpageEventHandler WebpageRemoved;
        ZalmeLin.TemplateManagement.ITemplate Template { get; }
        IRootWebpage RootPage { get; }
        ZalmeLin.TemplateManagement.TemplateInformation TemplateInformation { get; set; }
        ZalmeLin.Framework.MediaLibraryService.IMediaLibrary MediaLibrary { get; }
        /// <summary>
        /// Template has only a getter, so through this interface a website changes template only by
        /// calling ApplyTemplate.
        /// </summary>
        void ApplyTemplate( ZalmeLin.TemplateManagement.ITemplate templateToApply );
        string Name { get; }
        ZalmeLin.Framework.CmsService.IWebsitePath LocalPath { get; }
        ZalmeLin.Framework.CmsService.IWebsitePath PublishPath { get; }
        string WebsiteSearchDescription { get; }
        string WebsiteSearchKeywords { get; }
        string WebsiteSearchTitle { get; }
        ZalmeLin.Framework.FtpConnectionSettings FtpSettings { get; }
    }
}
