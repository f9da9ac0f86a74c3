/*
 * Describes an image type by a raw format GUID string, an implementing class name and a file
 * extension. Create builds the IImageType by reflection and initializes it with the given
 * information. Before doing so, it checks that the information's raw format GUID equals this
 * descriptor's GUID. The overload without arguments first builds default information for this
 * format.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Validation;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.ImageTypes {
	public partial class ImageTypeDescriptor : EntityObject {
		private string rawFormatGuid;
		private string imageTypeClassName;
		private string extension;
		private Guid rawFormatGuidObject = Guid.Empty;

		public ImageTypeDescriptor() {
		}

		public string RawFormatGuid {
			get { return rawFormatGuid; }
			// Resets the cached Guid so that it no longer reflects the previous string.
			set { rawFormatGuid = value; rawFormatGuidObject = Guid.Empty; }
		}

		public string ImageTypeClassName {
			get { return imageTypeClassName; }
			set { imageTypeClassName = value; }
		}

		public string Extension {
			get { return extension; }
			set { extension = value; }
		}

		public IImageType Create(IImageTypeInformation imageTypeInformation) {
			// A mismatch throws before any image type object is created.
			if(imageTypeInformation.RawFormat.Guid != RawFormatGuidObject) {
				throw new InvalidOperationException(string.Format("Expected {0}, but recived {1}", RawFormatGuid, imageTypeInformation.RawFormat.Guid));
			}
			// ImageTypeClassName must name a type that ReflectionUtils can create and that
			// implements IImageType, or the cast fails.
			IImageType imageType = (IImageType) ReflectionUtils.CreateObject(ImageTypeClassName);
			imageType.Initialize(imageTypeInformation);
			return imageType;
		}

		public IImageType Create() {
			return Create(CreateImageTypeInformation());
		}

		public IImageTypeInformation CreateImageTypeInformation() {
			System.Drawing.Imaging.ImageFormat rawImageFormat = new System.Drawing.Imaging.ImageFormat(RawFormatGuidObject);
			// Fixed defaults are used: 32-bit ARGB pixels, then 255, false, Color.Empty and false,
			// followed by this descriptor's extension.
			return new ImageTypeInformation(
				rawImageFormat,
				PixelFormat.Format32bppArgb,
				255,
				false,
				Color.Empty,
				false,
				extension);
		}
	}
}
