/*
 * Builds the Guid from rawFormatGuid on first read and caches it; stays Guid.Empty while
 * rawFormatGuid is null.
 */
using System;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.ImageTypes {
	public partial class ImageTypeDescriptor {
		public Guid RawFormatGuidObject {
			get {
				if(rawFormatGuidObject == Guid.Empty && rawFormatGuid != null) {
					rawFormatGuidObject = new Guid(rawFormatGuid);
				}
				return rawFormatGuidObject;
			}
		}
	}
}
