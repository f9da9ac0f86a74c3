/*
 * Image metadata whose Size is clamped by the constraint of its current ImageType, both on write
 * and on every read. Lowering a type's limit, or changing ImageType, therefore shrinks the
 * reported size.
 */
using System.Drawing;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.AttachedImages
{
    public class SmartImageInformation: EntityObject
	{
		private Size size;
		private SmartImageType imageType = SmartImageType.Default;
		
		/// <summary>
		/// Stores the size without clamping, although the getter still clamps it on read.
		/// </summary>
		public SmartImageInformation(Size size)
		{
			this.size = size;
		}

		public SmartImageInformation(Size size, SmartImageType type)
		{
			// The type is set before the size so that the setter applies that type's limit and not
			// the Default one.
			this.ImageType = type;
			this.Size = size;
		}

		public SmartImageInformation()
		{
		}

		public Size Size
		{
			get { return SmartImageConstraintCollection.Instance[ImageType].ApplySizeConstraint(this.size); }
			set { this.size = SmartImageConstraintCollection.Instance[ImageType].ApplySizeConstraint(value); }
		}

		public SmartImageType ImageType
		{
			get { return imageType; }
			set { imageType = value; }
		}
	}
}
