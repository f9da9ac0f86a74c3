/*
 * Represents an image media file: it loads the file into an Image, writes images back through the
 * file's IImageType, and caches the pixel size and image type. Size is refreshed through the base
 * class's out-of-date handling, which reloads the file in AfterOutOfDate. A file that cannot be
 * decoded yields a 32x32 placeholder bitmap and an image type chosen by extension only.
 */
using System;
using System.Drawing;
using System.IO;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat {
	
	/// <summary>
	/// Summary description for ImageModel.
	/// </summary>
	public class ImageModel : AbstractMediaModel, IImageModel {
		private static readonly Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ImageModel));

		private Size size;
		private IImageType imageType;

		public Size Size {
			get {
				CheckOutOfData();
				return this.size;
			}
			set {
				this.size = value;
			}
		}

		protected override void AfterOutOfDate() {
			base.AfterOutOfDate ();
			using(Image img = LoadImage()) {
				this.size = img.Size;
			}
		}

		/// <summary>
		/// ImageType may need to load the file, so it is resolved before the write stream is
		/// opened; CheckOutOfData runs after the write.
		/// </summary>
		public void SaveImage(Image image) {

			IImageType localImageType = ImageType;
			using(Stream s = MediaFileOwner.CreateWriteStream()) {
                localImageType.WriteImage(image, s);
			}
			
			CheckOutOfData();
		}

		/// <summary>
		/// On success the stream stays open, because an Image from Image.FromStream needs its
		/// stream for its whole lifetime.
		/// </summary>
		public Image LoadImage() {
			Stream stream = MediaFileOwner.CreateCopyReadStream();
			try {
				return Image.FromStream(stream);
			} catch(Exception e) {
				ImageModel.Logger.InfoException("Image corrupted", e);
				stream.Close();
				
				this.imageType = ImageTypeFactory.Instance.Create(this.MediaFileOwner.Extension);
				
				Image img = new Bitmap(32,32);
				using(System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img)) {
					g.FillRectangle( Brushes.White, 0,0,img.Size.Width,img.Size.Height);
					g.DrawRectangle( Pens.Red, 0,0,img.Size.Width - 1, img.Size.Height - 1);
					g.DrawLine(Pens.Red, 0,0,img.Size.Width - 1, img.Size.Height - 1);
					g.DrawLine(Pens.Red,img.Size.Width - 1, 0,0 , img.Size.Height - 1);
				}
				return img;
			}
		}


		/// <summary>
		/// The inner check keeps a type already set by the failure path of LoadImage.
		/// </summary>
		public IImageType ImageType {
			get {
				if(this.imageType == null) {
					using(Image loadedImage = LoadImage()) {
						if(this.imageType == null) {
							this.imageType = ImageTypeFactory.Instance.Create(loadedImage, MediaFileOwner.Extension);
						}
					}
				}
				return this.imageType;
			}
		}
	}
}
