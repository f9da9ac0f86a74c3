using Xunit;
using ZalmeLin.PatchManagement.Patches.UniWebsite;

namespace ZalmeLin.Tests.Integration
{
	/// <summary>
	/// The patch of older websites: a src into the old image catalogue becomes the media file id.
	/// </summary>
	public class ConvertSrcToMediaFileIdTests
	{
		[Fact]
		public void ImageCatalogueSourcesBecomeMediaFileIdsAndOtherSourcesStay()
		{
			string html = new CategoryConvertOperation().ConvertText(
				"<p>Our <b>shop</b><img src=\"images\\Logo.png\" alt=\"logo\"><img src=\"http://example.org/a.png\"></p>");

			Assert.Contains("src=\"Logo.png\"", html);
			Assert.Contains("alt=\"logo\"", html);
			Assert.Contains("src=\"http://example.org/a.png\"", html);
			Assert.Contains("<b>shop</b>", html);
			Assert.DoesNotContain("<html", html);
		}
	}
}
