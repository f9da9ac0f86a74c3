/*
 * Holds the editing state of one SmartImage: the image, an adjustment value, a cached predefined
 * size and a formatted size-on-disk string. Changing Size or calling UpdateImage replaces the
 * SmartImage through ModifyOriginalImage and then re-measures the on-disk size by saving the
 * original into memory. NullImageEditorState, shared as NullState, overrides each virtual member
 * to return null or empty values and to ignore writes. Callers can therefore hold a state object
 * before any image is loaded.
 */
using System;
using System.Drawing;
using System.IO;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.ImageEditor
{
	public class ImageEditorState : IDisposable
	{
		public static readonly int MaxDimension = 2048;
		public static readonly ImageEditorState NullState = new NullImageEditorState();

		private SmartImage smartImage = null;
		private int adjustment = 0;
		private PredefinedSize predefinedSize = null;
		private string sizeOnDiskInformation = string.Empty;

		protected ImageEditorState()
		{
		}

		/// <summary>
		/// The image is assigned first because UpdateImage reads Size through smartImage;
		/// UpdateImage then limits the original to MaxDimension and computes the on-disk size.
		/// </summary>
		public ImageEditorState(SmartImage image)
		{
			smartImage = image;
			UpdateImage(image.OriginalImage);
		}

		public virtual SmartImage SmartImage
		{
			get
			{
				return smartImage;
			}
		}

		public virtual int Adjustment
		{
			get
			{
				return adjustment;
			}

			set
			{
				adjustment = value;
			}
		}

		#region IDisposable Members

		public virtual void Dispose()
		{
		}

		#endregion

		public virtual bool IsReady
		{
			get
			{
				return smartImage != null;
			}
		}

		public virtual Size OriginalSize
		{
			get
			{
				return smartImage.OriginalSize;
			}
		}

		public virtual Size Size
		{
			get
			{
				return smartImage.Size;
			}

			// Setting an equal size does nothing and skips a re-encode; otherwise the cached
			// predefined size is cleared so that the getter derives it again from the new size.
			set
			{
				if (Size == value)
				{
					return;
				}

				smartImage = SmartImage.ModifyOriginalImage(value);
				predefinedSize = null;
				UpdateSizeOnDiskInformation();
			}
		}

		/// <summary>
		/// Builds the copy with the protected constructor, so UpdateImage never runs;
		/// predefinedSize stays null and sizeOnDiskInformation stays empty in the copy.
		/// </summary>
		public ImageEditorState CloneAllWoImage()
		{
			ImageEditorState result = new ImageEditorState();
			result.smartImage = smartImage;
			result.Adjustment = Adjustment;
			return result;
		}

		#region Image manipulation

		public virtual Image CurrentImage
		{
			get
			{
				return SmartImage.CurrentImage;
			}
		}

		public virtual void UpdateImage(Image image)
		{
			// The target size is the current size clamped on each axis separately: 3000x1000
			// becomes 2048x1000, and the aspect ratio is not corrected.
			Size newSize = new Size(Math.Min(Size.Width, MaxDimension), Math.Min(Size.Height, MaxDimension));
			// An image wider or taller than MaxDimension is replaced by the 32-bit ARGB copy that
			// Create32argbCopy produces with MaxDimension as its argument.
			if (image.Size.Width > MaxDimension || image.Size.Height > MaxDimension)
			{
				image = ImageTransformUtils.Create32argbCopy(image, MaxDimension, false);
			}

			smartImage = smartImage.ModifyOriginalImage(image, newSize);
			UpdateSizeOnDiskInformation();
		}

		/// <summary>
		/// Encodes the whole original into a throwaway memory stream only to measure its length, so
		/// each call costs a full save.
		/// </summary>
		private void UpdateSizeOnDiskInformation()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				SmartImage.SaveOriginal(stream);
				sizeOnDiskInformation = FileUtils.ConvertSize(stream.Length);
			}
		}

		public virtual Image CreateOriginalImageCopy()
		{
			return ImageTransformUtils.Create32argbCopy(smartImage.OriginalImage);
		}

		#endregion

		#region Predefined size behaviour

		public virtual PredefinedSize PredefinedSize
		{
			get
			{
				// Resolved lazily from the current size and cached until the Size setter clears
				// it; a size that matches no preset yields Custom.
				if (predefinedSize == null)
				{
					predefinedSize = ZalmeLin.ImageEditor.PredefinedSize.GetPredefinedSizeBySize(Size);
				}

				return predefinedSize;
			}
		}

		/// <summary>
		/// Size is assigned first because its setter clears the cache; the preset is stored
		/// afterwards. If CalcSize returns the unchanged size, the setter exits early but the
		/// preset is still stored.
		/// </summary>
		public virtual void SetPredefinedSize(PredefinedSize predefinedSize)
		{
			Size = predefinedSize.CalcSize(Size);
			this.predefinedSize = predefinedSize;
		}

		#endregion

		public virtual string SizeOnDiskInformation
		{
			get
			{
				return sizeOnDiskInformation;
			}
		}
	}

	internal class NullImageEditorState : ImageEditorState
	{
		public override SmartImage SmartImage
		{
			get
			{
				return null;
			}
		}

		#region IDisposable Members

		public override int Adjustment
		{
			get
			{
				return 0;
			}

			set
			{
			}
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		#endregion

		public override bool IsReady
		{
			get
			{
				return false;
			}
		}

		public override Size Size
		{
			get
			{
				return Size.Empty;
			}

			set
			{
			}
		}

		public override Image CurrentImage
		{
			get
			{
				return null;
			}
		}

		public override void UpdateImage(Image image)
		{
		}

		public override Image CreateOriginalImageCopy()
		{
			return null;
		}

		public override PredefinedSize PredefinedSize
		{
			get
			{
				return null;
			}
		}

		public override void SetPredefinedSize(PredefinedSize predefinedSize)
		{
		}

		public override Size OriginalSize
		{
			get
			{
				return Size.Empty;
			}
		}

		public override string SizeOnDiskInformation
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
