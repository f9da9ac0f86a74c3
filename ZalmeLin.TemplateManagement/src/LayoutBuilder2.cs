/*
 * Builds a tree of layout items from item descriptions, using currentItem as a cursor. Start
 * creates the root, BeginItem adds a child under the current container and moves into it, EndItem
 * moves back to the parent, and End returns the root. Whether an item becomes a container or a
 * leaf depends on the CoreLayoutInformation of the content block pattern named in its description.
 */
using System;
using ZalmeLin.TemplateManagement.LayoutControl;
using ZalmeLin.TemplateManagement.Layout;

using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.CommonUtils;

using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.TemplateManagement 
{
	public class LayoutBuilder2 : ILayoutBuilder, ILayoutInformationCollector
	{
		private ITemplate template;
		private LayoutItem currentItem = null;

		internal LayoutBuilder2(ITemplate template)
		{
			this.template = template;
		}		

		
		public void Start(ILayoutItemDescription itemDescription)
		{
			if (this.currentItem != null)
			{
				throw new InvalidOperationException("Build already started.");
			}

			// Only this call builds with root set, so a RootLayoutItemContainer exists only when
			// the starting pattern is a container; otherwise End throws.
			this.currentItem = this.InternalBuildItem(itemDescription, true);
		}

		
		public RootLayoutItemContainer End()
		{
			if (this.currentItem == null)
			{	
				throw new InvalidOperationException("Build not yet started.");
			}
			// End returns whatever item the cursor is on, so every BeginItem must be matched by
			// EndItem first. If a child is still open, the cursor is not on the root and this
			// check fails.
			if (!(this.currentItem is RootLayoutItemContainer))
			{
				throw new InvalidOperationException("Invalid build result. \"" + this.currentItem + "\" .");
			}

			return (RootLayoutItemContainer)this.currentItem;
		}
		
		public void BeginItem(ILayoutItemDescription itemDescription)
		{
			LayoutItem newItem = this.BuildItem(itemDescription);
			// A leaf or a missing current item cannot take children, so calling BeginItem before
			// Start also throws here.
			if (!(this.currentItem is LayoutItemContainer))
			{
				throw new InvalidOperationException("Cannot insert child item \"" + newItem + "\" in leaf item \"" + this.currentItem + "\" .");
			}
			if (this.currentItem != null)
			{
				((LayoutItemContainer)this.currentItem).Children.Add(newItem);			
			}
			this.currentItem = newItem;
		}
		
		public void EndItem()
		{
			if (this.currentItem == null )
			{
				throw new InvalidOperationException("Cannot end Null item.");
			}
			// The cursor never climbs above the item without a parent; trying to end that item
			// throws instead.
			if (this.currentItem.Parent == null)
			{
				throw new InvalidOperationException("Current item \"" + this.currentItem + "\" is top.");
			}
			this.currentItem = this.currentItem.Parent;
		}
		
		public LayoutItem BuildItem(ILayoutItemDescription itemDescription)
		{
			return this.InternalBuildItem(itemDescription, false);
		}
		
		private LayoutItem InternalBuildItem(ILayoutItemDescription itemDescription, bool root)
		{		
			IContentBlockPattern contentBlockPattern = template.ContentBlockPatterns[itemDescription.PatternName];		
			LayoutItem newItem;
			if (contentBlockPattern.CoreLayoutInformation.Container)
			{
				LayoutItemContainer newItemContainer = root ? (LayoutItemContainer) new RootLayoutItemContainer() : new LayoutItemContainer();
				newItem = newItemContainer;
			} 
			else 
			{
				newItem = new LayoutItem();
			}
			newItem.Description = itemDescription;
			
			return newItem;
		}

	}
}
