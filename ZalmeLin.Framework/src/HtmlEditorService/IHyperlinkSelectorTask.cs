/*
 * Declares a task that edits one hyperlink: it creates blank ones, checks whether a hyperlink
 * suits it, and validates the current one.
 */
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.CmsService;

namespace ZalmeLin.Framework.HtmlEditorService{
	public interface IHyperlinkSelectorTask:ITask{
		IHyperlink Hyperlink { get; set;}
		void ValidateHyperlink();
		bool IsAppropriateHyperlink(IHyperlink hyperlink);
		IHyperlink CreateBlankHyperlink();
	}
}
