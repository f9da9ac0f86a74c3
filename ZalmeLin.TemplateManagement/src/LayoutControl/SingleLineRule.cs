/*
 * Lays a container's children out in one LayoutLine along the primary axis. Each child gets a
 * share of the container's primary size in proportion to its weight, clamped to its own span
 * limits, and then the line scales the children to fill the container. It also gives the
 * container's minimum span and weight, and the strip and index used when adding a child.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// SingleLineRule manages childrent LayoutItemContainer located in the one line.
	/// </summary>
	public class SingleLineRule: AbstractLayoutItemContainerRule
	{
		private LayoutLine line;
		private	DimensionDirection primaryDirection;
		private	DimensionDirection secondaryDirection;
		private int defaultMaximumChildrenCount;

		public SingleLineRule(LayoutItemContainer owner, DimensionDirection primaryDirection, int defaultMaximumChildrenCount)
			:base(owner)
		{
			this.primaryDirection = primaryDirection;
			this.secondaryDirection = Dimension.GetPerpendicularDirection(primaryDirection);
			this.defaultMaximumChildrenCount = defaultMaximumChildrenCount;
		}
		public override int DefaultMaximumChildrenCount
		{get{return this.defaultMaximumChildrenCount;}}
		
		#region overrides
		/// <summary>
		/// Replaces the line with an empty one placed at the origin and spaced by the owner's
		/// delimiters, so the next layout starts from nothing.
		/// </summary>
		public override void ResetLayout()
		{
			base.ResetLayout ();
			line = new LayoutLine(this.MaximumLineSize, this.ChildDelitemers, Dimension.Emty, primaryDirection);
		}

		/// <summary>
		/// With no children the result is the default minimum. Along the primary axis it is each
		/// child's minimum plus one delimiter per gap, counting both ends. With delimiter 2 and
		/// minimums 10 and 20 that gives 2+12+22 = 36. Across the line it is the largest child
		/// minimum plus two delimiters.
		/// </summary>
		public override int GetMinimumSpan(DimensionDirection dimensionDirection)
		{
			if(Children.Count==0)
				return LayoutItem.DefaultMinimunSpan;
			if(dimensionDirection == primaryDirection)
			{
				this.Layout();
				int total = this.ChildDelitemers[dimensionDirection];
				foreach(LayoutItem item in Children)
					total+=item.GetMinimumSpan(dimensionDirection)+ChildDelitemers[dimensionDirection];
				return total;
			}
			return GetMinimumSizeChildrenInOneLine(dimensionDirection);
		}

		protected int GetMinimumSizeChildrenInOneLine(DimensionDirection dimensionDirection)
		{
            int maxMinimum = 0;
			foreach(LayoutItem item in Children)
				maxMinimum = Math.Max(maxMinimum, item.GetMinimumSpan(dimensionDirection));
			return maxMinimum+ChildDelitemers[dimensionDirection]*2;
		}

		public override int GetMaximumSpan(DimensionDirection dimensionDirection)
		{
			return LayoutItem.DefaultMaximumSpan;
        }

		#endregion

		/// <summary>
		/// Clamps the preferred size to the child's limits and turns 0 into 1. With minimum 5,
		/// maximum 100 and preferred 200 the size is 100.
		/// </summary>
		protected void ResizeChild(LayoutItem item, DimensionDirection dimensionDirection, int preffered)
		{
			int minimum = item.GetMinimumSpan(dimensionDirection);
			int maximum = item.GetMaximumSpan(dimensionDirection);
			int newSize = Math.Max(minimum, Math.Min(preffered, maximum));
			if(newSize==0)
				newSize = 1;
			item.Size[dimensionDirection] = newSize;
		}

		/// <summary>
		/// Every child is sized from its weight and appended, then the whole line is stretched to
		/// the owner's size. ResetLayout must run first so the line starts empty.
		/// </summary>
		protected override void DoLayout()
		{
			for(int k=0; k<this.Children.Count; k++)
			{
				LayoutItem item = this.Children[k];
				Dimension itemSize = CalcItemSize(item.Weight);
				ResizeChild(item, primaryDirection, itemSize[primaryDirection]);
				ResizeChild(item, secondaryDirection, itemSize[secondaryDirection]);
				line.Add(item);
			}
			line.FitToSize(this.Size);
		}

		protected override Rectangle GetAddingItemLocalBounds(int index, LayoutItem item)
		{
			// With no children the strip is one delimiter wide at the origin and spans the owner's
			// full secondary size. Otherwise it follows the previous child, or starts at the
			// line's beginning when index is 0 or that child is not in the line.
			if(Children.Count==0)
			{
				Dimension size = new Dimension();
				size[this.primaryDirection] = ChildDelitemers[this.primaryDirection];
				size[this.secondaryDirection] = Size[this.secondaryDirection];
				return new Rectangle(Dimension.Emty.ToPoint, size.ToSize);
			}
			LayoutItem prevItem = (index>0)?Children[index-1]:null;
			return line.GetAddingItemBounds(line.Contains(prevItem)?prevItem:null);
		}

		protected override void OnBeforeSizeChanged(SpanChangedEventArgs e)
		{
			base.OnBeforeSizeChanged (e);
			this.ResetLayout();
			this.Layout();
		}

		/// <summary>
		/// GetMaximumSpan here always returns DefaultMaximumSpan, so the line's limit is that
		/// constant on both axes.
		/// </summary>
		private Dimension MaximumLineSize
		{
			get{
				return new Dimension(this.GetMaximumSpan(DimensionDirection.X), this.GetMaximumSpan(DimensionDirection.Y));
			}
		}

		public override int GetAddingItemIndex(Point point)
		{
			return line.GetAddingItemIndex(point);
		}

		/// <summary>
		/// One slot is the primary size left after MaximumChildrenCount+1 delimiters, divided by
		/// MaximumChildrenCount, and weight multiplies it. Size 400, delimiter 4, limit 4 gives
		/// (400-20)/4 = 95, so weight 2 gets 190. Across the line the child fills the size less two
		/// delimiters, and both axes are at least DefaultMinimunSpan.
		/// </summary>
		public Dimension CalcItemSize(Dimension itemWeight)
		{
			int avaliablePrimarySize = (Size[primaryDirection] - ChildDelitemers[primaryDirection]*(MaximumChildrenCount+1))/ MaximumChildrenCount;
			Dimension existedSize = new Dimension();
			existedSize[primaryDirection] = Math.Max(itemWeight[primaryDirection]*avaliablePrimarySize, LayoutItem.DefaultMinimunSpan);
			existedSize[secondaryDirection] = Math.Max(Size[secondaryDirection]-ChildDelitemers[secondaryDirection]*2, LayoutItem.DefaultMinimunSpan);
			return existedSize;
		}

		public override Dimension Weight 
		{
			get{
				// Along the line, the children's weights are added, plus 1 while there is room for
				// more children. Across it, the result is the largest child weight, and at least
				// 1. Weights 1 and 2 with limit 4 give 4.
				Dimension res = new Dimension();
				res[secondaryDirection] = 1;
				foreach(LayoutItem item in Children)
				{
					res[primaryDirection] += item.Weight[primaryDirection];
					res[secondaryDirection] = Math.Max(res[secondaryDirection], item.Weight[secondaryDirection]);
				}
				res[primaryDirection] += Children.Count<MaximumChildrenCount?1:0;
				return res;
			}
		}
	}
}
