/*
 * Abstract base for resolvers whose Resolve maps a resource id to a string within a generation
 * context. The ExpandableObjectConverter attribute lets property grids expand it. IdName is the
 * key HrefResolverCollection stores it under.
 */
using ZalmeLin.Framework.EntityFlow;
using System.ComponentModel;

namespace ZalmeLin.Framework.CmsService.Resolvers
{
    [TypeConverter (typeof (ExpandableObjectConverter))]
    public abstract class AbstractHrefResolver: EntityObject, IHrefResolver
    {
        protected AbstractHrefResolver ()
        {}

        public string IdName 
        {
            get {return idAttributeName; }
            set {idAttributeName = value; }
        }

        private string idAttributeName;

        public abstract string Resolve (ICmsGeneratorContext generationContext, string resourceId);
    }
}
