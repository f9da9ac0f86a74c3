/*
 * Adds a Hashtable index on top of ListEntityObject, keyed by whatever GetItemKey returns for an
 * item. The index is kept in step through the RegistryItem and UnregistryItem hooks, which run on
 * every insert, replace and removal in the base list. Each base hook runs before the index is
 * changed.
 */
using System;
using System.Collections;

namespace ZalmeLin.Framework.EntityFlow
{
    public abstract class AbstractDictionaryEntityObject: ListEntityObject
    {
        protected IDictionary dictionary = new Hashtable ();

        public AbstractDictionaryEntityObject(Type itemType, bool hasOwner): base (itemType, hasOwner)
        {}

        protected override void RegistryItem(object item)
        {
            base.RegistryItem (item);
            // Hashtable.Add throws on a duplicate key. In InternalInsert that exception removes
            // the new item from the list again.
            dictionary.Add (GetItemKey (item), item);
        }

        protected override void UnregistryItem(object item)
        {
            base.UnregistryItem (item);
            // Removing a key that is not in the table does nothing.
            dictionary.Remove (GetItemKey (item));
        }

        protected object RequireItemByKey (object key)
        {
            object item = dictionary [key];
            // The Hashtable indexer returns null for an absent key, so a missing item becomes
            // ArgumentOutOfRangeException here. GetItemByKey returns null instead.
            if (item == null)
                throw new ArgumentOutOfRangeException ("key", key, string.Format ("Item not found in {0}.", GetType().FullName));
            return item;
        }

        protected object GetItemByKey (object key)
        {
            return dictionary [key];
        }

        protected bool InternalContainsKey (object key)
        {
            return dictionary.Contains (key);
        }

        protected abstract object GetItemKey (object item);
    }
}
