/*
 * Holds one step of image editing: a working image built by Create32argbCopy, a display copy
 * rendered at the current Size, and that copy's encoded byte size as text. Setting Size renders
 * the display copy again and measures it by encoding it with the state's image type into memory.
 * The state owns both bitmaps and disposes them on Dispose or finalization, unless DetachImage has
 * handed the working image to the caller. A state takes an image only once, through the
 * constructor's call to InitializeImage.
 */
using System;
using System.Drawing;
using System.IO;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat {
	
	public class ImageEditorState: IDisposable {
		
		/// <summary>
		/// Only stored; changing it does not render the display image again.
		/// </summary>
		private int adjustment;
		private Size size;
		private System.Drawing.Image imageToDisplay;
		private System.Drawing.Image image;
		private IImageType imageType;
		private string sizeOnDiskInformation = String.Empty;

		/// <summary>
		/// The requested size starts as the source size, so a source within the limit is shown at
		/// full size.
		/// </summary>
		public ImageEditorState(System.Drawing.Image image, IImageType imageType) {
			this.imageType = imageType;
			this.size = image.Size;
			
			InitializeImage(image);
		}

		~ImageEditorState() {
			Dispose();
		}

		public Image ImageToDisplay {
			get {
				return imageToDisplay;
			}
		}

		public int Adjustment {
			get {
				return adjustment;
			}
			set {
				adjustment = value;
			}
		}

		public virtual void Dispose() {
			ReleaseImage();
			ReleaseImageToDisplay();
			GC.SuppressFinalize(this);
		}

		private void ReleaseImage() {
			if(image != null) {
				image.Dispose();
				image = null;
			}
		}

		private void ReleaseImageToDisplay() {
			if(imageToDisplay != null) {
				imageToDisplay.Dispose();
				imageToDisplay = null;
			}
		}

		public virtual Size Size {
			get {
				return this.size;
			}
			set {
				if(this.size == value) {
					return;
				}
				this.size = value;
				UpdateImageToDisplay();
			}
		}

		public virtual string SizeOnDiskInformation {
			get { return sizeOnDiskInformation; }
		}

		public virtual PredefinedSize PredefinedSize {
			get { return PredefinedSize.GetPredefinedSizeBySize(this.Size); }
		}

		public System.Drawing.Image Image {
			get { return image; }
		}

		public virtual Size CalcPredefinedSize(PredefinedSize predefinedSize) {
			return predefinedSize.CalcSize(this.Size);
		}

		/// <summary>
		/// The clone builds its own working image from this state's image and copies the
		/// adjustment; assigning Size renders its preview again only if the size differs from the
		/// one InitializeImage left.
		/// </summary>
		public ImageEditorState CloneState() {
			ImageEditorState result = new ImageEditorState(this.image, this.imageType);
			result.adjustment = this.adjustment;
			result.Size = this.Size;
			return result;
		}

		/// <summary>
		/// Clearing the field keeps Dispose from disposing the returned image, so the caller owns
		/// it from then on; the display image is released here.
		/// </summary>
		public System.Drawing.Image DetachImage() {
			System.Drawing.Image result = this.image;
			ReleaseImageToDisplay();
			this.image = null;
			return result;
		}

		public void InitializeImage(Image newImage) {
			InitializeImage(newImage, this.size);
		}

		/// <summary>
		/// Throws if an image is already held, but size is stored before that check. A source wider
		/// or taller than MaxDimension is reduced when copied, and a requested size larger than the
		/// result in either axis falls back to the result's size.
		/// </summary>
		public void InitializeImage(Image newImage, Size size) {
			this.size = size;
		    
			if(image != null) {
				throw new InvalidOperationException("State already has image.");
			}

			if(newImage == null) {
				throw new ArgumentNullException("image");
			}

			if(newImage.Width > MediaImageConstraintCollection.MaxDimension ||
				newImage.Height > MediaImageConstraintCollection.MaxDimension ) {
				this.image = ImageTransformUtils.Create32argbCopy(newImage,MediaImageConstraintCollection.MaxDimension,false);
				if(this.size.Width > this.image.Width || this.size.Height > this.image.Height) {
					this.size = this.image.Size;
				}
			}
			else {
				this.image = ImageTransformUtils.Create32argbCopy(newImage);
			}
			UpdateImageToDisplay();
		}

		/// <summary>
		/// The fresh preview is encoded into a memory stream only to measure its length, which
		/// FileUtils.ConvertSize turns into display text; this cost is paid on every size change.
		/// </summary>
		private void UpdateImageToDisplay() {
			ReleaseImageToDisplay();
			this.imageToDisplay = ImageTransformUtils.Create32argbCopy(this.image, this.Size );
			using(MemoryStream stream = new MemoryStream()) {
				imageType.WriteImage(imageToDisplay, stream);
				sizeOnDiskInformation = ZalmeLin.Framework.CommonUtils.Files.FileUtils.ConvertSize(stream.Length);
			}
		}

		/// <summary>
		/// Needs an attached image. Sets the shared static PredefinedSize.Original to this image's
		/// longer side, which every reader of Original then sees.
		/// </summary>
		public void ApplyOriginalState() {
			PredefinedSize.SetOriginalSize(image.Size);
		}
	}
}
