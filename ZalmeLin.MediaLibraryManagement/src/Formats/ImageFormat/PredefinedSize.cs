/*
 * Defines a fixed set of named target sizes, each giving a longest-side length in pixels,
 * registered in a static list in declaration order. Custom and Original use negative markers, so
 * CalcSize leaves sizes unchanged for them until SetOriginalSize gives Original a real length.
 */
using System;
using System.Collections;
using System.Drawing;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat {
	public class PredefinedSize {
		/// <summary>
		/// Must stay declared before the instances, since static initializers run in text order and
		/// each constructor adds to this list and takes its count as Id, giving Small 0 through
		/// Original 4.
		/// </summary>
		private static ArrayList ExistedSizes = new ArrayList();

		public static PredefinedSize Small = new PredefinedSize("Small", 120);
		public static PredefinedSize Medium = new PredefinedSize("Medium", 180);
		public static PredefinedSize Large = new PredefinedSize("Large", 360);
		public static PredefinedSize Custom = new PredefinedSize("Custom", -1);
		public static PredefinedSize Original = new PredefinedSize("Original", -2);
		
		private int id ;
		private string title;
		private int maxDimension;

		private PredefinedSize(string title, int size) {
			id = ExistedSizes.Count;
			this.title = title;
			this.maxDimension = size;
			ExistedSizes.Add(this);
		}

		public int Id {
			get {
				return this.id;
			}
		}

		public override string ToString() {
			return title;
		}

		/// <summary>
		/// Scales the longer side to maxDimension with integer division: 800x600 with Medium gives
		/// 180x135. A square takes the height branch, so 500x500 gives 180x180.
		/// </summary>
		public Size CalcSize(Size currentImageSize) {
			if(maxDimension > 0) {
				if(currentImageSize.Width > currentImageSize.Height) {
					return new Size(maxDimension, currentImageSize.Height * maxDimension / currentImageSize.Width);
				}
				return new Size(currentImageSize.Width * maxDimension / currentImageSize.Height, maxDimension);
			}
			return currentImageSize;
		}

		/// <summary>
		/// Takes the first entry whose length equals the longer side, so with Original set from a
		/// 180x100 image, a 180x100 size still reports Medium.
		/// </summary>
		public static PredefinedSize GetPredefinedSizeBySize(Size size) {
			int requiredDimension = Math.Max(size.Width, size.Height);
			foreach(PredefinedSize pd in ExistedSizes) {
				if(pd.maxDimension == requiredDimension) {
					return pd;
				}
			}
			return Custom;
		}

		public static PredefinedSize[] AllSizesWoCustom {
			get { 
				ArrayList sizes = new ArrayList(ExistedSizes);
				sizes.Remove(PredefinedSize.Custom);
				return (PredefinedSize[])sizes.ToArray(typeof(PredefinedSize));
			}
		}

		/// <summary>
		/// Changes the shared Original entry for every caller.
		/// </summary>
		public static void SetOriginalSize(Size size) {
			Original.maxDimension = Math.Max(size.Width, size.Height);
		}
	}
}
