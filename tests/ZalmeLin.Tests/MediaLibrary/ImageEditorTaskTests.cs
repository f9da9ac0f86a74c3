/*
 * Edits a media library image through the image editor task and checks what it saves. The
 * constructor installs the media test features, creates a library in a new website folder and adds
 * a 40 by 20 PNG inside an editing scope. The PNG is blue, with a red strip over its first 10
 * columns. Edit builds the editor data for one usage and starts the task modally, running the
 * test's action while the editor is open. Load then reads the saved image back from a copy stream
 * so its size and pixels can be checked.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat;
using ZalmeLin.Tests.Framework;
using ZalmeLin.Tests.Framework.EditFlow;

namespace ZalmeLin.Tests.MediaLibrary
{
	[Collection("EditFlow")]
	public class ImageEditorTaskTests
	{
		private MediaLibraryFeatures features = MediaLibraryTestFeatures.Install();
		private IMediaLibrary library;
		private IMediaFile image;

		public ImageEditorTaskTests()
		{
			library = features.CreateMediaLibrary(MediaLibraryTestFeatures.NewWebsiteFolder());
			string path = Path.Combine(MediaLibraryTestFeatures.NewWebsiteFolder(), "photo.png");
			using (Bitmap bitmap = new Bitmap(40, 20))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.Blue);
					// The red strip marks the left edge, so after a rotation it shows which edge
					// that side turned to.
					g.FillRectangle(Brushes.Red, 0, 0, 10, 20);
				}
				bitmap.Save(path, ImageFormat.Png);
			}
			using (IMediaLibraryEditingScope scope = library.CreateEditingScope())
			{
				image = scope.Files.AddNew(path);
			}
		}

		private delegate void EditAction(ImageEditorTask task);

		/// <summary>
		/// Edits the owner's usage of the image in the image editor, the way the media editor starts it,
		/// inside the owner's library transaction, and closes it with OK.
		/// </summary>
		private MediaEditorData Edit(IMediaOwner owner, IMediaUsage usage, EditAction action)
		{
			RootTask root = TaskFlowTests.StartRootTask();
			MediaEditorDataBuilder builder = new MediaEditorDataBuilder(owner);
			builder.MediaUsageId = usage.Id;
			MediaEditorData data = builder.Result();
			ImageEditorTask task = new ImageEditorTask();
			using (IMediaLibraryEditingScope scope = library.CreateEditingScope())
			{
				// StartModalTask returns only when the editor closes, so the action goes to a
				// timer-driven answerer that runs it while the editor is open.
				Timer timer = Dialogs.AnswerDialog(delegate { action(task); });
				Assert.Equal(TaskResult.Finished, TaskManager.StartModalTask(task, data));
				timer.Dispose();
			}
			// The root task is cancelled after each edit, so the next edit starts under a new one.
			root.Cancel();
			return data;
		}

		private IMediaUsage NewUsage(IMediaOwner owner)
		{
			using (IMediaLibraryEditingScope scope = library.CreateEditingScope())
			{
				return image.Usages.AddNew(owner);
			}
		}

		private static Bitmap Load(IMediaFile file)
		{
			using (Stream stream = file.CreateCopyReadStream())
			{
				return new Bitmap(stream);
			}
		}

		[Fact]
		public void ARotatedNegativeIsWrittenBackToTheImageFile()
		{
			TestMediaOwner owner = new TestMediaOwner("page_1", library);

			Edit(owner, NewUsage(owner), delegate(ImageEditorTask task)
			{
				task.RotateImage();
				task.MakeNegative();
			});

			using (Bitmap saved = Load(image))
			{
				Assert.Equal(new Size(20, 40), saved.Size);
				// A clockwise quarter turn moves the red strip from the left edge to the top 10
				// rows of the 20 by 40 result. The negative turns red into cyan and blue into
				// yellow, so (10,5) is cyan and (10,30) is yellow.
				Assert.Equal(Color.Cyan.ToArgb(), saved.GetPixel(10, 5).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), saved.GetPixel(10, 30).ToArgb());
			}
			Assert.Equal(new Size(20, 40), ((IImageModel)image.MediaModel).Size);
		}

		[Fact]
		public void ResizingAnImageSharedWithAnotherOwnerEditsACopy()
		{
			TestMediaOwner owner = new TestMediaOwner("page_1", library);
			IMediaUsage usage = NewUsage(owner);
			// A second owner's usage makes the image shared.
			NewUsage(new TestMediaOwner("page_2", library));

			MediaEditorData data = Edit(owner, usage, delegate(ImageEditorTask task)
			{
				// A width of 20 gives 20 by 10, because the height follows the 40 by 20 ratio.
				task.ImageWidthBox = 20;
			});

			// The edited usage now points at a new file, and the original keeps its 40 by 20 size.
			Assert.NotSame(image, data.MediaUsage.File);
			Assert.Equal(new Size(20, 10), ((IImageModel)data.MediaUsage.File.MediaModel).Size);
			using (Bitmap original = Load(image))
			{
				Assert.Equal(new Size(40, 20), original.Size);
			}
		}

		[Fact]
		public void ATooLargeWidthLeftByTabShowsTheMessageAndTheEditorKeepsTheSize()
		{
			TestMediaOwner owner = new TestMediaOwner("page_1", library);

			Edit(owner, NewUsage(owner), delegate(ImageEditorTask task)
			{
				Control width = Dialogs.FindControl(task, "numWidth");
				ContainerControl window = (ContainerControl)width.GetContainerControl();
				window.ActiveControl = width;
				// 800400 is above the 2048 limit that the message names.
				width.Text = "800400";
				using (DialogTests.DialogAnswerer answerer = new DialogTests.DialogAnswerer(DialogResult.OK, null))
				{
					// Moving focus on, as Tab does, leaves the box and starts its check, and the
					// answerer collects the message and closes it with OK.
					window.SelectNextControl(width, true, true, true, true);
					Assert.Equal("Image dimension cannot be greater than 2048", Assert.Single(answerer.Messages));
				}
				Assert.True(task.IsAlive);
				// The editor stays open and the width goes back to 40.
				Assert.Equal(40, task.ImageWidthBox);
				Assert.Equal("40", width.Text);
			});

			using (Bitmap saved = Load(image))
			{
				// The file keeps its size after the editor closes.
				Assert.Equal(new Size(40, 20), saved.Size);
			}
		}
	}
}
