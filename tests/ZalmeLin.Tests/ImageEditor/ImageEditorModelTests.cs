/*
 * ModelWithImage builds a bitmap with a red left half, wraps it in a SmartImage and sets it on a
 * new ImageEditorModel stored in the field. Dispose disposes the model's controls, so every test
 * has to call ModelWithImage first. The tests change the image through the size boxes, the task
 * bar or the rotate and negative commands, then check the size, pixels and undo state.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.ImageEditor;

namespace ZalmeLin.Tests.ImageEditor
{
	[Collection("WinForms")]
	public class ImageEditorModelTests : IDisposable
	{
		private ImageEditorModel model;

		public void Dispose()
		{
			model.MainArea.Dispose();
			((Control)model.RightTaskBarAsUiControl).Dispose();
		}

		private ImageEditorModel ModelWithImage(int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// Only the left width / 2 columns are painted red. The rest keeps the new bitmap's
				// initial pixels.
				g.FillRectangle(Brushes.Red, 0, 0, width / 2, height);
			}
			model = new ImageEditorModel();
			model.SmartImage = SmartImage.FromImage(bitmap, SmartImageType.Image);
			return model;
		}

		[Fact]
		public void ResizeByWidthKeepsTheAspectRatioAndUndoRestores()
		{
			ModelWithImage(800, 600);

			// Setting width 200 on an 800×600 image keeps the ratio: 600 × 200 / 800 = 150.
			model.ImageWidthBox = 200;

			Assert.Equal(new Size(200, 150), model.CurrentImage.Size);
			Assert.True(model.HasUndo);
			model.UndoLastChange();
			Assert.Equal(new Size(800, 600), model.CurrentImage.Size);
		}

		/// <summary>
		/// A width typed in the task bar's width box is applied when Return is pressed.
		/// </summary>
		[Fact]
		public void WidthTypedInTheTaskBarIsAppliedOnReturn()
		{
			ModelWithImage(800, 600);
			Control numWidth = ((Control)model.RightTaskBarAsUiControl).Controls.Find("numWidth", true)[0];

			numWidth.Text = "200";
			// OnKeyDown is protected, so it is invoked by reflection with Return to run the same
			// path a key press would.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(numWidth, new object[] { new KeyEventArgs(Keys.Return) });

			Assert.Equal(new Size(200, 150), model.CurrentImage.Size);
		}

		[Fact]
		public void TooLargeSizeIsRefusedWithItsMessage()
		{
			ModelWithImage(100, 50);

			ValidationException refused = Assert.Throws<ValidationException>(delegate { model.ImageHeightBox = 5000; });

			// The exception message names the 2048 limit, and the image stays 100×50.
			Assert.Contains("2048", refused.Message);
			Assert.Equal(new Size(100, 50), model.CurrentImage.Size);
		}

		[Fact]
		public void RotateAndNegativeChangePixelsAndRevertAllBringsTheOriginalBack()
		{
			ModelWithImage(10, 4);

			model.RotateImage();
			// Rotating 10×4 gives 4×10. Pixel (3,0) being red matches a clockwise turn, where it
			// comes from the original pixel (0,0).
			Assert.Equal(new Size(4, 10), model.CurrentImage.Size);
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap)model.CurrentImage).GetPixel(3, 0).ToArgb());
			model.MakeNegative();
			// The negative turns red (255,0,0) into cyan (0,255,255).
			Assert.Equal(Color.Cyan.ToArgb(), ((Bitmap)model.CurrentImage).GetPixel(3, 0).ToArgb());
			Assert.True(model.RevertAllChangesEnable);

			// RevertAllChanges restores the original size and pixels, after which
			// RevertAllChangesEnable is false.
			model.RevertAllChanges();

			Assert.Equal(new Size(10, 4), model.CurrentImage.Size);
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap)model.CurrentImage).GetPixel(0, 0).ToArgb());
			Assert.False(model.RevertAllChangesEnable);
		}
	}
}
