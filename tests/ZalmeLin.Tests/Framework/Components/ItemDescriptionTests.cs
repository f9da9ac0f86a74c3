using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.Tests.Framework.Components
{
	/// <summary>
	/// A link of the link table pane (header, description, picture): a picture given to the link
	/// takes the place of the one from the pane's image list.
	/// </summary>
	[Collection("WinForms")]
	public class ItemDescriptionTests
	{
		[Fact]
		public void AGivenPictureIsShownInsteadOfTheImageListOne()
		{
			LinkTablePane pane = new LinkTablePane();
			ImageList icons = new ImageList();
			icons.Images.Add(new Bitmap(16, 16));
			pane.ImageList = icons;
			ItemDescription link = pane.CreateItemDescription();
			link.ImageIndex = 0;
			Bitmap picture = new Bitmap(32, 32);

			link.Image = picture;

			Assert.Same(picture, link.Image);
			Assert.Null(link.ImageList);
			Assert.Equal(-1, link.ImageIndex);
			link.Dispose();
			pane.Dispose();
			icons.Dispose();
			picture.Dispose();
		}
	}
}
