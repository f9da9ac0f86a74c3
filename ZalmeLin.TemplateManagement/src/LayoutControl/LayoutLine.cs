/*
 * Lines items up one after another along a primary axis, with a fixed spacing before, between and
 * after them. It tracks the extent used so far. Items are first stacked at their current sizes
 * with Add, and FitToSize then scales their primary sizes to fill a target size. It also gives the
 * gap strip that follows an item and the child index nearest a point along the primary axis.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// LayoutLine distributes LayoutItems in one dimension direction.
	/// </summary>
	public class LayoutLine
	{
		/// <summary>
		/// Only the primary component is read, by AvaliablePrimarySpace and Bounds.
		/// </summary>
		private Dimension maximumSize;
		private Dimension itemSpacing;
		private Dimension location;
		/// <summary>
		/// The extent covered so far. The primary part is the next free offset, which includes the
		/// trailing spacing; the secondary part is the largest item plus one spacing.
		/// </summary>
		private Dimension destributedSize;
		/// <summary>
		/// Where the next added item goes. It starts one spacing in from the location on both axes.
		/// </summary>
		private Dimension newItemOffset;
		private DimensionDirection primaryDirection;
		private System.Collections.ArrayList items = new System.Collections.ArrayList();

		public LayoutLine(Dimension maximumSize, Dimension itemSpacing, Dimension location, 
			DimensionDirection primaryDirection)
		{
			this.maximumSize = maximumSize;
			this.itemSpacing = itemSpacing;
			this.location = location;
			this.newItemOffset = new Dimension(location.X + itemSpacing.X, location.Y + itemSpacing.Y);
			this.destributedSize = new Dimension();
			this.primaryDirection = primaryDirection;
		}

		/// <summary>
		/// The spacing (count+1 gaps) is left out of both the target and the used extent, and each
		/// item's primary size is scaled by their ratio and truncated. Example: spacing 2, items 10
		/// and 20, used 36, target 68: primeSpacing 6, so the ratio is 62/30. The sizes become 20
		/// and 41, placed at 2 and 24. Every item is stretched to the target's secondary size minus
		/// spacing on both sides. An empty line is left alone.
		/// </summary>
		public void FitToSize(Dimension size)
		{
			if(items.Count == 0)
				return;
			int primeSpacing = itemSpacing[this.PrimaryDirection] * (items.Count + 1);
			int secondarySize = size[this.SecondaryDirection]-itemSpacing[this.SecondaryDirection]*2;
			Dimension newPrimeSize = (Dimension) size.Clone();
			newPrimeSize[this.PrimaryDirection] -= primeSpacing;
			Dimension destributedPrimeSize = (Dimension) this.destributedSize.Clone();
			destributedPrimeSize[this.PrimaryDirection] -=primeSpacing;
			float weightMultiplier = ((float) newPrimeSize[this.PrimaryDirection])/destributedPrimeSize[this.PrimaryDirection];

			int currentLocation = this.location[this.PrimaryDirection]+itemSpacing[this.PrimaryDirection];
			foreach(LayoutItem item in items)
			{
				item.Location[this.PrimaryDirection] = currentLocation;
				item.Size[this.PrimaryDirection] = (int)(weightMultiplier * item.Size[this.PrimaryDirection]);
				item.Size[this.SecondaryDirection] = secondarySize;
				currentLocation += item.Size[this.PrimaryDirection]+itemSpacing[this.PrimaryDirection];
			}

		}

		protected DimensionDirection PrimaryDirection
		{
			get{return this.primaryDirection;}
		}

		protected DimensionDirection SecondaryDirection
		{
			get{return Dimension.GetPerpendicularDirection(PrimaryDirection);}
		}

		/// <summary>
		/// Stacks the item at the next offset and moves the offset forward by its size plus one
		/// spacing. From origin 0 with spacing 2, items of 10 and 20 sit at 2 and 14, and the used
		/// primary extent ends at 36.
		/// </summary>
		public void Add(LayoutItem item)
		{
			items.Add(item);
			item.Location = new Dimension(this.newItemOffset);
			newItemOffset[this.PrimaryDirection] += item.Size[this.PrimaryDirection]+itemSpacing[this.PrimaryDirection];
			destributedSize[this.PrimaryDirection] = newItemOffset[this.PrimaryDirection];
			destributedSize[this.SecondaryDirection] = Math.Max(destributedSize[this.SecondaryDirection], itemSpacing[this.SecondaryDirection] + item.Size[this.SecondaryDirection]);
		}

		public int AvaliablePrimarySpace
		{
			// Room left for more items: the maximum, less the next offset, less the trailing
			// spacing.
			get{return this.maximumSize[this.PrimaryDirection] - this.newItemOffset[this.PrimaryDirection]-this.itemSpacing[this.PrimaryDirection];}
		}

		public Rectangle Bounds
		{
			get{
				Dimension size =  new Dimension();
				size[this.PrimaryDirection] = maximumSize[this.PrimaryDirection];
				size[this.SecondaryDirection] = destributedSize[this.SecondaryDirection];
				return new Rectangle(location.ToPoint, size.ToSize);
			}
		}

		public Rectangle DestributedBounds
		{
			get{
				return new Rectangle(location.ToPoint, this.destributedSize.ToSize);
			}
		}

		/// <summary>
		/// A strip one spacing wide that starts where the previous item ends, at primary offset 0
		/// when there is none. Its secondary extent is the line's used height plus one spacing.
		/// </summary>
		public Rectangle GetAddingItemBounds(LayoutItem previosItem)
		{
			Dimension offset = new Dimension();
			offset[this.PrimaryDirection] = previosItem==null?offset[this.PrimaryDirection]:previosItem.Location[this.PrimaryDirection] + previosItem.Size[this.PrimaryDirection];
			offset[this.SecondaryDirection] = location[SecondaryDirection];
			Dimension size = new Dimension();
			size[this.PrimaryDirection] = itemSpacing[this.PrimaryDirection];
			size[this.SecondaryDirection] = destributedSize[this.SecondaryDirection]+itemSpacing[this.SecondaryDirection];
			return new Rectangle(offset.ToPoint, size.ToSize);
		}

		public bool Contains(LayoutItem item)
		{
			return this.items.Contains(item);
		}

		/// <summary>
		/// The point is in root coordinates. Only distance along the primary axis counts. The
		/// nearest item's center wins, and if the center lies before the point the index after that
		/// item is returned. Positions come from the parent's children, not from the line. An empty
		/// line gives 0, and items farther away than DefaultMaximumSpan are ignored.
		/// </summary>
		public int GetAddingItemIndex(Point location)
		{
			int beforeBestIndex = 0;
			int bestDistance = LayoutItem.DefaultMaximumSpan;
			for(int k=0; k<items.Count; k++)
			{
				LayoutItem item = (LayoutItem) items[k];
				Rectangle bounds = item.BoundsInRootCoordinates;
				Dimension itemCenter = new Dimension((bounds.Left+bounds.Right)/2, (bounds.Top+bounds.Bottom)/2);
				Dimension diff = new Dimension(itemCenter.X-location.X, itemCenter.Y-location.Y);
				int distance = Math.Abs(diff[PrimaryDirection]);
				if(distance< bestDistance)
				{
					bestDistance = distance;
					int itemIndex = item.Parent.Children.IndexOf(item);
					beforeBestIndex = diff[PrimaryDirection]<0?itemIndex+1:itemIndex;
				}
			}
			return beforeBestIndex;
		}
	}
}
