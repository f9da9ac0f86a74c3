/*
 * Builds and maintains the list of sections a user may still add to a page, grouped by the group
 * name of each section's pattern. Rebuild creates one fresh block per allowed template pattern and
 * files it under its group. It then sorts the groups by a fixed display order and the blocks by
 * name. After that, the task reports each page change through WebpageContentBlockInserted and
 * WebpageContentBlockRemoved. These keep the list in step and raise ItemInserted and ItemRemoved
 * with the affected group or block and its index. A unique section is listed only while it is
 * absent from the page, while a repeatable one stays available through a fresh copy.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;

namespace ZalmeLin.WebsiteManagement.AddContentBlock
{
	/// <summary>
	/// A named group of available blocks. Groups compare by display order, not by name.
	/// </summary>
	public class ContentBlockGroup : IComparable
	{
		private string name;

		/// <summary>
		/// Built lazily on first use and shared by all groups, this table maps known group names to
		/// their rank.
		/// </summary>
		private static IDictionary GroupNameToDisplayOrder
		{
			get
			{
                if (groupNameToDisplayOrder == null)
                {
                    groupNameToDisplayOrder = new Hashtable();
                    groupNameToDisplayOrder.Add("Text and Image", 1);
                    groupNameToDisplayOrder.Add("Product Catalogue", 2);
                    groupNameToDisplayOrder.Add("Website Menu", 3);
                    groupNameToDisplayOrder.Add("Company Information", 4);
                    groupNameToDisplayOrder.Add("_Hidden", 5);
                }
                return groupNameToDisplayOrder; 
			}
		}

		private static Hashtable groupNameToDisplayOrder = null;

		/// <summary>
		/// Holds IContentBlock items. SortBlocks needs every one to be a ContentBlock, because the
		/// name comparer throws for anything else.
		/// </summary>
		private ArrayList blocks = new ArrayList();

		private IComparer blockComparer = new ContentBlockNameComparer();

		public ContentBlockGroup(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private int DisplayOrder
		{
			get
			{
				// A name missing from the table ranks 0, so unknown groups sort ahead of all
				// listed ones. For example, a group named Forms (rank 0) comes before Text and
				// Image (1), and _Hidden (5) comes last.
				object o = GroupNameToDisplayOrder[name];

				if (o == null)
				{
					return 0;
				}
				else
				{
					return (int) o;
				}
			}
		}

		public void Add(IContentBlock block)
		{
			blocks.Add(block);
		}

		public ICollection Blocks
		{
			get { return blocks; }
		}

		public void SortBlocks()
		{
			blocks.Sort(blockComparer);
		}

		public int CompareTo(object obj)
		{
			if (obj is ContentBlockGroup)
			{
				ContentBlockGroup group = (ContentBlockGroup) obj;
				// Groups with equal rank compare as equal, and ArrayList.Sort is unstable, so
				// their relative order is not fixed.
				return DisplayOrder.CompareTo(group.DisplayOrder);
			}
			else
			{
				throw new ArgumentException("object is not a ContentBlockGroup");
			}
		}

		/// <summary>
		/// Returns -1 when the block is not in the group.
		/// </summary>
		public int IndexOf(IContentBlock block)
		{
			return blocks.IndexOf(block);
		}

		public void Remove(IContentBlock block)
		{
			blocks.Remove(block);
		}

		public bool Contains(IContentBlock block)
		{
			return blocks.Contains(block);
		}
	}

	public class ContentBlockGroupCollection : IEnumerable
	{
		private Hashtable groupNameToGroup = new Hashtable();

		/// <summary>
		/// Null until Rebuild runs. The group map and this list must hold the same groups, so every
		/// later add or remove of a group updates both.
		/// </summary>
		private ArrayList sortedGrops = null;

		private ITemplate template;

		public ContentBlockGroupCollection(ITemplate template)
		{
			this.template = template;
		}

		private void AddContentBlock(ContentBlock block)
		{
			Logger.Debug("AddContentBlock. Type {0}, pattern name {1}", block.GetType(), block.PatternName);
            // Blocks with no group name are skipped, so outside developer mode a pattern without a
            // group never appears in the list.
            string groupName = GetContentBlockGroupName(block);
			if (groupName != null)
			{
				AddContentBlock(groupName, block);
			}
		}

        private string GetContentBlockGroupName(IContentBlock block)
        {
            IContentBlockPattern pattern = block.Pattern;
            // A pattern's own group name wins. In developer mode, patterns without a group go to
            // _Hidden, which ranks last.
            if (!StringUtils.IsEmpty(pattern.GroupName))
            {
                return pattern.GroupName;
            }
    		else if (Website.DeveloperMode)
            {
                return "_Hidden";
            }
            return null;
        }

		public void Rebuild(RootContentBlockContainer rootContainer)
		{
			foreach (IContentBlockPattern pattern in template.ContentBlockPatterns)
			{
				// Outside developer mode, a pattern is offered only if it allows add and remove,
				// is enabled as a website feature, and is either not unique or not yet on the
				// page. Developer mode offers every pattern.
				if (Website.DeveloperMode || ((pattern.AllowAddRemove &&
					(!pattern.CoreLayoutInformation.Unique || rootContainer.FindContentBlockByPatternName(pattern.Name) == null) &&
                    Features.WebsiteFeatures.HasContentBlock(pattern.Name))))
				{
					// Patterns without a supporting type are skipped in every mode, developer mode
					// included.
					if (pattern.HasSupportType)
					{
					ContentBlock newContentBlock = (ContentBlock)template.ContentBlockFactory.CreateContentBlock(pattern.Name);
					AddContentBlock(newContentBlock);
				}
			}
            }

			// Sorting happens once, after all blocks are added. Later single changes re-sort only
			// what they touch.
			sortedGrops = new ArrayList(groupNameToGroup.Values);
			sortedGrops.Sort();

			foreach (ContentBlockGroup group in sortedGrops)
			{
				group.SortBlocks();
			}
		}

		private void AddContentBlock(string groupName, IContentBlock block)
		{
			// A group is created the first time its name is used.
			ContentBlockGroup group = this[groupName];
			if (group == null)
			{
				group = new ContentBlockGroup(groupName);
				groupNameToGroup[groupName] = group;
			}
			group.Add(block);
		}

		public IList Groups
		{
			get { return sortedGrops; }
		}

		public bool Contains(string groupName)
		{
			return groupNameToGroup.Contains(groupName);
		}

		private ContentBlockGroup this[string groupName]
		{
			get { return (ContentBlockGroup) groupNameToGroup[groupName]; }
		}

        public void WebpageContentBlockRemoved(IContentBlock removedBlock)
        {
            // A non-unique section never left the list, because insertion swapped it for a fresh
            // copy. So only unique sections are given back here.
            if (!removedBlock.Pattern.CoreLayoutInformation.Unique)
            {
                return;
            }
            string groupName = GetContentBlockGroupName(removedBlock);
            if (groupName == null)
            {
                return;
            }
            // A fresh block is created from the pattern name rather than adding the removed block
            // back.
            IContentBlock newBlock = template.ContentBlockFactory.CreateContentBlock(removedBlock.PatternName);
            ContentBlockGroup group = this[groupName];
            // If the group exists, the new block is sorted in and reported at its sorted index. If
            // the group is missing because its last block was taken earlier, it is recreated, put
            // back in display order and reported as a whole group.
            if (group != null)
            {
                group.Add(newBlock);
                group.SortBlocks();
                NotifyItemInserted(newBlock, group.IndexOf(newBlock));
            }
            else
            {
                group = new ContentBlockGroup(groupName);
                group.Add(newBlock);
                groupNameToGroup[groupName] = group;
                sortedGrops.Add(group);
                sortedGrops.Sort();
                NotifyItemInserted(group, sortedGrops.IndexOf(group));
            }
        }

        public void WebpageContentBlockInserted(IContentBlock insertedBlock)
        {
            string groupName = GetContentBlockGroupName(insertedBlock);
            if (groupName == null)
            {
                return;
            }
            ContentBlockGroup group = this[groupName];
            // Only a block taken from this list changes it. A block inserted from anywhere else
            // leaves the list as it is.
            if (!group.Contains(insertedBlock))
            {
                return;
            }
            // For a non-unique pattern, the dropped block is swapped for a fresh copy. Views see a
            // removal, then an insert at the copy's sorted index.
            if (!insertedBlock.Pattern.CoreLayoutInformation.Unique)
            {
                group.Remove(insertedBlock);
                IContentBlock newBlock = template.ContentBlockFactory.CreateContentBlock(insertedBlock.PatternName);
                group.Add(newBlock);
                group.SortBlocks();
                NotifyItemUpdated(insertedBlock, newBlock, group.IndexOf(newBlock));
            }
            else
            {
                // A unique pattern leaves the list. If that empties its group, the group itself is
                // removed from both the map and the sorted list and reported instead of the block.
                group.Remove(insertedBlock);
                if (group.Blocks.Count == 0)
                {
                    groupNameToGroup.Remove(groupName);
                    sortedGrops.Remove(group);
                    NotifyItemRemoved(group);
                }
                else
                {
                    NotifyItemRemoved(insertedBlock);
                }
            }            
        }

        private void NotifyItemInserted(object item, int index)
        {
            if (ItemInserted != null)
            {
                ItemInserted(this, new BindedItemEventArgs(item, index));
            }
        }

        private void NotifyItemRemoved(object item)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, new BindedItemEventArgs(item));
            }
        }

        private void NotifyItemUpdated(object oldItem, object newItem, int newItemIndex)
        {
            // An update is sent as a remove followed by an insert, so listeners need no separate
            // update handling.
            NotifyItemRemoved(oldItem);
            NotifyItemInserted(newItem, newItemIndex);
        }

		public ContentBlockGroup GetContentBlockGroup(IContentBlock block)
		{
            return this[GetContentBlockGroupName(block)];
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return sortedGrops.GetEnumerator();
		}

        public event BindedItemEventHandler ItemInserted;

        public event BindedItemEventHandler ItemRemoved;

        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ContentBlockGroupCollection));
    }

	/// <summary>
	/// Orders blocks by Name using string.CompareTo, which is culture-sensitive.
	/// </summary>
	public class ContentBlockNameComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			if (x is ContentBlock && y is ContentBlock)
			{
				ContentBlock cx = (ContentBlock) x;
				ContentBlock cy = (ContentBlock) y;
				return cx.Name.CompareTo(cy.Name);
			}
			else
			{
				throw new ArgumentException("object is not a ContentBlock");
			}
		}
	}
}
