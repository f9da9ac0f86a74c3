/*
 * Image editing actions each turn one ImageEditorState into a new one. Apply clones the incoming
 * state, records the size limit, runs CheckConditions and then DoApply on the clone, and returns
 * it. Pixel actions (hue, flips, negative, rotate) detach the clone's image, change or transform
 * it, and give it back through InitializeImage. Resize actions only set the clone's Size, and they
 * validate against the limit first.
 */
using System;
using System.Drawing;
using ZalmeLin.Framework;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.Actions {

	public abstract class AbstractImageAction {
		protected ImageEditorState newState;
		protected int maxDimension;

		/// <summary>
		/// CheckConditions runs before DoApply, so a ValidationException is thrown before the clone
		/// is changed and no state is returned.
		/// </summary>
		public ImageEditorState Apply(ImageEditorState state, int maxDimension) {
			newState = state.CloneState();
			this.maxDimension = maxDimension;
			CheckConditions();
			DoApply();
			return newState;
		}

		protected virtual void CheckConditions() {
		}

		protected abstract void DoApply();

		protected int MaxDimension {
			get { return maxDimension; }
		}
	}


	/// <summary>
	/// Keeps the requested adjustment as an absolute value in the state and applies only the
	/// difference from the state's current adjustment to the pixels.
	/// </summary>
	internal class AdjustImageAction : AbstractImageAction {
		private int adjustment;

		public AdjustImageAction(int adjustment) {
			this.adjustment = adjustment;
		}

		protected override void DoApply() {
			// Example: a current adjustment of 250 and a requested adjustment of 10 give (256 + 10
			// - 250) % 256 = 16. A current adjustment of 100 and a requested adjustment of 0 give
			// 156.
			int diff = (256 + adjustment - newState.Adjustment) % 256;
			newState.Adjustment = adjustment;
			// Both the detached image and the transformed copy are disposed when these blocks end.
			using(Image image = newState.DetachImage()) {
				using(Image transformedImage = ImageTransformUtils.HueTransform(image, diff)) {
					newState.InitializeImage(transformedImage);
				}
			}
		}
	}


	internal class FlipHorizontalAction : AbstractImageAction {
		protected override void DoApply() {
			using(System.Drawing.Image image = newState.DetachImage()) {
				image.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipX);
				newState.InitializeImage(image);
			}
		}
	}

	internal class FlipVerticalAction : AbstractImageAction {
		protected override void DoApply() {
			using(System.Drawing.Image image = newState.DetachImage()) {
				image.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipY);
				newState.InitializeImage(image);
			}
		}
	}

	internal class MakeNegativeAction : AbstractImageAction {

		protected override void DoApply() {
			using(Image image = newState.DetachImage()) {
				using(Image transformedImage = ImageTransformUtils.NegateTransform(image)) {
					newState.InitializeImage(transformedImage);
				}
			}
		}
	}

	/// <summary>
	/// Keeps the aspect ratio by deriving the width from the requested height.
	/// </summary>
	internal class ResizeByHeightImageAction : AbstractImageAction {
		private int height;

		public ResizeByHeightImageAction(int height) {
			this.height = height;
		}

		protected override void DoApply() {
			int width = CalcWidth();
			newState.Size = new System.Drawing.Size(width, height);
		}

		private int CalcWidth() {
			// Integer division truncates the result, and the width never drops below 2. For
			// example, an 800x600 image resized to height 300 gives 800 * 300 / 600 = 400.
			int width = (newState.Size.Width * height) / newState.Size.Height;
			width = width > 2 ? width : 2;
			return width;
		}

		protected override void CheckConditions() {
			base.CheckConditions();
			// The check uses CalcWidth on the same cloned size that DoApply later uses, so the
			// validated width is the width that gets applied.
			if(height > MaxDimension || CalcWidth() > MaxDimension) {
				throw new ValidationException(String.Format("Image dimension cannot be greater than {0}", MaxDimension));
			}
		}
	}

	internal class ResizeByWidthImageAction : AbstractImageAction {
		private int width;

		public ResizeByWidthImageAction(int width) {
			this.width = width;
		}

		protected override void DoApply() {
			int height = CalcHeight();
			newState.Size = new System.Drawing.Size(width, height);
		}

		protected override void CheckConditions() {
			base.CheckConditions();
			if(width > MaxDimension || CalcHeight() > MaxDimension) {
				throw new ValidationException(String.Format("Image dimension cannot be greater than {0}", MaxDimension));
			}
		}

		private int CalcHeight() {
			// For example, an 800x600 image resized to width 200 gives 600 * 200 / 800 = 150. The
			// height is truncated and kept at 2 or more.
			int height = (newState.Size.Height * width) / newState.Size.Width;
			height = height > 2 ? height : 2;
			return height;
		}
	}

	internal class RotateCwAction : AbstractImageAction {
		protected override void DoApply() {
			using(System.Drawing.Image image = newState.DetachImage()) {
				image.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);

				// A quarter turn swaps width and height, so the stored size is swapped to match
				// the rotated image.
				newState.InitializeImage(image, new System.Drawing.Size(newState.Size.Height, newState.Size.Width));
			}
		}
	}

	/// <summary>
	/// Sets both dimensions exactly, without keeping the aspect ratio and without the minimum of 2
	/// that the other resize actions apply.
	/// </summary>
	public class ResizeImageAction : AbstractImageAction {
		private int width;
		private int height;

		public ResizeImageAction(int width, int height) {
			this.width = width;
			this.height = height;
		}

		protected override void DoApply() {
			newState.Size = new System.Drawing.Size(width, height);
		}

		protected override void CheckConditions() {
			base.CheckConditions();
			if(width > MaxDimension || height > MaxDimension) {
				throw new ValidationException(String.Format("Image dimension cannot be greater than {0}", MaxDimension));
			}
		}
	}
}
