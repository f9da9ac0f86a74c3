/*
 * Describes a page to build from a template and builds it, with its content and child pages.
 * CreateWebpage makes either a plain Webpage or an instance of the pattern's support type, then
 * builds the content tree and the children. Content starts either from a fresh root block or from
 * the content of the description named by BaseDescriptionId, and each content block description is
 * added on top of it. Children are built recursively from pattern names looked up in the same
 * owning WebpageDescriptionCollection.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;

namespace ZalmeLin.WebsiteManagement.WebsiteBuilder
{
	public class WebpageDescription : InListEntityObject
	{
		public static readonly string RootContnetBlockPatternName = "root";
		public static readonly string RootWebpagePatternName = "page-root";
		private WebpageDescription parent;
		private ContentBlockDescriptionCollection contnetDescription;

		private string descriptionId = null;
		private string baseDescriptionId = null;
		private string patternName = null;
		private ChildrenWebpageDescriptionList childrenWebpageDescriptionList = new ChildrenWebpageDescriptionList();
		/// <summary>
		/// Filled by WebpageDescriptionHierarchicalCollection.CreateHierarchy from
		/// BaseDescriptionId links. It is separate from the pattern-name list used to build child
		/// pages, and neither it nor Parent is stored.
		/// </summary>
		private WebpageDescriptionHierarchicalCollection children = new WebpageDescriptionHierarchicalCollection();

		public WebpageDescription()
		{
			this.contnetDescription = new ContentBlockDescriptionCollection(this);
		}

		[PartOfCompositeEntity]
		public ContentBlockDescriptionCollection ContnetDescription
		{
			get
			{
				return contnetDescription;
			}
		}
		
			
		public string DescriptionId
		{
			get
			{
				return descriptionId;
			}
			set
			{
				descriptionId = value;
			}
		}

		public string PatternName
		{
			get
			{
				return patternName;
			}
			set
			{
				patternName = value;
			}
		}
	
		public string BaseDescriptionId
		{
			get
			{
				return baseDescriptionId;
			}
			set
			{
				baseDescriptionId = value;
			}
		}

		public ITemplate Template
		{
			get
			{
				return ((WebpageDescriptionCollection) this.List).Template;
			}
		}

		public Webpage CreateWebpage()
		{
			Webpage webpage;

			// Without a pattern name the page is a plain Webpage, and no name or pattern name is
			// set here.
			if ( StringUtils.IsEmpty(this.PatternName) )
			{
				webpage = new Webpage();
			}
			else
			{
				// The created type must derive from Webpage, or the cast throws.
				IWebpagePattern pattern = this.Template.WebpagePatterns[this.PatternName];
				Type type = pattern.SupportType;
				webpage = (Webpage) ReflectionUtils.CreateObject(type);
				webpage.Name = pattern.DisplayName;
				webpage.PatternName = pattern.Name;
			}

			webpage.Template = this.Template;
			webpage.Content = this.CreateWebpageContent();
			this.CreateChildren(webpage);
			return webpage; 
		}

		public RootContentBlockContainer CreateWebpageContent()
		{
			RootContentBlockContainer rootContnet;

			// With a base description, that description's whole page is built, its content root is
			// taken, and the base page's reference to the root is cleared.
			if ( StringUtils.IsEmpty(this.BaseDescriptionId) )
			{
				rootContnet = (RootContentBlockContainer) this.Template.ContentBlockFactory.CreateContentBlock(RootContnetBlockPatternName);
				// The root block's id is set to its pattern name, root.
				rootContnet.Id = RootContnetBlockPatternName;
			}
			else
			{				
				WebpageDescription baseDescription = ((WebpageDescriptionCollection)this.List).RequireWebpageDescriptionById(baseDescriptionId);
				Webpage baseWebpage = baseDescription.CreateWebpage();
				rootContnet = (RootContentBlockContainer) baseWebpage.Content;
				baseWebpage.Content = null;
			}

			// Blocks are added in list order. A block whose parent id names another listed block
			// needs that block earlier in the list, or the container lookup throws.
			foreach(ContentBlockDescription descr in this.contnetDescription)
			{
				descr.CreateAndPlaceContentBlock(rootContnet);
			}

			return rootContnet;
		}

		[PartOfCompositeEntity]
		public ChildrenWebpageDescriptionList ChildrenWebpageDescriptionList
		{
			get
			{
				return childrenWebpageDescriptionList;
			}
		}
		
		[IgnoreStoringAttribute]
		public WebpageDescriptionHierarchicalCollection Children
		{
			get
			{
				return children;
			}
		}

		[IgnoreStoringAttribute]
		public WebpageDescription Parent
		{
			get
			{
				return parent; 
			}
			set
			{
				parent = value;
			}
		}

		private void CreateChildren(Webpage webpage)
		{
			// Each entry is a pattern name, not an id. The first description with that pattern is
			// used, and a missing one throws ArgumentException.
			foreach(string childPatternName in childrenWebpageDescriptionList)
			{
				WebpageDescription childDescription = ((WebpageDescriptionCollection)this.List).RequireWebpageDescriptionByPatternName(childPatternName);
				webpage.Children.Add(childDescription.CreateWebpage());
			}
		} 
	}
}
