/*
 * Opens the editor's link prompt with the standard hyperlink task.
 */

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions
{
	public class InsertLinkAction : AbstractToolBarAction
	{
		public InsertLinkAction() : base(string.Empty)
		{}

		/// <summary>
		/// The action is registered and found under this key, while CommandName stays empty because
		/// the constructor passes string.Empty.
		/// </summary>
		public override string Key
		{
			get { return "CreateLink"; }
		}

		protected override void PerformExecute()
		{
			CurrentEditor.InsertLinkPrompt(FeatureSet.Features.HtmlFeatures.CreateStandartHyperlinkTask());
		}
	}
}
