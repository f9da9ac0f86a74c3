/*
 * Holds WebpageLocationRule entities. The string indexer scans them in order, case-sensitively,
 * returns the first rule whose Name matches, and throws ArgumentException when none matches.
 */
using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement
{
    public class WebpageLocationRuleCollection : ListEntityObject
    {
		public WebpageLocationRuleCollection() : base(typeof(WebpageLocationRule), false)
		{
		}

        public WebpageLocationRule this[string name]
        {
            get
            {
                foreach (WebpageLocationRule RuleItem in this)
                {
                    if (RuleItem.Name == name)
                        return RuleItem;
                }
                throw new ArgumentException(string.Format("WebpageLocationRule with name {0} not found.", name));
            }
        }
	}
}
