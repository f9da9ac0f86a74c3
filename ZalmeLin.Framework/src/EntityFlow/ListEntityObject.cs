/*
 * Typed list entity backed by an ArrayList. Every add, insert, replace and remove first checks
 * that the list is writable, then runs through the overridable RegistryItem and UnregistryItem
 * hooks. When the item type implements IEntityObject, these hooks give items the owner as parent
 * (if the list has an owner and the item has a parent) and link InListEntityObject items back to
 * this list. Subclasses extend the hooks, for example to keep a key index. SetOwner registers the
 * items already present, so items added before an owner was set still get it.
 */
using System;
using System.Collections;
using System.Text;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.EntityFlow
{
    public class ListEntityObject: EntityObject, IListEntityObject
    {
        /// <summary>
        /// Given to items as their parent. It stays null until SetOwner is called.
        /// </summary>
        private IEntityObject owner;
        private ArrayList items = new ArrayList ();
        private Type itemType;
        /// <summary>
        /// When false, item parents are never touched, but InListEntityObject links are still set.
        /// </summary>
        private bool hasOwner;
        private bool isEntityCollection;
        private bool isReadOnly = false;

        public ListEntityObject(Type itemType, bool hasOwner)
		{
            this.itemType = itemType;
            this.hasOwner = hasOwner;
            // Decided once from the item type. All registration work in the hooks depends on it.
            this.isEntityCollection = typeof (IEntityObject).IsAssignableFrom (itemType);
		}

        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        protected virtual void SetReadOnly (bool value)
        {
            isReadOnly = value;
        }

        protected void CheckCanWrite ()
        {
            if (isReadOnly)
                throw new InvalidOperationException ("Cannot modify readonly list");
        }

        /// <summary>
        /// A live enumerator over the items. ArrayList enumerators throw if the list changes during
        /// enumeration.
        /// </summary>
        public IEnumerator GetEnumerator ()
        {
            return this.items.GetEnumerator ();
        }

        protected IEntityObject GetOwner ()
        {
            return owner;
        }

        protected void SetOwner(IEntityObject owner)
        {
            this.owner = owner;
            // Runs RegistryItem again on every existing item, so each one receives the new owner
            // as parent.
            RegistryItems ();
        }

        private void RegistryItems ()
        {
            // For non-entity item types the hooks are not called here at all, overrides included.
            if (isEntityCollection)
            {
                foreach (IEntityObject item in this)
                {
                    RegistryItem (item);
                }
            }
        }

        protected virtual void RegistryItem (object item)
        {
            if (isEntityCollection)
            {
                IEntityObject entity = (IEntityObject) item;
                // SetParent is called only for items whose HasParent is true.
                if (hasOwner && entity.OperationsProperties.HasParent)
                    entity.OperationsProperties.SetParent (owner);
                if (item is InListEntityObject)
                    ((InListEntityObject)item).SetList (this);
            }
        }

        private void UnregistryItems ()
        {
            if (isEntityCollection)
            {
                foreach (IEntityObject item in this)
                {
                    UnregistryItem (item);
                }
            }
        }

        protected virtual void UnregistryItem (object item)
        {
            if (isEntityCollection) 
            {
                IEntityObject entity = (IEntityObject) item;
                if (hasOwner && entity.OperationsProperties.HasParent)
                    entity.OperationsProperties.SetParent (null);
                if (item is InListEntityObject)
                    ((InListEntityObject)item).SetList (null);
            }
        }

        [HideProperty]
        public Type ItemType
        {
            get { return itemType; }
        }

        public ICollection CollectionContent
        {
            get { return this.items; }
            set 
            {
                // Items are unregistered before the list is cleared. A null value leaves the list
                // empty.
                UnregistryItems ();
                Clear ();
                if (value == null)
                    return;
                // Reserves room for the incoming items before they are added one by one.
                items.Capacity = value.Count;
                foreach (object item in value)
                    InternalAdd (item);
            }
        }

        protected int InternalAdd (object item)
        {
            CheckCanWrite ();
            // Appends at the end. Example: with 2 items the new one lands at index 2, which is
            // returned.
            InternalInsert (Count, item);
            return Count - 1;
        }

        protected internal int InternalIndexOf (object item)
        {
            return this.items.IndexOf (item);
        }

        protected internal void InternalInsert (int index, object item)
        {
            CheckCanWrite ();
            if (item == null)
                throw new ArgumentNullException ("Cannot add null object to collection \"" + this + "\"");
            // IsAssignableFrom also accepts subclasses of itemType.
            if (!itemType.IsAssignableFrom (item.GetType ()))
                throw new ArgumentException ("Invalid item type \"" + item.GetType () + "\", expected \"" + itemType + "\".");
            // The item goes into the list before registration. If RegistryItem throws, it is taken
            // out again and the exception is rethrown, leaving the list as it was.
            items.Insert (index, item);
            try
            {
                RegistryItem (item);
            }
            catch 
            {
                items.RemoveAt (index);
                throw;
            }
        }

        protected internal void InternalRemove (object item)
        {
            CheckCanWrite ();
            if (item == null)
                throw new ArgumentNullException ("Cannot add null object to collection \"" + this + "\"");
            // Unregistration runs before removal, even when the item is not in the list.
            // ArrayList.Remove takes out only the first equal entry.
            UnregistryItem (item);
            items.Remove (item);
        }

        protected internal void InternalSetItem (int index, object item)
        {
            CheckCanWrite ();
            if (item == null)
                throw new ArgumentNullException ("Cannot add null object to collection \"" + this + "\"");
            if (!itemType.IsAssignableFrom (item.GetType ()))
                throw new ArgumentException ("Invalid item type \"" + item.GetType () + "\", expected \"" + itemType + "\".");
            object currentItem = items [index];
            // Reference-equal: putting the same object back changes nothing and registers nothing.
            if (currentItem == item)
                return; // nothing to do
            UnregistryItem (currentItem);
            items [index] = item;
            try
            {
                RegistryItem (item);
            }
            catch 
            {
                // On failure the old item is restored and registered again before the exception is
                // rethrown.
                items [index] = currentItem;
                RegistryItem (currentItem);
                throw;
            }
        }

        protected internal object InternalGetItem (int index)
        {
            return items [index];
        }

        public int Count 
        {
            get { return items.Count; }
        }

        public void Clear ()
        {
            CheckCanWrite ();
            // Removes from the front one at a time, so each item goes through InternalRemove and
            // is unregistered.
            while (Count > 0)
                InternalRemove (items [0]);
        }

        public override string ToString()
        {
            StringBuilder ret = new StringBuilder ();
            // The heading uses the entity type name from OperationsProperties, followed by each
            // element on its own line.
            ret.Append ("Collection size = \"" + Count + "\", " + OperationsProperties.EntityType.FullName + "{\n");
            foreach (object element in this)
                ret.Append (element.ToString () + ";\n");
            ret.Append ("}");
            return ret.ToString();
        }

        public override object Clone()
        {
            // Replaces each ICloneable element in the clone's items with its Clone(). Other
            // elements are kept as they are. No registration hook runs for the clone.
            ListEntityObject clone = (ListEntityObject) base.Clone();
            for (int i = 0; i < clone.items.Count; ++i)
            {
                object itemClone = clone.items [i];
                if (itemClone is ICloneable)
                    clone.items [i] = ((ICloneable) itemClone).Clone ();
            }
            return clone;
        }

        protected internal bool InternalContains (object item)
        {
            return items.Contains (item);
        }
        
        public IListEntityObjectEditor CreateListEntityObjectEditor ()
        {
            return new ListEntityObjectEditor (this);
        }

        public IEnumerable CreateStableEnumeration()
        {
            // A snapshot copy. Callers can enumerate it while the list itself is being changed.
            return new ArrayList (items);
        }
    }
}
