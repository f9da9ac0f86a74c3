/*
 * Declares attribute collections read from and written to mshtml anchor elements.
 */
using mshtml;

namespace ZalmeLin.Framework.HtmlEditorService{
	public interface IHyperlinkAttributeCollection : IHtmlAttributeCollection{
		void FromAnchor(IHTMLAnchorElement anchor);
		void ToAnchor(IHTMLElement anchor);
	}
}
