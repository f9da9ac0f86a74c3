/*
 * Declares the model of a website as a tree of webpages. Each page has a parent, an index among
 * its siblings, a level, a pattern, child pages, and a root content block container for its
 * content. The file also defines the kinds of XSLT generation for content blocks, the visibility
 * flags of page patterns, and the contracts of page patterns, page collections and the factory
 * that creates pages by pattern name.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.TemplateManagement.Cms
{
	/// <summary>
	/// Plain values 0 to 2, not flags. Client, Server and ServerProxy are alternatives taken by
	/// CollectDynamicXslt.
	/// </summary>
	public enum ContentBlockXsltGenerationTypes
	{
		Client			= 0,
		Server			= 1,
		ServerProxy		= 2
	}
    public interface IWebpage : ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable
    {
        string Id { get; set; }
        string Path { get; }
        [ZalmeLin.Framework.Relations.IgnoreStoringAttribute()]
        ZalmeLin.TemplateManagement.ITemplate Template { get; set; }
        ZalmeLin.TemplateManagement.IWebpagePattern Pattern { get; }
        string PatternName { get; }
        /// <summary>
        /// Content is settable. The container type declares OwnerWebpage, marked ParentEntity, as
        /// its link to a page.
        /// </summary>
        ZalmeLin.TemplateManagement.Cms.IRootContentBlockContainer Content { get; set; }
        [ZalmeLin.Framework.Relations.PartOfCompositeEntity()]
        ZalmeLin.TemplateManagement.Cms.IWebpageCollection Children { get; }
        string Name { get; set; }
        ZalmeLin.TemplateManagement.Cms.IWebpage Parent { get; }
        string RelativeUri { get; }
        void Remove();
        int Index { get; }
        /// <summary>
        /// Traverse hands pages to an IWebpageHandler whose Handle returns a bool, the same shape
        /// as content block traversal.
        /// </summary>
        bool Traverse(ZalmeLin.TemplateManagement.Cms.IWebpageHandler handler);
        int Level { get; }
        ZalmeLin.TemplateManagement.Cms.IWebsite Website { get; }
        /// <summary>
        /// Takes the framework's GenerationTypes, not the ContentBlockXsltGenerationTypes enum
        /// declared above.
        /// </summary>
        string TransformContent(ZalmeLin.Framework.GenerationTypes generationType);
    }
    public interface IRootContentBlockContainer : ZalmeLin.TemplateManagement.Cms.IContentBlockContainer, ZalmeLin.TemplateManagement.Cms.IContentBlock, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable
    {
        [ZalmeLin.Framework.Relations.ParentEntityAttribute()]
        ZalmeLin.TemplateManagement.Cms.IWebpage OwnerWebpage { get; set; }
        /// <summary>
        /// Collects XSLT into the given collector for one of the three generation types.
        /// </summary>
        void CollectDynamicXslt( ZalmeLin.TemplateManagement.Cms.ContentBlockXsltCollector blockXsltCollector, ZalmeLin.TemplateManagement.Cms.ContentBlockXsltGenerationTypes xsltGenerationTypes );
        System.Collections.IList GetNamesOfUsedPatterns();
        ZalmeLin.TemplateManagement.LayoutControl.RootLayoutItemContainer CreateLayout();
        /// <summary>
        /// These are two lookups inside the block tree, one by pattern name and one by block Id.
        /// Each returns a single IContentBlock.
        /// </summary>
        ZalmeLin.TemplateManagement.Cms.IContentBlock FindContentBlockByPatternName( string patternName );
        ZalmeLin.TemplateManagement.Cms.IContentBlock FindContentBlockById( string id );
    }
	public interface IWebpageHandler
	{
		bool Handle( IWebpage page );
	}
	public interface IRootWebpage : ZalmeLin.TemplateManagement.Cms.IWebpage
	{
	}
    public interface IWebpageCollection : ZalmeLin.Framework.EntityFlow.IListEntityObject, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.Collections.IEnumerable
    {
        /// <summary>
        /// CreateUnconflictedName takes a name and returns a string, and HasUnconflictedName checks
        /// one page. How a conflict is judged rests with the implementation.
        /// </summary>
        string CreateUnconflictedName( string name );
        void Insert( int index, ZalmeLin.TemplateManagement.Cms.IWebpage child );
        void Remove( ZalmeLin.TemplateManagement.Cms.IWebpage webpage );
        int IndexOf( ZalmeLin.TemplateManagement.Cms.IWebpage webpage );
        bool HasUnconflictedName( ZalmeLin.TemplateManagement.Cms.IWebpage webpage );
        ZalmeLin.TemplateManagement.Cms.IWebpage this[int index] { get; }
        int Add( ZalmeLin.TemplateManagement.Cms.IWebpage webpage );
        /// <summary>
        /// These are two enumerable views of the children, named after the Browsable and
        /// LocalUserVisible values of PatternVisibilities.
        /// </summary>
        System.Collections.IEnumerable LocalUserVisibleChildren { get; }
        System.Collections.IEnumerable BrowsableChildren { get; }
    }
    public interface IWebpageFactory : ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable
    {
        ZalmeLin.TemplateManagement.Cms.IWebpage CreateWebpage(string patterName);
    }
}
namespace ZalmeLin.TemplateManagement
{
	/// <summary>
	/// Flags are Default 1, LocalUser 2 and System 4. Browsable is an alias for Default (1), and
	/// LocalUserVisible is Default | LocalUser = 3. So System (4) shares no bit with either
	/// combination.
	/// </summary>
	[Flags]
	public enum PatternVisibilities
	{
        Default =		1,
        LocalUser =		2,
        System =		4,
        Browsable =		Default,
        LocalUserVisible =	Default | LocalUser
	}

    public interface IWebpagePattern : ZalmeLin.TemplateManagement.IPattern, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable
    {
        /// <summary>
        /// These are page settings: whether a page is unique and may be added or removed, and
        /// whether it is a dynamic server page with an XSLT path. They also cover how it is shown,
        /// whether it has a proxy XSLT file, and the rule for where it may be placed.
        /// </summary>
        bool		Unique						{ get; }
        bool		AllowAddRemove				{ get; }

        bool		IsDynamicServerPage			{ get; }
        string		DynamicServerXsltPath		{ get; }

        PatternVisibilities Visibility			{ get; }	
        bool		IsVisibleInMenu				{ get; }	
        bool		IsLocalUserVisible			{ get; }	

        bool		HasProxyXslt				{ get; }	
        string		ProxyXsltFileName			{ get; }	

        /// <summary>
        /// Returns a non-generic IList of the child patterns on offer. LocationRuleName is
        /// settable, while LocationRule is read-only.
        /// </summary>
        IList		GetAvaliableChildrenPatterns();
        string		LocationRuleName			{ get; set; }
        WebpageLocationRule LocationRule		{ get; }
        bool		CanCopy						{ get; }
    }
    public interface IWebpagePatternCollection : ZalmeLin.Framework.EntityFlow.IListEntityObject, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.Collections.IEnumerable
    {
        /// <summary>
        /// Page patterns are indexed by name only.
        /// </summary>
        ZalmeLin.TemplateManagement.IWebpagePattern this[string name] { get; }
    }
}
