/*
 * Declares the template contract and the objects attached to it. An ITemplate exposes XSLT
 * variants, colour and style schemes, content-block and webpage patterns, factories, a page
 * generator and layout information. It also offers operations to apply colour schemes, style
 * changes and template info, to copy its files into a website folder and to build layouts. Each
 * IPattern refers back to its owning template through a settable Template property and names its
 * XSLT file in three forms. PatternXsltTypes lists four client/server and managed combinations,
 * and IXsltVariantCollection holds XsltVariant items and maps relative URIs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.Layout;
using ZalmeLin.TemplateManagement.TemplateScheme;

namespace ZalmeLin.TemplateManagement
{
    public interface ITemplate : ZalmeLin.TemplateManagement.ITemplateDescriptor, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.IComparable, System.IDisposable
    {
        /// <summary>
        /// XsltVariants is the only ITemplate member marked as part of the composite entity.
        /// </summary>
        [ZalmeLin.Framework.Relations.PartOfCompositeEntity()]
        ZalmeLin.TemplateManagement.IXsltVariantCollection XsltVariants { get; }
        event System.EventHandler TemplateChanged;
        ZalmeLin.TemplateManagement.TemplateScheme.ColourSchema ColourSchema { get; }
        ZalmeLin.TemplateManagement.Cms.IContentBlockPatternCollection ContentBlockPatterns { get; }
        ZalmeLin.TemplateManagement.IWebpagePatternCollection WebpagePatterns { get; }
        /// <summary>
        /// XmlResolver is the System.Xml type that XSLT loading uses to locate imported and
        /// included stylesheets.
        /// </summary>
        System.Xml.XmlResolver XsltImportResolver { get; }
        ZalmeLin.TemplateManagement.IPageGenerator PageGenerator { get; }
        ZalmeLin.TemplateManagement.Cms.IContentBlockFactory ContentBlockFactory { get; }
        ZalmeLin.TemplateManagement.Cms.IWebpageFactory WebpageFactory { get; }
        /// <summary>
        /// ThumbnailImageSize and FullImageSize are the only settable properties on ITemplate.
        /// </summary>
        int ThumbnailImageSize { get; set; }
        int FullImageSize { get; set; }
        string TemplateFolder { get; }
        ZalmeLin.TemplateManagement.Layout.ITemplateLayoutInformationCollection LayoutInformation { get; }
        void ApplyColorScheme();
        /// <summary>
        /// Returns an operation object instead of copying at once, so the caller decides when the
        /// files under TemplateFolder are copied to websiteFolder.
        /// </summary>
        ZalmeLin.Framework.CommonUtils.Zip.IFilesOperation CreateCopyTemplateFilesOperation( string websiteFolder );
        ZalmeLin.TemplateManagement.ILayoutBuilder CreateLayoutBuilder();
        ZalmeLin.TemplateManagement.TemplateInformation CreateTemplateInformation();
        bool CompatibleWith( ZalmeLin.TemplateManagement.ITemplate other);
        void ApplyTemplateInfo( ZalmeLin.TemplateManagement.TemplateInformation info );
        void ActivateImageConstraints();
        ZalmeLin.TemplateManagement.IContentBlockPattern GetPatternByPatternName( string patternName );
        void ApplyStyleChanges();
        ZalmeLin.TemplateManagement.TemplateScheme.IScheme StyleScheme { get; }
        /// <summary>
        /// IsDisposed lets holders of a shared template check its state, since the interface also
        /// extends IDisposable.
        /// </summary>
        bool IsDisposed { get; }
    }
    
    public interface IPattern : ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable 
    {
        /// <summary>
        /// Template is the parent-entity link and the only settable property of IPattern, so a
        /// pattern can be attached to a template after it is created.
        /// </summary>
        [ZalmeLin.Framework.Relations.ParentEntityAttribute()]
        ZalmeLin.TemplateManagement.ITemplate Template { get; set; }
        string       Name							{ get; }
        string       GroupName						{ get; }
        string       DisplayName					{ get; }
		Type		 SupportType					{ get; }
		bool		 HasSupportType					{ get; }
        string       XsltBaseName					{ get; }
        string       XsltFileName					{ get; }
        string       XsltFullFileName				{ get; }
        bool       HasXslt							{ get; }
    }

    /// <summary>
    /// The values read as two bits: 1 marks the managed variants and 2 the client-server ones.
    /// ClientServerManaged (3) therefore equals ClientManaged | ClientServer numerically, although
    /// the enum is not declared with Flags.
    /// </summary>
    public enum PatternXsltTypes
    {
        Client					= 0,
        ClientManaged			= 1,
        ClientServer			= 2,
        ClientServerManaged		= 3
    }

    public interface IXsltVariantCollection : ZalmeLin.Framework.EntityFlow.IListEntityObject, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.Collections.IEnumerable
    {
        /// <summary>
        /// Takes a relative URI and returns a mapped string form of it.
        /// </summary>
        string MapUri( string relativeUri );
        void Add( ZalmeLin.TemplateManagement.XsltVariant variant );
    }
}
