/*
 * Defines named size presets, each with a maximum dimension. They are registered in declaration
 * order, so Id is the position: Small 0, Medium 1, Large 2, Custom 3, Original 4. CalcSize scales
 * a size so that its longer side equals the preset, and GetPredefinedSizeBySize maps a size back
 * to a preset. PredefinedSizesRender displays a preset's title in bound controls.
 */
using System;
using System.Collections;
using System.Drawing;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.ImageEditor
{
	public class PredefinedSize
	{
		/// <summary>
		/// Must stay declared before the presets: static fields initialise in textual order, and
		/// each constructor adds its instance here.
		/// </summary>
		private static ArrayList ExistedSizes = new ArrayList();
		public static PredefinedSize Small = new PredefinedSize("Small", 120);
		public static PredefinedSize Medium = new PredefinedSize("Medium", 180);
		public static PredefinedSize Large = new PredefinedSize("Large", 360);
		/// <summary>
		/// The non-positive values make CalcSize return sizes unchanged; only Original's value can
		/// later be overwritten by SetOriginalSize.
		/// </summary>
		public static PredefinedSize Custom = new PredefinedSize("Custom", -1);
		public static PredefinedSize Original = new PredefinedSize("Original", -2);

		#region Construction

		private int id;
		private string title;
		private int maxDimension;

		private PredefinedSize(string title, int size)
		{
			this.id = ExistedSizes.Count;
			this.title = title;
			this.maxDimension = size;
			ExistedSizes.Add(this);
		}

		public int Id
		{
			get
			{
				return id;
			}
		}

		public override string ToString()
		{
			return title;
		}

		#endregion

		#region Predefined size behaviour

		public Size CalcSize(Size currentImageSize)
		{
			if (maxDimension > 0)
			{
				// With 800x600 and Medium (180), width is longer, giving 180 x 600*180/800 = 135.
				// Square and tall sizes take the else branch, and integer division truncates.
				if (currentImageSize.Width > currentImageSize.Height)
				{
					return new Size(maxDimension, currentImageSize.Height * maxDimension / currentImageSize.Width);
				}
				else
				{
					return new Size(currentImageSize.Width * maxDimension / currentImageSize.Height, maxDimension);
				}
			}
			else
			{
				return currentImageSize;
			}
		}

		public static PredefinedSize GetPredefinedSizeBySize(Size size)
		{
			int maxSize = Math.Max(size.Width, size.Height);
			// Compares the longer side with each preset in Id order and returns the first match,
			// so Original matches only after SetOriginalSize and only if no earlier preset shares
			// its value.
			foreach (PredefinedSize predefinedSize in ExistedSizes)
			{
				if (predefinedSize.maxDimension == maxSize)
				{
					return predefinedSize;
				}
			}

			return Custom;
		}

		public static PredefinedSize[] AllSizesWoCustom
		{
			get
			{
				ArrayList sizes = new ArrayList(ExistedSizes);
				sizes.Remove(Custom);
				return (PredefinedSize[])sizes.ToArray(typeof(PredefinedSize));
			}
		}

		#endregion

		/// <summary>
		/// Mutates the single shared Original instance, which affects every caller.
		/// </summary>
		public static void SetOriginalSize(Size size)
		{
			Original.maxDimension = Math.Max(size.Width, size.Height);
		}
	}

	public class PredefinedSizesRender : ControlRender
	{
		public PredefinedSizesRender()
		{
		}

		#region IReadOnlyRender Members

		public override string GetText(object obj)
		{
			PredefinedSize size = (PredefinedSize)obj;
			return size.ToString();
		}

		#endregion
	}
}
