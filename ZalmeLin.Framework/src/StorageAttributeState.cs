/*
 * Attribute that fixes whether a property is storable; EntityDescriptor2 uses its State ahead of
 * the getter-and-setter rule, and Default falls back to that rule.
 */
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework
{
    /// <summary>
    /// Summary description for StorageAttributeState.
    /// </summary>
    public class StorageAttributeState : Attribute
    {
        private StorageState state = StorageState.Storable;

        public StorageAttributeState(StorageState state)
        {
            this.state = state;
        }

        public StorageState State
        {
            get
            {
                return state;
            }
            set
            {
                this.state = value;
            }
        }
    }
}
