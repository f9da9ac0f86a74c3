/*
 * Entity dictionary of template layout information keyed by pattern name.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement.Layout
{
    public class TemplateLayoutInformationCollection : AbstractDictionaryEntityObject, ITemplateLayoutInformationCollection
    {
        public TemplateLayoutInformationCollection() : base(typeof(TemplateLayoutInformation), false)
        {
        }

        protected override object GetItemKey(object item)
        {
            // The key is read from PatternName, so an item must have its pattern name set before
            // it is added.
            return ((TemplateLayoutInformation)item).PatternName;
        }

        public ITemplateLayoutInformation this[string patternName]
        {
            get
            {
                // When a pattern has no entry, the shared null instance is returned, so callers
                // never get null.
                ITemplateLayoutInformation result = (ITemplateLayoutInformation)GetItemByKey(patternName);
                if (result == null)
                {
                    return TemplateLayoutInformation.NullTemplateLayoutInformation;
                }
                return result;
            }
        }

        public void Add(TemplateLayoutInformation layoutInformation)
        {
            InternalAdd(layoutInformation);
        }
    }
}
