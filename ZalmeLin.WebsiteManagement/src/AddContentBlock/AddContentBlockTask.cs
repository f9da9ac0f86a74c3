/*
 * Drives an editing task on one webpage's section tree. SetUp opens an edit on the page's Content,
 * builds the grouped list of sections the template still lets the user add, and passes that list's
 * insert and remove notices on as the task's own AvailableContentBlocks events. The layout view
 * calls InsertContentBlock and RemoveContentBlock as items are dropped in or dragged out. Each
 * change is applied to the page's block tree first and then mirrored into the available list. A
 * drag that moves an existing section is wrapped in BeginMoveContentBlock and EndMoveContentBlock,
 * so its remove-then-insert pair leaves the available list untouched. Commit saves the whole
 * website and then marks the page content as changed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Components;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Layout;
using ZalmeLin.TemplateManagement.LayoutControl;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.AddContentBlock;

namespace ZalmeLin.WebsiteManagement.AddContentBlock
{
	public class AddContentBlockTask : Task
	{
		#region Bindable events

		/// <summary>
		/// The AvailableContentBlocks events are forwarded from the group collection's handlers at
		/// the end of the class. The WebpageStructure events are raised through the protected On
		/// and Notify methods.
		/// </summary>
		[BindedPropertyEvent("WebpageStructure", BindedPropertyEventType.ItemUpdated)]
		public event BindedItemEventHandler ContentBlockUpdated;

		[BindedPropertyEvent("WebpageStructure", BindedPropertyEventType.ItemInserted)]
		public event BindedItemEventHandler ContentBlockInserted;

		[BindedPropertyEvent("AvailableContentBlocks", BindedPropertyEventType.ItemInserted)]
		public event BindedItemEventHandler AvailableContentBlocksInserted;

		[BindedPropertyEvent("AvailableContentBlocks", BindedPropertyEventType.ItemRemoved)]
		public event BindedItemEventHandler AvailableContentBlocksRemoved;

		/// <summary>
		/// Raised around each update of the available list during a real insert. The After event
		/// fires from a finally block, so a listener that suspends redrawing in Before is resumed
		/// even if the update throws.
		/// </summary>
		public event EventHandler BeforeAvailableContentBlocksChanged;

		public event EventHandler AfterAvailableContentBlocksChanged;

		#endregion Bindable events

		#region Attributes

		private Webpage webpage = null;

		private ContentBlockGroupCollection contentBlockGroupCollection = null;

		#endregion Attributes

		#region Constructor

		public AddContentBlockTask() : base()
		{
		}

		#endregion Constructor

		#region Properties

		private AddContentBlockTaskType addContentBlockTaskType;

		public AddContentBlockTaskType AddContentBlockTaskType
		{
			get { return addContentBlockTaskType; }
			set { addContentBlockTaskType = value; }
		}

		public Webpage Webpage
		{
			get { return webpage; }
		}

		#endregion Properties

		#region Task methods

		protected override void SetUp()
		{
			base.SetUp();
			// The editor's model must be a Webpage, or the cast throws. SetUp must run before any
			// member that reads webpage.
			webpage = (Webpage) ObjectEditor.Model;
			ObjectEditor.BeginEdit("Content");
			contentBlockGroupCollection = CreateContentBlockGroupBuilder();
			// Rebuild needs the page content as the root container, because unique sections
			// already on the page are left out of the available list.
			contentBlockGroupCollection.Rebuild((RootContentBlockContainer) webpage.Content);
			// Rebuild raises no events. Only later changes from WebpageContentBlockInserted and
			// WebpageContentBlockRemoved reach these handlers.
			contentBlockGroupCollection.ItemInserted += new BindedItemEventHandler(contentBlockGroupCollection_ItemInserted);
			contentBlockGroupCollection.ItemRemoved += new BindedItemEventHandler(contentBlockGroupCollection_ItemRemoved);
			string webpageName = Webpage != null ? Webpage.Name : "Webpage";
			TaskTitle = (addContentBlockTaskType == AddContentBlockTaskType.AddRemoveContentBlock ? String.Format("Add/Remove Page Section for {0}", webpageName) : String.Format("Change Page Layout for {0}", webpageName));
		}

		protected override void Commit()
		{
			base.Commit();
			((IStorableObject) Webpage.Website).Save();
			Webpage.ForceContentChanged();
		}

        public override void Validate()
        {
            base.Validate();
            Webpage.Validate();
        }

        #endregion Task methods

        #region Public methods

        public void RefreshPreview()
        { }

		public IRootContentBlockContainer WebpageContent
		{
			get { return webpage.Content; }
		}

		public void InsertContentBlock(ExItemEventArgs e)
		{
			// The drop event carries layout descriptions, and their Owner gives the content
			// blocks. The parent must therefore be a ContentBlockContainer and the item a
			// ContentBlock, or the casts throw. The block is inserted at InsetedIndex among the
			// parent's children.
			ContentBlockContainer layoutItemBlock = (ContentBlockContainer) ((ILayoutItemDescription) e.ParentItem).Owner;
			ContentBlock insertedBlock = (ContentBlock) ((ILayoutItemDescription) e.Item).Owner;
			layoutItemBlock.Children.Insert(e.InsetedIndex, insertedBlock);
            // During a move the block came from the page, not from the available list, so the list
            // is left as it is. Otherwise the inserted block is taken out of the list or swapped
            // for a fresh copy.
            if (!movingItem)
            {
                try
                {
                    if (BeforeAvailableContentBlocksChanged != null)
                    {
                        BeforeAvailableContentBlocksChanged(this, EventArgs.Empty);
                    }
                    contentBlockGroupCollection.WebpageContentBlockInserted(insertedBlock);
                }
                finally
                {
                    if (AfterAvailableContentBlocksChanged != null)
                    {
                        AfterAvailableContentBlocksChanged(this, EventArgs.Empty);
                    }
                }
            }
		}

		public void RemoveContentBlock(ExItemEventArgs e)
		{
			ContentBlock removingBlock = (ContentBlock) ((ILayoutItemDescription) e.Item).Owner;
			// The block is detached from the page tree first. Then, unless this is part of a move,
			// a unique section gets a fresh copy back in the available list so it can be added
			// again.
			removingBlock.Remove();
            if (!movingItem)
            {
                contentBlockGroupCollection.WebpageContentBlockRemoved(removingBlock);
            }
		}

        /// <summary>
        /// Set between BeginMoveContentBlock and EndMoveContentBlock, and callers must pair those
        /// calls. While it is true, neither insert nor remove touches the available list.
        /// </summary>
        private bool movingItem = false;

        public void BeginMoveContentBlock()
        {
            movingItem = true;
        }

        public void EndMoveContentBlock()
        {
            movingItem = false;
        }

		public ContentBlockGroupCollection AvailableContentBlocks
		{
			get { return contentBlockGroupCollection; }
		}

		private ContentBlockGroupCollection CreateContentBlockGroupBuilder()
		{
			return new ContentBlockGroupCollection(Template);
		}

		private ITemplate Template
		{
			get { return Webpage.Website.Template; }
		}

		public string WebpageTitle
		{
			get { return Webpage.Name; }
			set { Webpage.Name = value; }
		}

		protected virtual void OnContentBlockUpdated(BindedItemEventArgs e)
		{
			if (this.ContentBlockUpdated != null)
			{
				this.ContentBlockUpdated(this, e);
			}
		}

		protected void NotifyContentBlockUpdated(ContentBlock block)
		{
			OnContentBlockUpdated(new BindedItemEventArgs(block));
		}

		protected virtual void OnContentBlockInserted(BindedItemEventArgs e)
		{
			if (this.ContentBlockInserted != null)
			{
				this.ContentBlockInserted(this, e);
			}
		}

		protected void NotifyContentBlockInserted(ContentBlock block)
		{
			// Passes the block's Index as the position where bound views place the new item.
			OnContentBlockInserted(new BindedItemEventArgs(block, block.Index));
		}
        public bool CanRemove(LayoutItem item)
        {
            // Developer mode lets any section be removed. Otherwise the pattern of the item's
            // owner block decides, looked up by pattern name in the website's template.
            if (Website.DeveloperMode)
            {
                return true;
            }
            string patternName = ((ContentBlock) item.Description.Owner).PatternName;
            IContentBlockPattern pattern = this.Webpage.Website.Template.ContentBlockPatterns[patternName];
            return pattern.AllowAddRemove;
        }

		#endregion Public methods

		#region Methods

		/// <summary>
		/// Re-raises the collection's events with the task as sender, so views bound to
		/// AvailableContentBlocks receive them.
		/// </summary>
		private void contentBlockGroupCollection_ItemInserted(object sender, BindedItemEventArgs e)
		{
			if (AvailableContentBlocksInserted != null)
			{
				AvailableContentBlocksInserted(this, e);
			}
		}

		private void contentBlockGroupCollection_ItemRemoved(object sender, BindedItemEventArgs e)
		{
			if (AvailableContentBlocksRemoved != null)
			{
				AvailableContentBlocksRemoved(this, e);
			}
		}

		#endregion Methods
	}

	/// <summary>
	/// Supplies text and tree structure for a two-level view of the available list. Groups are
	/// nodes whose children are their blocks, and blocks are leaves.
	/// </summary>
	public class ContentBlockDisplayNameRender : ControlRender
	{
		private ContentBlockGroupCollection groupCollection;

		public ContentBlockDisplayNameRender(ContentBlockGroupCollection groupCollection)
		{
			this.groupCollection = groupCollection;
		}

		public override string GetText(object obj)
		{
			if (obj is ContentBlockGroup)
			{
				ContentBlockGroup group = (ContentBlockGroup) obj;
				return group.Name;
			}
			// Anything that is not a group is treated as a ContentBlock, and any other object
			// makes the cast throw.
			ContentBlock block = (ContentBlock) obj;
			return block.Name;
		}

		public override int GetImageIndex(object obj)
		{
			return 0;
		}

		public override System.Collections.IEnumerable GetChildren(object obj)
		{
			if (obj is ContentBlockGroup)
			{
				ContentBlockGroup group = (ContentBlockGroup) obj;
				return group.Blocks;
			}
			return CollectionUtils.EmptyArrayList;
		}

		public override object GetParentObject(object obj)
		{
			if (obj is IContentBlock)
			{
				IContentBlock block = (IContentBlock) obj;
				// The parent is found by the block's pattern group name, not by searching the
				// groups' block lists.
				return groupCollection.GetContentBlockGroup(block);
			}
			return null;
		}
	}

}
