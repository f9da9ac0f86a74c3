/*
 * Converts in both directions between content blocks and the layout items a LayoutControl shows,
 * acting as the formatter for a bound collection. Formatting the root container builds the whole
 * layout and keeps it as the root that later lookups search. Any other block is matched to the
 * existing layout item with the same description, and a new item is built by the template's layout
 * builder only when none is found. Parsing goes back through the layout item's description to the
 * owning block. The view hooks then insert, remove, update and clear items in the control's tree.
 */
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.LayoutControl;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;


namespace ZalmeLin.TemplateManagement.LayoutControl
{
    public class ContentBlockToLayoutItemFormatter : AbstractItemsCollectionFormatter
    {
        private RootLayoutItemContainer rootLayoutItem = null;

        private ITemplate template = null;

		protected RootLayoutItemContainer RootLayoutItem
		{
			get { return rootLayoutItem; }
		}

		protected ITemplate Template
		{
			get { return template; }
		}

        public void Initialize(RootLayoutItemContainer rootLayoutItem, ITemplate template)
        {
            this.rootLayoutItem = rootLayoutItem;
            this.template = template;
        }

        #region Constructors

        public ContentBlockToLayoutItemFormatter(bool collectionMode) : base(collectionMode)
		{
		}

        public ContentBlockToLayoutItemFormatter()
        {
        }

        #endregion Constructors

        protected override object FormatItem(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            ContentBlock block = (ContentBlock) obj;
            if (block is RootContentBlockContainer)
            {
                // The root must be formatted before any other block, because the lookup below
                // reads RootLayoutItem and Template, which only this call and Initialize set.
                Initialize((block as RootContentBlockContainer).CreateLayout(), block.Template);
                return RootLayoutItem;
            }
			
			LayoutItem item = RootLayoutItem.FindLayoutItemByDescription(block.LayoutItemDescription);
			if (item == null)
			{
				ILayoutBuilder layoutBuilder = Template.CreateLayoutBuilder();
				item = layoutBuilder.BuildItem(block.LayoutItemDescription);
			}
            return item;
        }

        protected override object ParseItem(object obj)
        {
            lock (this)
            {
                if (obj == null)
                {
                    return null;
                }
                LayoutItem item = (LayoutItem) obj;
                return item.Description.Owner;
            }
        }

        protected LayoutItemContainer GetTargetContainer(LayoutItem item)
        {
            // Finds the container a new item belongs in: from item to block, then to the parent
            // block, then back to that block's layout item. If this gives no container, the bound
            // collection property itself is used.
            ContentBlock block = (ContentBlock) Parse(item);
            ContentBlock parentBlock = GetParentObject(block) as ContentBlock;
            LayoutItemContainer container = (LayoutItemContainer)Format(parentBlock);
            if (container == null)
            {
                return (LayoutItemContainer) CollectionProperty;
            }
            return container;
        }

        protected override void InsertViewItem(object view, int index)
        {
            if (view is RootLayoutItemContainer)
            {
                ((LayoutControl) CurrentControl).Root = (RootLayoutItemContainer)view;
                return;
            }
            LayoutItemContainer container = GetTargetContainer((LayoutItem) view);
            // A negative index such as -1 appends the item after the container's last child.
            index = index > -1 ? index : container.Children.Count;
            container.Children.Insert(index, (LayoutItem) view);
        }

        protected override void RemoveViewItem(object view)
        {
            ((LayoutItem) view).Remove();
        }

        protected override void UpdateViewItem(object view)
        {
            ContentBlock block = (ContentBlock) Parse(view);
            LayoutItem item = (LayoutItem) view;
            // Only the description is replaced, so the item keeps its place in the tree.
            item.Description = block.LayoutItemDescription;
        }

        protected override void ClearView()
        {
            ((LayoutControl) CurrentControl).Root = null;
        }
    }
}
