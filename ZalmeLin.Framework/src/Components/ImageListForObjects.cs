/*
 * Maps arbitrary objects to images in one ImageList so controls can show a per-object image by
 * index. SetImage stores or replaces an object's image and records its index in a hashtable;
 * GetImageIndex looks that index up. An object with no entry gets 0 when a default image exists,
 * or -1 otherwise. The constructors add any default image before other images, so it sits at index
 * 0.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace ZalmeLin.Framework.Components
{
	public class ImageListForObjects : IDisposable
	{
		#region constructors
		public ImageListForObjects() : this(new Size(64, 64)) {}
		/// <summary>
		/// Draws a green-bordered default of the given size and owns it, so Dispose frees it; a
		/// default passed to the other constructor is not disposed here.
		/// </summary>
		public ImageListForObjects(Size imageSize) : this(imageSize, null) {
			ownedDefaultImage = ImageListForObjects.CreateDefaultImage(imageSize);
			imageList.Images.Add(ownedDefaultImage);
			hasDefaultImage = true;
		}

		public ImageListForObjects(Size imageSize, Image defaultImage) {
			imageList = new ImageList();
			imageList.ImageSize = imageSize;			
			imageList.ColorDepth = ColorDepth.Depth32Bit;

			hasDefaultImage = defaultImage != null;
			if (hasDefaultImage) {
				imageList.Images.Add(defaultImage);
			}
		}

		private static Image CreateDefaultImage(Size size) {			
			Bitmap res = new Bitmap(size.Width, size.Height);			
			using (Graphics graph = Graphics.FromImage(res)) {
				graph.DrawRectangle(Pens.Green, 0, 0, 
					res.Width - 1, res.Height - 1);
			}
			return res;
		}
		#endregion 

		#region members
		private ImageList imageList = new ImageList();
		private Hashtable objToImageIndex = new Hashtable();
		private bool hasDefaultImage;
		private Image ownedDefaultImage;
		#endregion 


		public void Dispose() {
			if (imageList != null) {
				imageList.Dispose();
				imageList = null;
			}
			if (ownedDefaultImage != null) {
				ownedDefaultImage.Dispose();
				ownedDefaultImage = null;
			}

			objToImageIndex.Clear();
		}

		#region public methods
		public void SetImage(object obj, Image image) {
			if (image == null) {
				// A null image only drops the mapping; the image stays in the list, so other
				// objects' indexes do not shift.
				objToImageIndex.Remove(obj);
				return;
			}

			int imageIndex;			
			if (objToImageIndex.Contains(obj)) {
				imageIndex = (int)objToImageIndex[obj];								
				imageList.Images[imageIndex] = image;
			} else {
				// New images are appended, so the index is the count before adding: with 3 images
				// the new one gets index 3.
				imageIndex = imageList.Images.Count;
				imageList.Images.Add(image);
			}
			objToImageIndex[obj] = imageIndex;
		}

		public int GetImageIndex(object obj) {

			if (objToImageIndex.Contains(obj)) {
				return (int)objToImageIndex[obj];
			}

			return hasDefaultImage ? 0 : -1;
		}
		#endregion 

		#region properties

		public ImageList ImageList {
			get {
				return imageList;
			}
		}
		#endregion 

		public void Remove(object obj) {
			objToImageIndex.Remove(obj);
		}
	}
}
