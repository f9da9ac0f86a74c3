/*
 * Declares a hyperlink model initialized from an mshtml anchor and text, then validated, written
 * back with ToAnchor, or given another hyperlink's text values.
 */
using mshtml;

namespace ZalmeLin.Framework.HtmlEditorService {
	public interface IHyperlink{
		void Initialize(IHTMLAnchorElement anchor, string text, bool isTextHyperlink);
		bool IsTextHyperlink{get;}
        string Text{get; set;}
        string Href {get;}
        void Validate();
		void ToAnchor(IHTMLAnchorElement anchor);
		void CopyTextValuesFrom(IHyperlink hyperlink);
	}
}
