 /*
  * Holds a picture together with a target size, a type and a format holder, and hands out a scaled
  * copy of it. The static FromStream and FromImage methods funnel into the private constructor,
  * and FromImage picks the format holder from the picture's own encoding. CurrentImage draws the
  * original once at the stored size and caches it, and SaveCurrent writes through that cache. The
  * ModifyOriginalImage overloads return new instances that reuse this format holder. When no new
  * picture is passed they also reuse this original Image object, so disposing either instance
  * releases the picture for both.
  */
 using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using ZalmeLin.Framework.AttachedImages.FormatHolders;
using ZalmeLin.Framework.AttachedImages.Exceptions;

namespace ZalmeLin.Framework.AttachedImages {
	/// <summary>
	/// SmartImage is an wrapper Class around an Image
	/// You can store size and type information with the SmartImage.
	/// The class uses an IFormatHolder instance to save the image in its format.
	/// </summary>
	public class SmartImage: IDisposable {
		
		/// <summary>
		/// Source of Size and ImageType; CurrentImage reads its Size each time it builds the scaled
		/// bitmap.
		/// </summary>
		private SmartImageInformation imageInformation;
		private Image originalImage;
		/// <summary>
		/// Stays null until CurrentImage is first read, and Dispose resets it to null.
		/// </summary>
		private Image currentImage = null;
		private IFormatHolder formatHolder;
		
		private SmartImage(SmartImageInformation smartImageInformation, Image originalImage, IFormatHolder formatHolder) {
			this.imageInformation = smartImageInformation;
			this.originalImage = originalImage;
			this.formatHolder = formatHolder;
			
			// An empty size means none was given, as in FromStream with only a type; the target
			// size then becomes the picture's own size, for example 640x480.
			if ( smartImageInformation.Size == Size.Empty) {
				smartImageInformation.Size = originalImage.Size;
			}
		}
		
		/// <summary>
		/// The current Size of the image.
		/// The size could be modified by program (compare to OriginalSize)
		/// </summary>
		public Size Size {
			get {
				return imageInformation.Size;
			}
		}
		
		internal SmartImageInformation GetSmartImageInformation() {
			return imageInformation;
		}
		
		/// <summary>
		/// Gets the original image.
		/// The image is unmodified
		/// </summary>
		public Image OriginalImage {
			get {
				return originalImage;
			}
		}
		
		/// <summary>
		/// Gets the format information 
		/// </summary>
		public IImageFormatInformation FormatInformation {
			get {
				return formatHolder.FormatInformation;
			}
		}
		
		
		/// <summary>
		/// Gets or Sets the Image Type
		/// </summary>
		public SmartImageType ImageType {
			get {
				return imageInformation.ImageType;
			}
			set {
				imageInformation.ImageType = value;
			}
		}
		
		/// <summary>
		/// Gets the current image (Bitmap) drawn from the original image in the current size.
		/// The image is created on the first call and cached for later calls.
		/// </summary>
		public Image CurrentImage {
			
			get {
				if (currentImage == null) {
					try 
					{
						//Use BitMaps because we can modify it (Image is readonly)
						//bitmap for best resizing
						currentImage = new Bitmap(Size.Width, Size.Height);
						using (Graphics g = Graphics.FromImage(currentImage)) {
							// Sets pixel units so the width and height given to DrawImage are
							// bitmap pixels.
							g.PageUnit = GraphicsUnit.Pixel;
							g.DrawImage(originalImage, 0, 0, Size.Width, Size.Height);
						}
						
						
					} catch  {
						throw;
					}
				}
				
				return currentImage;
			}
		}
		
		/// <summary>
		/// The size of the OriginalImage.
		/// This could not be modified by the program
		/// </summary>
		public Size OriginalSize {
			get {
				return originalImage.Size;
			}
		}
		
		/// <summary>
		/// Creates a new instance of type SmartImage with the new image 
		/// and a new image information. 
		/// The new image will get the same size as  newOriginalImage.
		/// </summary>
		/// <param name="newOriginalImage"></param>
		public SmartImage ModifyOriginalImage(Image newOriginalImage) {
			return ModifyOriginalImage(newOriginalImage, newOriginalImage.Size);
		}
		
		/// <summary>
		/// Creates a new instance of type SmartImage with the original image in a new size.
		/// </summary>
		/// <param name="newSize"></param>
		public SmartImage ModifyOriginalImage(Size newSize) {
			return ModifyOriginalImage(originalImage, newSize);
		}
		
