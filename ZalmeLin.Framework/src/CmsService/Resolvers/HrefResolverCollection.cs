/*
 * Keyed, ownerless collection of AbstractHrefResolver items, indexed by each resolver's IdName.
 * The string indexer throws for an unknown name. FindDescriptorByAttributeNames returns the
 * resolver for the first listed name that is present, or null.
 */
using ZalmeLin.Framework.EntityFlow;
using System.Collections;

namespace ZalmeLin.Framework.CmsService.Resolvers
{
    public class HrefResolverCollection : AbstractDictionaryEntityObject, IHrefResolverCollection
    {      
		public HrefResolverCollection () : base (typeof (AbstractHrefResolver), false)
        {}

        public IHrefResolver this [string attributeName]
        {
            get { return (IHrefResolver) RequireItemByKey (attributeName); }
        }

        protected override object GetItemKey(object item)
        {
            // Read when the item is registered and again when it is unregistered.
            return ((IHrefResolver) item).IdName;
        }

        public IHrefResolver FindDescriptorByAttributeNames (ICollection names)
        {
            // The order of names decides which match wins. An empty collection gives null.
            foreach (string name in names)
            {
                if (InternalContainsKey (name))
                    return this [name];
            }
            return null;
        }
    }
}
