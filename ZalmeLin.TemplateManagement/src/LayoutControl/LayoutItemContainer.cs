/*
 * A layout node that holds children and hands measuring, layout and drop placement to a rule
 * object chosen by its container type: a horizontal or vertical single line. Setting a description
 * replaces the rule and lays the container out again while keeping its previous size preference.
 * Hit testing walks down the tree by turning points into each child's local coordinates. Outside
 * Develop mode, whether an item may be dropped depends on capacity, on the item's declared places
 * and on fixed-order rules.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// Summary description for LayoutItemContainer.
	/// </summary>
	public class LayoutItemContainer : LayoutItem
	{
		/// <summary>
		/// The collection is created in the constructor before the container type is set, because
		/// setting the type lays the container out.
		/// </summary>
		private LayoutItemCollection children;
		private ContainerTypes containerType;
		private AbstractLayoutItemContainerRule rule = null;

		public LayoutItemContainer(): base()
		{
			children = new LayoutItemCollection(this);
			this.SetContainerType(ContainerTypes.XBox);
		}

		public override int MaximumChildrenCount
		{
			get{
				// A positive limit from the description wins. Otherwise the rule's default
				// applies: 4 for XBox and 7 for YBox. NullItemDescription's -1 therefore falls
				// back to the rule.
				return this.Description.MaximumChildrenCount>0?this.Description.MaximumChildrenCount:this.Rule.DefaultMaximumChildrenCount;
			}
		}

		public Dimension ChildDelitemers
		{
			get{
				RootLayoutItemContainer root = this.RootContainer;
				// A detached container spaces its children by 1 in each direction; once it is
				// attached, the root's delimiters apply, and those depend on the root's bounds.
				if(root == null)
					return new Dimension(1, 1);
				return root.DefaultChildDelimeters;
			}
		}

		public override int GetMinimumSpan(DimensionDirection dimensionDirection)
		{
			return Rule.GetMinimumSpan(dimensionDirection);
		}

		public override int GetMaximumSpan(DimensionDirection dimensionDirection)
		{
			return Rule.GetMaximumSpan(dimensionDirection);
		}

		private AbstractLayoutItemContainerRule Rule
		{get{return this.rule;}}

		public override ILayoutItemDescription Description
		{
			get{
				return base.Description;
			}

			set{
				base.Description = value;
				SetContainerType(value.ContainerType);
			}
		}

		public ContainerTypes ContainerType
		{
			get{
				return this.containerType;
			}
		}

		/// <summary>
		/// Disposes any previous rule before building the new one. The current size is copied,
		/// reset, laid out again, and then requested again on each axis, so a type change tries to
		/// keep the container's dimensions. Any type other than XBox or YBox throws.
		/// </summary>
		private void SetContainerType(ContainerTypes containerType)
		{
			this.containerType = containerType;
			if(rule!=null)
				rule.Dispose();
			rule = null;
			switch(containerType)
			{
				case ContainerTypes.XBox:
					rule = new SingleLineRule(this, DimensionDirection.X, 4);
					break;
				case ContainerTypes.YBox:
					rule = new SingleLineRule(this, DimensionDirection.Y, 7);
					break;
				default:
					throw new ArgumentException("Unsupported container type");
			}
			Dimension previousSize = new Dimension(this.Size);
			this.Size.Reset();
			ReLayout();
			this.PreferSize(DimensionDirection.X, previousSize.X);
			this.PreferSize(DimensionDirection.Y, previousSize.Y);
		}

		public virtual LayoutItemCollection Children
		{
			get{
				return children;
			}
		}

		/// <summary>
		/// Gets LayoutItem instance from "local" coordinates. 
		/// </summary>
		/// <param name="localPoint">LayoutItem's local coodrinates.</param>
		/// <returns></returns>
		protected LayoutItem GetChildrenFromPoint(Point localPoint)
		{
			// Takes the first child in collection order whose bounds contain the point. A hit
			// container is searched further with the point shifted into its own coordinates, and
			// the container itself is returned when none of its children is hit.
			foreach(LayoutItem item in Children)
				if(item.Bounds.Contains(localPoint))
				{
					if(item is LayoutItemContainer)
					{
						LayoutItemContainer container = (LayoutItemContainer) item;
						LayoutItem child = container.GetChildrenFromPoint(new Point(localPoint.X - item.Location.X, localPoint.Y - item.Location.Y));
						return child!=null? child: container;
					}
					else
						return item;
				}

			return null;
		}

		public Rectangle GetAddingChildBounds(int addingItemIndex, LayoutItem item)
		{
			return Rule.GetAddingItemBounds(addingItemIndex, item);
		}


		/// <summary>
		/// Returns -1 when the item cannot be added. Outside Develop mode the container must have
		/// room, the item must declare a place in it, and under FixedOrder the place must have a
		/// specific index, the item must not already be a child, and the slot must be free.
		/// Otherwise the rule chooses the index from the point.
		/// </summary>
		public int GetAddingChildIndex(Point point, LayoutItem item)
		{
			if(this.RootEditMode != LayoutEditMode.Develop)
			{
				if(this.children.Count>=this.MaximumChildrenCount)
					return -1;
				LayoutItemPlace itemPlace = this.RootContainer.PlaceProvider.GetPlaceFor(item.Description, Description);
				if(itemPlace==null)
					return -1;
				if(this.ContentConstrains == ContentConstrains.FixedOrder)
				{
					if(itemPlace.AnyIndex)
						return -1;
					if(item.Parent == this)
						return -1;
					return children.GetInsertIndexFor(itemPlace.Index);
				}
			}
			return Rule.GetAddingItemIndex(point);
		}

		public bool CanAddChild(Point point, LayoutItem item)
		{
			return -1!=GetAddingChildIndex(point, item);
		}

		public bool IsAncestorFor(LayoutItem item)
		{
			// A container counts as its own ancestor, so a drop into itself is caught by the same
			// test.
			if(item == this)
				return true;
			for(LayoutItemContainer parent=item.Parent; parent!=null; parent = parent.Parent)
				if(parent == this)
					return true;
			return false;
		}

		#region overrides

		public override string ToString()
		{
			string chStrings="";
			foreach(LayoutItem item in Children)
				chStrings += item.ToString()+";\n";
			return "Size: \""+Bounds+"\", {\n"+chStrings+"}\n";
		}

		protected void ReLayout()
		{
			this.Rule.ResetLayout();
			this.Rule.Layout();
		}

		public override bool CanDrag
		{
			get{
				// Containers can be dragged in every edit mode except Navigate.
				return !(this.RootEditMode == LayoutEditMode.Navigate);
			}
		}

		public override bool CanSelect
		{
			get{
				return false;
			}
		}

		public override Dimension Weight
		{
			get{
				return Rule.Weight;
			}
		}
		#endregion

		/// <summary>
		/// A false result from base.Traverse or from any child stops the walk at once and is passed
		/// up to the caller.
		/// </summary>
		public override bool Traverse(ILayoutItemHandler handler)
		{
			if(!base.Traverse(handler))
				return false;
			foreach(LayoutItem item in this.children)
			{
				if(!item.Traverse(handler))
					return false;
			}
			return true;
		}
	}
}
