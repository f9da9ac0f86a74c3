/*
 * Declares the contracts for a template's tree of content blocks. There are blocks, containers
 * that hold child blocks, collections of blocks and of block patterns, a factory that creates
 * blocks from a pattern name, and a handler used by traversal. A block knows its parent container,
 * pattern and template, and can render its data as an XML element for a CMS generator context.
 */
using System;
using System.Collections;
using System.Xml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.TemplateManagement.Cms
{
    public interface IContentBlock : ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable
    {
        System.Xml.XmlElement DataToXml(ZalmeLin.Framework.CmsService.ICmsGeneratorContext context);
        string Id { get; }
        [ZalmeLin.Framework.Relations.IgnoreStoringAttribute()]
        ZalmeLin.TemplateManagement.ITemplate Template { get; set; }
        ZalmeLin.TemplateManagement.IContentBlockPattern Pattern { get; }
        string PatternName { get; }
        string Name { get; }
        /// <summary>
        /// Traverse takes an IContentBlockHandler, whose Handle receives an IContentBlock and
        /// answers with a bool. Traverse itself also returns a bool.
        /// </summary>
        bool Traverse(ZalmeLin.TemplateManagement.Cms.IContentBlockHandler handler);
        void Remove();
        ZalmeLin.TemplateManagement.Cms.IContentBlockContainer Parent { get; }
        void AfterWebpageCloned();
        void NotifyBeforeEdit();
    }
    public interface IContentBlockContainer : ZalmeLin.TemplateManagement.Cms.IContentBlock, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable
    {
        /// <summary>
        /// A container is itself an IContentBlock, so containers can nest. Children carries
        /// PartOfCompositeEntity, as the webpage's Children does.
        /// </summary>
        [ZalmeLin.Framework.Relations.PartOfCompositeEntity()]
        ZalmeLin.TemplateManagement.Cms.IContentBlockCollection Children { get; }
    }
    public interface IContentBlockFactory
    {
        ZalmeLin.TemplateManagement.Cms.IContentBlock CreateContentBlock( string patternName );
    }
	public interface IContentBlockHandler
	{
		bool Handle( IContentBlock block );
	}
    public interface IContentBlockCollection : ZalmeLin.Framework.EntityFlow.IListEntityObject, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.Collections.IEnumerable
    {
        /// <summary>
        /// Add returns an int, while Remove, Insert and IndexOf address blocks by reference or by
        /// position.
        /// </summary>
        int Add( ZalmeLin.TemplateManagement.Cms.IContentBlock block );
        void Remove( ZalmeLin.TemplateManagement.Cms.IContentBlock block );
        void Insert( int index, ZalmeLin.TemplateManagement.Cms.IContentBlock block );
        int IndexOf( ZalmeLin.TemplateManagement.Cms.IContentBlock block );
    }
    public interface IContentBlockPatternCollection : ZalmeLin.Framework.EntityFlow.IListEntityObject, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.Collections.IEnumerable
    {
        /// <summary>
        /// Patterns are looked up by string name. CreateAggregatedPattern also takes a name and
        /// returns an IContentBlockPattern.
        /// </summary>
        ZalmeLin.TemplateManagement.IContentBlockPattern this[string name] { get; }
        ZalmeLin.TemplateManagement.IContentBlockPattern CreateAggregatedPattern(string name);
        void Remove(ZalmeLin.TemplateManagement.IContentBlockPattern pattern);
    }
}
