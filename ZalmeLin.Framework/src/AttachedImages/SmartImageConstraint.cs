/*
 * Holds a single shared table that maps each SmartImageType to a maximum-dimension constraint. The
 * defaults are 4096 for Default, 300 for FullSize and 70 for Thumbnail, and UpdateConstraints can
 * replace the last two. SmartImageConstraint scales a size proportionally, so its longer side
 * equals the limit whenever the limit is exceeded.
 */
using System;
using System.Collections;
using System.Drawing;

namespace ZalmeLin.Framework.AttachedImages
{
	public class SmartImageConstraintCollection
	{
        #region Singleton implementation

        private static volatile SmartImageConstraintCollection singletonInstance = null;

        public static SmartImageConstraintCollection Instance
        {
            get
            {
                if (singletonInstance == null)
                    singletonInstance = new SmartImageConstraintCollection();
                return singletonInstance;
            }
        }

        #endregion

        #region Methods
		private Hashtable items = new Hashtable();
        #region Construction
        private SmartImageConstraintCollection()
        {
			this.items[SmartImageType.Default] = new SmartImageConstraint(4096);
			this.items[SmartImageType.FullSize] = new SmartImageConstraint(300);
			this.items[SmartImageType.Thumbnail] = new SmartImageConstraint(70);
        }
        #endregion
		
		/// <summary>
		/// Returns null for a type with no entry; SmartImageInformation dereferences the result
		/// directly.
		/// </summary>
		public SmartImageConstraint this[SmartImageType type]
		{
			get
			{
				if(!this.items.Contains(type))
					return null;
				return this.items[type] as SmartImageConstraint;
			}
		}

		/// <summary>
		/// Swaps in new constraint objects for Thumbnail and FullSize; the Default limit stays at
		/// 4096.
		/// </summary>
		public void UpdateConstraints(int thumbnailImageSize, int fullImageSize)
		{
			this.items[SmartImageType.Thumbnail] = new SmartImageConstraint(thumbnailImageSize);
			this.items[SmartImageType.FullSize] = new SmartImageConstraint(fullImageSize);
		}
        #endregion
	}

    public class SmartImageConstraint
    {
        #region Construction
        public SmartImageConstraint(int maxDimension)
		{
            this.maxDimension = maxDimension;
		}
        #endregion

        #region Properties
        private int maxDimension;
        public int MaxDimension
        {
            get
            {
                return maxDimension;
            }
            set
            {
                maxDimension = value;
            }
        }
	
        #endregion
        #region Methods
        /// <summary>
        /// Sizes within the limit are returned unchanged. Otherwise the longer side is set to the
        /// limit, and the other side is scaled by integer division and floored at 1. With a limit
        /// of 300, 800x600 becomes 300x225. With a limit of 70, 1000x1 becomes 70x1, because
        /// 1*70/1000 is 0. Squares take the else branch.
        /// </summary>
        public Size ApplySizeConstraint(Size value)
        {
			int imageMaxDimension = Math.Max(value.Width,value.Height);

            if (imageMaxDimension <= this.MaxDimension)
                return value;

            if (value.Width > value.Height)
                return new Size(this.MaxDimension, Math.Max(1, (value.Height*this.MaxDimension) / value.Width));
			else
                return new Size(Math.Max(1, (value.Width*this.MaxDimension) / value.Height) , this.MaxDimension);
        }
        #endregion
    }   
}
