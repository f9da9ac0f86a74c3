/*
 * Exercises a media library kept on disk through MediaLibraryFeatures: adding files, reloading,
 * removing inside transactions, moving its storage and making thumbnails. Each test builds its own
 * library in a fresh temporary website folder and writes its source files to a second fresh
 * folder. Files reach the library through Add, which opens and closes an editing scope around each
 * AddNew. A reload goes through LoadMediaLibrary on the same website folder after the first
 * library is disposed, so what is checked after it is what the library left on disk.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement;
using ZalmeLin.MediaLibraryManagement.Formats.AudioFormat;
using ZalmeLin.MediaLibraryManagement.Formats.DocumentFormat;
using ZalmeLin.MediaLibraryManagement.Formats.FlashFormat;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat;
using ZalmeLin.MediaLibraryManagement.Formats.UnknownFormat;
using ZalmeLin.MediaLibraryManagement.Formats.VideoFormat;

namespace ZalmeLin.Tests.MediaLibrary
{
	/// <summary>
	/// Shares the xUnit collection with the usage tests so they run one after another, not in
	/// parallel, because Install resets the program-wide FeatureSet.
	/// </summary>
	[Collection("EditFlow")]
	public class MediaLibraryTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so each test installs the features again and
		/// gets two new empty folders.
		/// </summary>
		private MediaLibraryFeatures features = MediaLibraryTestFeatures.Install();
		private string websiteFolder = MediaLibraryTestFeatures.NewWebsiteFolder();
		private string sourceFolder = MediaLibraryTestFeatures.NewWebsiteFolder();

		/// <summary>
		/// The content need not match the extension: the first test adds files holding only "x" and
		/// still gets audio, video and Flash models.
		/// </summary>
		private string SourceFile(string name, string text)
		{
			string path = Path.Combine(sourceFolder, name);
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>
		/// Writes a solid red bitmap in the given encoding, so thumbnails made from it can be
		/// checked by pixel colour.
		/// </summary>
		private string SourceImage(string name, int width, int height, ImageFormat format)
		{
			string path = Path.Combine(sourceFolder, name);
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.Red);
				}
				bitmap.Save(path, format);
			}
			return path;
		}

		/// <summary>
		/// The scope's Dispose runs after AddNew has returned the file, so each file is added under
		/// a scope that is closed again before the test goes on.
		/// </summary>
		private IMediaFile Add(IMediaLibrary library, string path)
		{
			using (IMediaLibraryEditingScope scope = library.CreateEditingScope())
			{
				return scope.Files.AddNew(path);
			}
		}

		[Fact]
		public void AddedFilesGetTheModelOfTheirFormatAndAUniqueName()
		{
			IMediaLibrary library = features.CreateMediaLibrary(websiteFolder);

			// The two names differ only in case and collide: "Logo.PNG" is stored as "logo.png",
			// and the second "logo.png" then gets the suffix "_1", giving "logo_1.png" in the
			// MediaFiles folder.
			IMediaFile image = Add(library, SourceImage("Logo.PNG", 40, 20, ImageFormat.Png));
			IMediaFile second = Add(library, SourceImage("logo.png", 10, 10, ImageFormat.Png));

			Assert.IsType<ImageModel>(image.MediaModel);
			// The image model reads the real pixel size, 40 by 20, from the saved PNG.
			Assert.Equal(new Size(40, 20), ((IImageModel)image.MediaModel).Size);
			Assert.IsType<DocumentModel>(Add(library, SourceFile("terms.txt", "Terms")).MediaModel);
			Assert.IsType<AudioModel>(Add(library, SourceFile("jingle.mp3", "x")).MediaModel);
			Assert.IsType<VideoModel>(Add(library, SourceFile("clip.avi", "x")).MediaModel);
			Assert.IsType<FlashModel>(Add(library, SourceFile("intro.swf", "x")).MediaModel);
			// An extension with no known format gets the unknown model, whose format id is checked
			// below.
			IMediaFile other = Add(library, SourceFile("data.xyz", "x"));
			Assert.IsType<UnknownModel>(other.MediaModel);
			Assert.Equal("mfd_unknown", other.MediaModel.Format.Id);
			Assert.Equal("logo.png", image.Name);
			Assert.Equal("logo_1.png", second.Name);
			Assert.True(File.Exists(Path.Combine(Path.Combine(websiteFolder, "MediaFiles"), "logo_1.png")));
		}

		[Fact]
		public void ALoadedLibraryTakesInStrayFilesAndDropsUnusedEntriesWithoutAFile()
		{
			IMediaLibrary created = features.CreateMediaLibrary(websiteFolder);
			IMediaFile kept = Add(created, SourceFile("kept.txt", "kept"));
			IMediaFile lost = Add(created, SourceFile("lost.txt", "lost"));
			// The library is disposed before its folder is changed, so the load below sees the
			// files as they are left on disk.
			created.Dispose();
			// One entry loses its file and a file nobody added appears; the load is expected to
			// drop the first entry and take in the second.
			File.Delete(lost.LocalPath);
			File.WriteAllText(Path.Combine(Path.Combine(websiteFolder, "MediaFiles"), "stray.txt"), "stray");

			ZalmeLin.MediaLibraryManagement.MediaLibrary loaded = (ZalmeLin.MediaLibraryManagement.MediaLibrary)features.LoadMediaLibrary(websiteFolder);

			Assert.True(loaded.Files.Exists(kept.Id));
			Assert.False(loaded.Files.Exists(lost.Id));
			Assert.True(loaded.Files.ExistsWithName("stray.txt"));
			// A library that was never moved loads with the embedded location.
			Assert.Equal(LocationMode.Embedded, loaded.Location.Mode);
		}

		[Fact]
		public void ARemovedFileIsDeletedOnCommitAndKeptOnRollback()
		{
			IMediaLibrary library = features.CreateMediaLibrary(websiteFolder);
			IMediaFile kept = Add(library, SourceFile("kept.txt", "kept"));
			IMediaFile removed = Add(library, SourceFile("removed.txt", "removed"));
			// The path is read while the file still belongs to the library.
			string removedPath = removed.LocalPath;

			// Disposed without Commit, so removing the kept file is rolled back and the file stays
			// on disk.
			using (IMediaLibraryTransaction transaction = library.CreateTransaction())
			{
				transaction.Files.Remove(kept);
			}
			// This removal is committed, so the file is deleted, and after the reload its entry is
			// gone too.
			using (IMediaLibraryTransaction transaction = library.CreateTransaction())
			{
				transaction.Files.Remove(removed);
				transaction.Commit();
			}

			Assert.True(File.Exists(kept.LocalPath));
			Assert.False(File.Exists(removedPath));
			library.Dispose();
			ZalmeLin.MediaLibraryManagement.MediaLibrary loaded = (ZalmeLin.MediaLibraryManagement.MediaLibrary)features.LoadMediaLibrary(websiteFolder);
			Assert.True(loaded.Files.Exists(kept.Id));
			Assert.False(loaded.Files.Exists(removed.Id));
		}

		[Fact]
		public void TheLibraryMovesItsFilesToAnAbsoluteFolderAndBack()
		{
			IMediaLibrary library = features.CreateMediaLibrary(websiteFolder);
			Add(library, SourceFile("terms.txt", "terms"));
			string embedded = Path.Combine(Path.Combine(websiteFolder, "MediaFiles"), "terms.txt");
			string absoluteFolder = MediaLibraryTestFeatures.NewWebsiteFolder();

			// Moves the files out of the embedded MediaFiles folder into absoluteFolder; the
			// reload then reports that location.
			library.MoveTo(features.CreateAbsoluteLocation(absoluteFolder));
			library.Dispose();
			IMediaLibrary loaded = features.LoadMediaLibrary(websiteFolder);

			Assert.Equal(LocationMode.AbsoluteFolder, loaded.Location.Mode);
			Assert.Equal(absoluteFolder, loaded.Location.FilesPath);
			Assert.True(File.Exists(Path.Combine(absoluteFolder, "terms.txt")));
			Assert.False(File.Exists(embedded));

			// CreateEmbededLocation takes the library itself; moving there puts the file back
			// under the website folder and takes it out of the absolute folder.
			loaded.MoveTo(features.CreateEmbededLocation(loaded));

			Assert.Equal(LocationMode.Embedded, loaded.Location.Mode);
			Assert.True(File.Exists(embedded));
			Assert.False(File.Exists(Path.Combine(absoluteFolder, "terms.txt")));
		}

		[Fact]
		public void AModelWhoseFileIsMissingIsOutOfDateAndGetsAnEmptyFile()
		{
			IMediaLibrary library = features.CreateMediaLibrary(websiteFolder);
			IMediaFile document = Add(library, SourceFile("terms.txt", "terms"));
			AbstractMediaModel model = (AbstractMediaModel)document.MediaModel;
			// Records the file's current state, so IsOutOfDate starts false and turns true once
			// the file is deleted.
			model.CheckOutOfData();
			Assert.False(model.IsOutOfDate);
			File.Delete(document.LocalPath);

			Assert.True(model.IsOutOfDate);
			// After the check, a zero-length file is expected at LocalPath, so a missing file is
			// replaced by an empty one.
			Assert.Equal(0, new FileInfo(document.LocalPath).Length);
		}

		[Fact]
		public void AnImageFileThatCannotBeReadKeepsItsContentWhenItsThumbnailIsMade()
		{
			IMediaLibrary library = features.CreateMediaLibrary(websiteFolder);
			// A .jpg holding text: the file is treated as an image by its extension, but its
			// content cannot be decoded.
			IMediaFile image = Add(library, SourceFile("scan.jpg", "not a picture"));

			// Even so, a thumbnail of the factory's size comes back, and the source file is left
			// as it was.
			using (Image thumbnail = image.CreateThumbnail())
			{
				Assert.Equal(library.ThumbnailFactory.ThumbnailSize, thumbnail.Size);
			}

			Assert.Equal("not a picture", File.ReadAllText(image.LocalPath));
		}

		[Fact]
		public void ThumbnailsAreMadeInTheBackgroundImagesScaledIntoTheSquare()
		{
			IMediaLibrary library = features.CreateMediaLibrary(websiteFolder);
			// The collection gets one image and one document, then a blank image list before the
			// background update starts, so each thumbnail has a slot to fill.
			MediaThumbnailCollection thumbnails = new MediaThumbnailCollection(library);
			MediaThumbnail image = new MediaThumbnail();
			image.File = Add(library, SourceImage("photo.png", 200, 100, ImageFormat.Png));
			thumbnails.Add(image);
			MediaThumbnail document = new MediaThumbnail();
			document.File = Add(library, SourceFile("terms.txt", "terms"));
			thumbnails.Add(document);
			thumbnails.CreateBlankImageList();
			int changed = 0;
			// Subscribed before BeginThumbnailsUpdating so no ThumbnailChanged event is missed;
			// one event is expected per thumbnail.
			thumbnails.ThumbnailChanged += delegate { changed++; };

			thumbnails.BeginThumbnailsUpdating(null);
			// Polls up to 100 times at 100 ms, about 10 seconds, for both thumbnails.
			for (int wait = 0; changed < 2 && wait < 100; wait++)
			{
				System.Threading.Thread.Sleep(100);
			}

			Assert.Equal(2, changed);
			Bitmap thumbnail = (Bitmap)thumbnails.ImageList.Images[image.ImageIndex];
			Assert.Equal(library.ThumbnailFactory.ThumbnailSize, thumbnail.Size);
			// The 200 by 100 photo scaled into the square keeps its 2:1 shape, so the centre is
			// red while a pixel near the top lies outside the picture and stays fully transparent.
			Assert.Equal(Color.Red.ToArgb(), thumbnail.GetPixel(48, 48).ToArgb());
			Assert.Equal(0, thumbnail.GetPixel(48, 10).A);
		}
	}
}
