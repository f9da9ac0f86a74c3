/*
 * Walks the body rules of a stylesheet and hands every leaf attribute to ValueOperation, which
 * derived classes override. Each instance owns a PropertyObjectsStore built from the task passed
 * in, and derived classes reach it through the protected property.
 */
using System;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.Attributes;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
    public abstract class AttributeValueOperations
    {
        PropertyObjectsStore propertyObjectsStore;

        public AttributeValueOperations(CustomizeTemplateStylesTask task)
        {
            this.propertyObjectsStore = new PropertyObjectsStore(task);
        }
        /// <summary>
        /// A rule qualifies when its selector contains "body" or "BODY" anywhere, such as "div
        /// body". A mixed-case spelling like "Body" is not matched.
        /// </summary>
        public void SetValues(
            CssRuleCollection rules)
        {
            foreach (CssRule rule in rules)
            {
                if (( rule.SelectorText.IndexOf("body")!= -1) || ( rule.SelectorText.IndexOf("BODY")!= -1) )
                {
                        MoveOnAttributtes(rule.Style.Attributes);
                }
            }
        }
        /// <summary>
        /// Composite attributes are unfolded recursively, so ValueOperation only ever receives
        /// non-composite attributes.
        /// </summary>
        private void MoveOnAttributtes(ICssAttributeCollection attributes)
        {
            foreach(ICssAttribute attribute in attributes)
            {
                if (attribute is AbstractCompositeCssAttribute)
                {
                    MoveOnAttributtes(((AbstractCompositeCssAttribute)attribute).Children);
                }
                else
                {
                    ValueOperation(attribute);
                }
            }
        }
        /// <summary>
        /// The base implementation does nothing.
        /// </summary>
        protected virtual void ValueOperation(ICssAttribute attribute)
        {
        }
        protected PropertyObjectsStore PropertyObjectsStore
        {
            get { return this.propertyObjectsStore; }
        }
    }
}
