/*
 * Declares a resolver that tells whether anchor attributes belong to its hyperlink type.
 */
using System;

namespace ZalmeLin.Framework.HtmlEditorService{
	public interface IHyperlinkTypeResolver{
		Type HyperlinkType{get;}
		bool IsAnchorCreatedByThisFactory(IHtmlAttributeCollection anchorAttributes);
	}
}
