/*
 * Editing front end for a ListEntityObject. Insertions and removals go through the list's internal
 * methods and then raise ItemInserted or ItemRemoved with the item and, for inserts, its index.
 * Add, AddNew and the moves are built on Insert and Remove, so they raise the same events. The
 * indexer setter and Clear write to the list without raising any.
 */
using System;
using System.Collections;
using NLog;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.EntityFlow
{
	public class ListEntityObjectEditor : IListEntityObjectEditor, IEnumerable
    {
        public event BindedItemEventHandler ItemInserted;
        public event BindedItemEventHandler ItemRemoved;

		ListEntityObject listEntityObject;

        public ListEntityObjectEditor(ListEntityObject listEntityObject)
        {
			this.listEntityObject = listEntityObject;
		}

        public void AddNew(string itemClassName)
        {
            // The class name is resolved and instantiated by reflection; ItemClassNames offers the
            // single name this editor expects.
            object newItem = ReflectionUtils.CreateObject(itemClassName);
            Add(newItem);
		}

        public void Add(object item)
        {
            // Appending is an insert at the current Count, so listeners receive the new last
            // index.
            Insert(listEntityObject.Count, item);
		}

        public void Insert(int index, object item)
        {
            listEntityObject.InternalInsert(index, item);
			if (ItemInserted!=null)
			{
				ItemInserted(this, new BindedItemEventArgs(item, index));
			}
		}

        public void Remove(object item)
        {
         	listEntityObject.InternalRemove(item);
            if (ItemRemoved!=null)
            {
                ItemRemoved(this, new BindedItemEventArgs(item));
            }
        }

        public void MoveUp(object item)
        {
            MoveItem(item, -1);
        }

        public void MoveDown(object item)
        {
            MoveItem(item, 1);
        }

        private void CheckContainsItem(object item)
        {
            if (!listEntityObject.InternalContains(item))
            {
                throw new InvalidOperationException(
                     String.Format("Item {0} not found in {1}", item, listEntityObject));
            }
        }

        /// <summary>
        /// A move is a Remove followed by an Insert, firing both events. Example: with five items,
        /// MoveDown on index 2 removes the item and inserts it at 3 of the remaining four, placing
        /// it after its former neighbour. MoveUp on index 0 gives -1 and returns without change.
        /// </summary>
        private void MoveItem(object item, int desireShift)
        {
            CheckContainsItem(item);
            int itemIndex = IndexOf(item);
            int shiftedIndex = checked(itemIndex + desireShift);
            if (shiftedIndex >= Count || shiftedIndex < 0)
            {
                return;
            }
            Remove(item);
            Insert(shiftedIndex, item);
        }

        public int Count
        {
            get
            {
                return listEntityObject.Count;
            }
        }

        public int IndexOf(object item)
        {
            return listEntityObject.InternalIndexOf(item);
        }

        /// <summary>
        /// Always holds exactly one name, the list's ItemType.FullName, and is built anew on each
        /// read.
        /// </summary>
        public ICollection ItemClassNames
        {
            get
            {
                ArrayList itemClassNames = new ArrayList();
                itemClassNames.Add(listEntityObject.ItemType.FullName);
                return itemClassNames;
            }
        }

        public object this[int index]
        {
            get
            {
                return listEntityObject.InternalGetItem(index);
            }
            set
            {
                listEntityObject.InternalSetItem(index, value);
            }
        }

		public IEnumerator GetEnumerator()
		{
			return listEntityObject.GetEnumerator();
		}

        public void Clear()
        {
            listEntityObject.Clear();
		}
		
		public IListEntityObject ListEntityObject
		{
			get
			{
				return listEntityObject;
			}
		} 
    }
}
