/*
 * Provides one shared list of ImageTypeDescriptor entries, filled by
 * EntityUtils.RestoreBuiltInEntity when the instance is first created. It builds IImageType
 * objects from these entries by file extension. When a decoded image is given and its actual
 * format matches the descriptor, the type also gets an ImageTypeInformation describing pixel
 * format, palette, alpha and animation.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.ImageTypes;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat {
	/// <summary>
	/// Summary description for ImageTypeFactory.
	/// </summary>
	public class ImageTypeFactory : ListEntityObject {

		private static ImageTypeFactory singletonInstance = null;

		public ImageTypeFactory() : base(typeof(ImageTypeDescriptor), false) {

		}

		public static ImageTypeFactory Instance {
			get {
				if(singletonInstance == null) {
					singletonInstance = new ImageTypeFactory();
					EntityUtils.RestoreBuiltInEntity(singletonInstance);
				}
				return singletonInstance;
			}
		}

		/// <summary>
		/// A .jpg file whose content decodes as PNG fails the GUID check and gets the descriptor's
		/// plain type with no information. Animation is judged on the first frame dimension only,
		/// where more than one frame means animated.
		/// </summary>
		public IImageType Create(Image image, string extension) {
			ImageTypeDescriptor descriptor = GetDescriptorByExtension(extension);
			if(descriptor.RawFormatGuidObject != image.RawFormat.Guid) {
				return descriptor.Create();
			}

			bool hasAlpha;
			Color alphaColor;
			ImageTransformUtils.GetAplhaColor(image, out hasAlpha, out alphaColor);
		
			FrameDimension dimension = new FrameDimension( image.FrameDimensionsList[0] );
			bool animated = image.GetFrameCount(dimension) > 1;

			ImageTypeInformation imageTypeInformation = new ImageTypeInformation(
				image.RawFormat, 
				image.PixelFormat, 
				image.Palette.Entries.Length, 
				hasAlpha, 
				alphaColor, 
				animated,
				extension);

            return descriptor.Create(imageTypeInformation);
		
		}

		public IImageType Create(string extension) {
		    return GetDescriptorByExtension(extension).Create();
		}

		/// <summary>
		/// Matching is exact against the lowercased extension, so descriptor extensions must be
		/// stored in lowercase; a null or unmatched extension gets the first descriptor.
		/// </summary>
		private ImageTypeDescriptor GetDescriptorByExtension(string extension) {
            if (extension != null)
            {
                extension = extension.ToLower();
                foreach (ImageTypeDescriptor descriptor in this)
                {
                    if (descriptor.Extension == extension)
                    {
                        return descriptor;
                    }
                }
            }
		    return this.DefaultTypeDescriptor;
		}

		private ImageTypeDescriptor DefaultTypeDescriptor {
			get {
				return (ImageTypeDescriptor)InternalGetItem(0);
			}
		}

	}
}
