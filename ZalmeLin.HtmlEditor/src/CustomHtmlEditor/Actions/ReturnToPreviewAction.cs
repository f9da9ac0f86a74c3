/*
 * Gives the ReturnToPreview key a registered toolbar action so lookups succeed; running it makes
 * no editor call.
 */
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions
{
	public class ReturnToPreviewAction : AbstractToolBarAction
	{
		public ReturnToPreviewAction() 
			: base("ReturnToPreview")
		{
		}

		protected override void PerformExecute()
		{
		}
	}
}
