/*
 * Tracks the net additions and removals of items since the last Reset, so that adding and then
 * removing the same item cancels out. Two lists hold the pending adds and removes. The four
 * properties expose them as commit views or as rollback views: rolling back undoes adds by
 * removing those items, and undoes removes by adding those items back.
 */
namespace ZalmeLin.MediaLibraryManagement {
    using System;
    using System.Collections;

    public class ChangesMonitor {
        public ChangesMonitor() {

        }
        private ArrayList addedItems = new ArrayList();

        private ArrayList removedItems = new ArrayList();
        /// <summary>
        /// If the item is pending removal, adding it only cancels that removal. Otherwise it is
        /// recorded once, so calling RegistryAdd(x) twice leaves one entry.
        /// </summary>
        public void RegistryAdd(object item) {
            if (removedItems.Contains(item)) {
                removedItems.Remove(item);
            } else {
                if (!addedItems.Contains(item)) {
                    addedItems.Add(item);
                }
            }
        }
        public void RegistryRemove(object item) {
            if (addedItems.Contains(item)) {
                addedItems.Remove(item);
            } else {
                if (!removedItems.Contains(item)) {
                    removedItems.Add(item);
                }
            }
        }
        public void Reset() {
            removedItems.Clear();
            addedItems.Clear();
        }
        /// <summary>
        /// Returns the live list rather than a copy, so a later RegistryAdd, RegistryRemove or
        /// Reset changes what the caller holds.
        /// </summary>
        public ICollection RollbackRemoves {
            get {
                return addedItems;
            }
        }
        public ICollection RollbackAdds {
            get {
                return removedItems;
            }
        }
        public ICollection CommitRemoves {
            get {
                return removedItems;
            }
        }
        public ICollection CommitAdds {
            get {
                return addedItems;
            }
        }
    }
}