		/// <summary>
		/// The method creates a copy from the class with the SmartImageInformation with ModifiedSize.
		/// </summary>
		/// <param name="newOriginalImage">The new original image</param>
		/// <param name="newSize">The new Size</param>
		public SmartImage ModifyOriginalImage(Image newOriginalImage, Size newSize) {

			// A fresh information object keeps the new size from touching this instance. The copy
			// starts with an empty cache and keeps the current ImageType.
			return new SmartImage(new SmartImageInformation(newSize, imageInformation.ImageType), newOriginalImage, formatHolder);
		}
		
		
		/// <summary>
		/// Creates a new Image
		/// </summary>
		/// <param name="stream">The stream</param>
		/// <param name="info">The image information</param>
		/// <exception cref="CannotCreateImageException">Image could not be created. Possibly the stream contained not enough data :(</exception>
		public static SmartImage FromStream(Stream stream, SmartImageInformation info) {
			// The inner catch wraps only decoding failures in CannotCreateImageException. The
			// outer catch also covers a failure inside FromImage and releases the decoded picture
			// before rethrowing. GDI+ expects the stream to stay open for the whole life of an
			// Image loaded from it.
			Image orginalImage = null;
			try {
				try {
          	  		orginalImage = Image.FromStream(stream);
				} catch (Exception e) {
					throw new CannotCreateImageException(e);
				}
				
            	return FromImage(orginalImage, info);
			} catch {
				if (orginalImage != null) {
					orginalImage.Dispose();
					orginalImage = null;
				}
				throw;
			}
          	
		}
		
		/// <summary>
		/// Creates a new Image
		/// </summary>
		/// <param name="stream">The stream</param>
		/// <param name="type">The image type</param>
		/// <exception cref="CannotCreateImageException">Image could not be created. Possibly the stream contained not enough data :(</exception>
		public static SmartImage FromStream(Stream stream, SmartImageType type) {	
			return FromStream(stream, new SmartImageInformation(Size.Empty, type));
		}
		
		/// <summary>
		/// Creates a SmartImage Instance from an Image with the given type
		/// </summary>
		public static SmartImage FromImage(Image originalImage, SmartImageType type) {
			// Passes the picture's size explicitly, with the same result as passing an empty size
			// to the constructor.
			return FromImage(originalImage, new SmartImageInformation(originalImage.Size, type));
		}
		
		
		/// <summary>
		/// Creates a SmartImage Instance from an Image with the default type
		/// </summary>
		public static SmartImage FromImage(Image originalImage) {
			return FromImage(originalImage, SmartImageType.Default);
		}
		
		/// <summary>
		/// Creates a SmartImage Instance from an Image
		/// </summary>
		/// <remarks>
		/// This method will create a instance with a format holder matching the format of the image.
		/// </remarks>
		public static SmartImage FromImage(Image originalImage, SmartImageInformation info) {
			// The holder is chosen only here. Copies made with ModifyOriginalImage keep it even
			// when they get a picture in a different format.
			IFormatHolder formatHolder = FormatHolderFactory.Create(ImageFormatInformation.FromImage(originalImage)); 
			
		
			return new SmartImage(info, originalImage, formatHolder);
		}
		
		/// <summary>
		/// Save the Original Image to the stream
		/// </summary>
		/// <param name="stream"></param>
		public void SaveOriginal(Stream stream) {
			// Writes the unscaled original and never creates the cached scaled bitmap.
			formatHolder.SaveImage(originalImage, stream);
		}
		
		/// <summary>
		/// Save the Image (Original Image with the modifications) to the stream
		/// </summary>
		/// <param name="stream"></param>
		/// <seealso cref="SaveOriginal(Stream)"/>
		public void SaveCurrent(Stream stream) {
			// Reading CurrentImage builds and caches the scaled bitmap if this is its first use.
			formatHolder.SaveImage(CurrentImage, stream);
		}
		
		
		
		
		/// <summary>
		/// Releases the original and the current image.
		/// </summary>
		public void Dispose() {			
			// Setting each field to null after disposing makes a second Dispose call do nothing.
			if (currentImage != null) {
				currentImage.Dispose();
				currentImage = null;
			}
			if (originalImage != null) {
				originalImage.Dispose();
				originalImage = null;
			}
		}
	}
}
