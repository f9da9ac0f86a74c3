/*
 * Owner is a minimal image owner that carries only an id and the catalogue. The test copies the
 * repository's blank Images.xml into a new website folder and creates an images subfolder. It
 * adds, edits and copies an image, then rolls back a removal. Finally it opens a second
 * ImageCatalogue on the same folder, checking that the committed changes were written to disk.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.ImageEditor;
using ZalmeLin.Tests.Integration;
using ZalmeLin.Tests.MediaLibrary;

namespace ZalmeLin.Tests.ImageEditor
{
	[Collection("WinForms")]
	public class ImageCatalogueTests
	{
		private class Owner : IAttachedImagesOwner
		{
			private string id;
			private IImageCatalogue catalogue;

			public Owner(string id, IImageCatalogue catalogue)
			{
				this.id = id;
				this.catalogue = catalogue;
			}

			public string AttachedResourcesOwnerId { get { return id; } }
			public IImageCatalogue ImageCatalogue { get { return catalogue; } }
			/// <summary>
			/// The owner reports no used images, rewrites no references and has nothing to release.
			/// </summary>
			public IList UsedImagesIds { get { return new ArrayList(); } }
			public string RefreshMediaReferences(string text) { return text; }
			public void ReleaseUnusedAttachedResources() { }
		}

		/// <summary>
		/// Returns a blank PNG of the given width and height 10. The stream is rewound to 0 before
		/// it is read, otherwise reading starts at the end.
		/// </summary>
		private static SmartImage Picture(int width)
		{
			MemoryStream png = new MemoryStream();
			new Bitmap(width, 10).Save(png, ImageFormat.Png);
			png.Position = 0;
			return SmartImage.FromStream(png, SmartImageType.Image);
		}

		[Fact]
		public void ImagesAddedEditedAndCopiedAreKeptAndARolledBackRemovalIsUndone()
		{
			MediaLibraryTestFeatures.Install();
			string folder = MediaLibraryTestFeatures.NewWebsiteFolder();
			// As ImageCatalogue.CreateNew does from the program's blank image catalogue.
			File.Copy(LocalServer.FindRepositoryFile("AppData/BlankImageCatalogue/Images.xml"), Path.Combine(folder, "Images.xml"));
			Directory.CreateDirectory(Path.Combine(folder, "images"));
			ImageCatalogue catalogue = new ImageCatalogue(folder);
			Owner page = new Owner("page-1", catalogue);

			catalogue.BeginTransaction();
			string id = catalogue.AddImage(page, Picture(40), "logo.png");
			catalogue.EditImage(id, Picture(30));
			catalogue.CommitTransaction();
			// CreateCopy runs outside any transaction, for another owner, and must return a new
			// id.
			string copy = catalogue.CreateCopy(new Owner("page-2", catalogue), id);

			catalogue.BeginTransaction();
			catalogue.RemoveImage(id);
			// Rolling back brings back the image removed inside the transaction.
			catalogue.RollbackTransaction();

			ImageCatalogue reopened = new ImageCatalogue(folder);
			Assert.True(reopened.Exists(id));
			Assert.True(reopened.Exists(copy));
			Assert.NotEqual(id, copy);
			// A width of 30 shows that the edit inside the committed transaction replaced the
			// 40-wide picture.
			Assert.Equal(30, reopened.GetImageSize(id).Width);
		}
	}
}
