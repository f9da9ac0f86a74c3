/*
 * Tells the HTML editor that an anchor with a "uni-id-webpage" attribute is a WebpageHyperlink.
 */
using System;
using ZalmeLin.Framework.HtmlEditorService;

namespace ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector
{
	public class WebpageHyperlinkTypeResolver : IHyperlinkTypeResolver
	{
		#region IHyperlinkTypeResolver Members
		public Type HyperlinkType
		{
			get { return typeof(WebpageHyperlink); }
		}

		public bool IsAnchorCreatedByThisFactory(IHtmlAttributeCollection anchorAttributes)
		{
			return anchorAttributes.Contains(WebpageHyperlink.WebpageIdAttributeName);
		}
		#endregion
	}
}
