/*
 * Opens the editor's link prompt with the standard hyperlink task.
 */
using Microsoft.mshtml;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.FeatureSet.Features;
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
			CurrentEditor.InsertLinkPrompt(HtmlFeatures.CreateStandartHyperlinkTask());
		}
	}
}
