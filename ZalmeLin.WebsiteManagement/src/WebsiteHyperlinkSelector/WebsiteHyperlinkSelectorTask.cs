/*
 * The "page of this website" editor of the HTML editor's link dialog: it lists the active
 * website's pages and makes the link point at the chosen one.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector
{
	public class WebsiteHyperlinkSelectorTask : HyperlinkSelectorTask
	{
		public event EventHandler WebpageIdChanged;

		public WebsiteHyperlinkSelectorTask()
		{
			TaskTitle = "Link to a page of this website";
		}

		protected new WebpageHyperlink Hyperlink
		{
			get { return (WebpageHyperlink)base.Hyperlink; }
		}

		protected override Type SupportedHyperlinkType
		{
			get { return typeof(WebpageHyperlink); }
		}

		/// <summary>
		/// The pages of the active website, the home page first, each before its sub pages.
		/// </summary>
		public IList Webpages
		{
			get
			{
				ArrayList result = new ArrayList();
				Website website = WebsiteManager.Instance.ActiveWebsite;
				if (website != null && website.RootPage != null)
				{
					AddWebpages(result, website.RootPage);
				}
				return result;
			}
		}

		private static void AddWebpages(IList result, IWebpage page)
		{
			result.Add(page);
			foreach (IWebpage child in page.Children.LocalUserVisibleChildren)
			{
				AddWebpages(result, child);
			}
		}

		public string WebpageId
		{
			get { return Hyperlink == null ? string.Empty : Hyperlink.WebpageId; }
			set
			{
				Hyperlink.WebpageId = value;
				NotifyWebpageIdChanged();
			}
		}

		protected override void AfterHyperlinkChanged()
		{
			base.AfterHyperlinkChanged();
			if (HtmlEditorConfiguration != null)
			{
				Hyperlink.Context = HtmlEditorConfiguration.CmsGeneratorContext;
			}
			NotifyWebpageIdChanged();
		}

		public override void ValidateHyperlink()
		{
			base.ValidateHyperlink();
			if (StringUtils.IsEmpty(WebpageId))
			{
				throw new ValidationException("Select a page to link to.");
			}
		}

		private void NotifyWebpageIdChanged()
		{
			if (WebpageIdChanged != null)
			{
				WebpageIdChanged(this, EventArgs.Empty);
			}
		}
	}
}
