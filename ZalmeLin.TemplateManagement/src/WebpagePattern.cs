/*
 * Entity for a webpage pattern within a template: its name, group, visibility, optional support
 * type and XSLT file names. XSLT names come from ExplicitXsltBaseName, or Name when that is empty,
 * and are resolved to paths through the owning template's XsltImportResolver. The placement rule
 * is fetched from the shared WebpageLocationRuleManager by LocationRuleName. That rule decides
 * which of the template's patterns may be children and whether this one may be added, removed or
 * copied.
 */
using System;
using System.IO;
using System.Xml.Xsl;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Exceptions;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;


namespace ZalmeLin.TemplateManagement
{
	public class WebpagePattern : EntityObject, IWebpagePattern
	{
		#region Const
		public static readonly string CorePagePatternName = "page";
		#endregion

		#region Ctor
		/// <summary>
		/// Forces the shared rule manager, and with it the built-in rules, to exist once the first
		/// pattern is constructed.
		/// </summary>
		public WebpagePattern()
		{
            WebpageLocationRuleManager.GetInstance();
		}
		#endregion

		#region Props
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        
        public bool IsDynamicServerPage
		{
            get { return !StringUtils.IsEmpty(DynamicServerXsltPath); }
		}

		public string DynamicServerXsltPath
		{
			get { return dynamicServerXsltPath; }
			set { dynamicServerXsltPath = value; }
		}

		public PatternVisibilities Visibility
		{
			get { return visibility; }
			set { visibility = value; }
		}

		/// <summary>
		/// Only Default appears in menus and only System is hidden from local users; any other
		/// visibility is shown to local users but left out of menus.
		/// </summary>
		public bool IsVisibleInMenu
		{
			get { return PatternVisibilities.Default == Visibility; }
		}

		public bool IsLocalUserVisible 
		{
			get { return PatternVisibilities.System != Visibility; }
		}
		#endregion

		#region IPattern implemenation
		[Framework.Relations.ParentEntityAttribute]
		public ITemplate Template
		{
			get { return this.template; }
			set { this.template = value; }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public string GroupName
		{
			get { return this.groupName; }
			set { this.groupName = value; }
		}
		#endregion

		#region Support
		/// <summary>
		/// Null when SupportTypeName is empty; otherwise the name is resolved through
		/// ReflectionUtils.RequireType on every read.
		/// </summary>
		public Type SupportType
		{
			get
			{
				if (!this.HasSupportType)
				{
					return null;
				}
				return ReflectionUtils.RequireType(this.SupportTypeName);
			}
		}

		public string SupportTypeName
		{
			get { return this.supportTypeName; }
			set { this.supportTypeName = value; }
		}

		public bool HasSupportType
		{
			get { return !StringUtils.IsEmpty(this.SupportTypeName); }
		}
        #endregion

		#region Support
		public bool Unique
		{
			get { return this.unique; }
			set { this.unique = value; }
		}
		#endregion

		#region IContentBlockPattern implemenation

		/// <summary>
		/// With Name 'news' and no explicit base, the files are 'news.xslt' and 'news_proxy.xslt';
		/// with ExplicitXsltBaseName 'article' they become 'article.xslt' and 'article_proxy.xslt'.
		/// </summary>
		public string XsltBaseName
		{
			get 
			{
                if (!StringUtils.IsEmpty(this.ExplicitXsltBaseName))
                {
                    return this.ExplicitXsltBaseName;
                }
				return this.Name;
			}
		}

		public string ExplicitXsltBaseName
		{
			get { return this.explicitXsltBaseName; }
			set { this.explicitXsltBaseName = value; }
		}

		/// <summary>
		/// Reads the rule on every access, so a LocationRuleName with no matching rule throws
		/// ArgumentException from the rule collection.
		/// </summary>
		public bool AllowAddRemove
		{
			get { return this.LocationRule.AllowAddRemove; }
		}

		public bool HasProxyXslt
		{
			get
			{
				string path = this.GetFileName(this.ProxyXsltFileName);
				return File.Exists(path);
            }
		}

		/// <summary>
		/// Resolves the short name against the template's XSLT import resolver with no base URI and
		/// converts the result to a file path, so Template must be set first.
		/// </summary>
		protected string GetFileName(string shortName)
		{
			Uri uri = this.Template.XsltImportResolver.ResolveUri(null, shortName);
			return FileUtils.FileNameFromUri(uri);
		}
		public string ProxyXsltFileName
		{
			get { return this.XsltBaseName + "_proxy.xslt"; }
		}

		public string XsltFileName
		{
			get
			{
				return this.XsltBaseName + ".xslt";

			}
		}

		public bool HasXslt
		{
			get
			{
				return File.Exists(this.GetFileName(this.XsltFullFileName));
			}
		}

		public string XsltFullFileName
		{
			get { return this.GetFileName(this.XsltFileName); }
		}
		#endregion

		#region Relations
		/// <summary>
		/// Returns every pattern of the owning template whose rule name appears in this pattern's
		/// rule children, possibly including this pattern itself. The rule is looked up once,
		/// before the loop.
		/// </summary>
		public System.Collections.IList GetAvaliableChildrenPatterns()
		{
			System.Collections.ArrayList availableList = new System.Collections.ArrayList();
			WebpageLocationRule rule = this.LocationRule;
			foreach (IWebpagePattern pattern in this.Template.WebpagePatterns)
			{
				if (rule.CanHaveChildren(pattern))
				{
					availableList.Add(pattern);
				}
			}
			return availableList;
		}

		public WebpageLocationRule LocationRule
		{
            get
            {
                return WebpageLocationRuleManager.GetInstance().Rules[LocationRuleName];
            }
		}

		public string LocationRuleName
		{
			set { locationRuleName = value; }
			get { return locationRuleName; }
		}
		#endregion

		/// <summary>
		/// Only non-unique patterns whose rule allows adding and removing can be copied.
		/// </summary>
		public bool CanCopy
		{
			get { return (!Unique) && AllowAddRemove; }
		}

		#region Fields
        private string groupName;
		private string name;
		private ITemplate template;
		private string dynamicServerXsltPath;
		private string supportTypeName;
		private bool unique;
        private string explicitXsltBaseName;
        private string displayName;
        private PatternVisibilities visibility = PatternVisibilities.Default;
		#endregion
	    private string locationRuleName;


	}
}
