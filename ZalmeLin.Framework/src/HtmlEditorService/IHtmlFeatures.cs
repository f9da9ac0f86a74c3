/*
 * Declares HTML editor services: building hyperlinks from mshtml anchor elements, registering
 * hyperlink type resolvers, exposing href resolvers and attribute updaters, and creating standard
 * and media hyperlink selector tasks. The media selector task type can be set.
 */
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.HtmlEditorService{
	using System;
	using mshtml;

	public interface IHtmlFeatures{
		IHyperlink CreateHyperlink(IHTMLAnchorElement anchor, string htmlText);
		void RegistryHyperlinkTypeResolver(IHyperlinkTypeResolver typeResolver);

		IHrefResolverCollection HrefResolver{get;}
		IAttributesUpdaterCollection AttributesUpdater{get;}

		IHyperlinkSelectorTask CreateStandartHyperlinkTask();
		IHyperlinkSelectorTask CreateMediaHyperlinkTask();

		Type MediaHyperlinkSelectionTaskType {get; set;}
    }
}
