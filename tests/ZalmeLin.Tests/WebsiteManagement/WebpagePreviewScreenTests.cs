using Xunit;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.WebsiteManagement.WebpagePreview;

namespace ZalmeLin.Tests.WebsiteManagement
{
	[Collection("EditFlow")]
	public class WebpagePreviewScreenTests
	{
		/// <summary>
		/// The pages editor keeps its page preview while the fonts and colours screen starts one of
		/// its own: a shared screen would end the first preview and, with it, the fonts screen.
		/// </summary>
		[Fact]
		public void EachPagePreviewStartGetsItsOwnScreen()
		{
			TaskContext pagesEditorPreview = new TaskContext(typeof(WebpagePreviewTask), null, null, null, null);
			TaskContext fontsScreenPreview = new TaskContext(typeof(WebpagePreviewTask), null, null, null, null);

			Assert.NotSame(pagesEditorPreview.TaskUi, fontsScreenPreview.TaskUi);
		}
	}
}
