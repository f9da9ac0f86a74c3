/*
 * Entity for a named webpage placement rule. It lists the rule names whose patterns may sit
 * beneath it, and whether patterns using it may be added or removed. WebpagePattern finds its rule
 * by name through WebpageLocationRuleManager.
 */
using System.Net.Mime;

using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Exceptions;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.TemplateManagement
{
    public class WebpageLocationRule : EntityObject
    {
        #region Fields
        private string name;
        private bool allowAddRemove;
        /// <summary>
        /// Holds rule names as strings, not rule objects; CanHaveChildren matches them against a
        /// pattern's LocationRuleName.
        /// </summary>
        private ListEntityObject childrenRuleNames = new ListEntityObject(typeof (string), false);
        #endregion

        #region Ctor
        public WebpageLocationRule()
        {
        }
        #endregion


        #region Props
        [PartOfCompositeEntity]
        public ListEntityObject ChildrenRuleNames
        {
            get { return childrenRuleNames; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion


        #region Relations
        /// <summary>
        /// True when the pattern's LocationRuleName equals any listed child rule name, compared
        /// case-sensitively. For example, with children 'section' and 'article', a pattern on rule
        /// 'article' qualifies and one on 'Article' does not.
        /// </summary>
        public bool CanHaveChildren(IWebpagePattern pattern)
        {
            foreach (string RuleName in childrenRuleNames)
            {
                if (pattern.LocationRuleName == RuleName)
                    return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Read by WebpagePattern.AllowAddRemove for every pattern assigned to this rule.
        /// </summary>
        public bool AllowAddRemove
        {
            get { return allowAddRemove; }
            set { allowAddRemove = value; }
        }
    }
}
