/*
 * Loads a template from a folder and keeps its parts together. The constructor settles the folder,
 * then InitTemplate creates the factories, reads the template XML into the object, loads the
 * webpage and content block patterns and builds an XSLT import resolver whose relative URIs pass
 * through xsltVariants. The style scheme is built lazily from a CSS file or a scheme file, and the
 * colour schema's relative adjustment is applied to it step by step, with appliedAdjustment
 * holding the shift already applied. CreateTemplateInformation and ApplyTemplateInfo save and
 * restore colour and CSS state, and colour or style changes raise TemplateChanged. Dispose
 * releases the parts and deletes the folder when it is temporary.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Xslt;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Relations;
using ZalmeLin.ImageEditor;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.Layout;
using ZalmeLin.TemplateManagement.TemplateScheme;

namespace ZalmeLin.TemplateManagement
{
	/// <summary>
	/// This is a representation of a template
	/// </summary>
	public class Template2 : TemplateDescriptor, ITemplate
	{
		/// <summary>
		/// Backing delegate for TemplateChanged; the add and remove accessors are Synchronized, so
		/// concurrent subscription changes lock on this instance.
		/// </summary>
		private EventHandler                      templateChangedHandler;
		private IScheme                           styleScheme;
		/// <summary>
		/// Colour shift already present in styleScheme; ApplyAdjustmentToStyleScheme adjusts only
		/// by the difference from this value.
		/// </summary>
		private int                               appliedAdjustment = 0;
		private ColourSchema                      colourSchema              = null;
		private IContentBlockFactory              contentBlockFactory       = null;
		private ContentBlockPatternCollection     contentBlockPatterns      = null;
		private IWebpageFactory                   webpageFactory            = null;
		private WebpagePatternCollection          webpagePatterns           = null;
		private XsltImportResolver                xsltImportResolver        = null;
		private IImageCatalogue                   imageCatalogue            = null;
		private TemplateLayoutInformationCollection            layoutInformation         = null;
		private string                            displayName;
		private bool                              isDisposed                = false;
		
        public static readonly string ContentBlockFactoryClassName = "ZalmeLin.WebsiteManagement.ContentBlockManagement.ContentBlockFactory";
		public static readonly string PreviewImageId               = "template1_preview.png";
		/// <summary>
		/// When true, Dispose deletes templateFolder with all its contents.
		/// </summary>
		private bool isTemporaryFolder = false;
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (Template2));
		/// <summary>
		/// Initialised with the field, so it exists before the constructor runs InitTemplate and
		/// before the resolver event first maps URIs through it.
		/// </summary>
		IXsltVariantCollection xsltVariants = new XsltVariantCollection();
		
		[PartOfCompositeEntity]
		public IXsltVariantCollection XsltVariants
		{
			get { return xsltVariants; }
		}

		public event  EventHandler TemplateChanged
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
			add
			{
				templateChangedHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
			remove
			{
				templateChangedHandler -= value;
			}
		}

		#region IAssetDriver Members

		public IContentBlockFactory ContentBlockFactory
		{
			get 
			{ 
				return contentBlockFactory; 
			}
		}

		[PartOfCompositeEntity]
		public IWebpageFactory WebpageFactory
		{
			get 
			{ 
				return webpageFactory; 
			}
		}

		public IImageCatalogue ImageCatalogue
		{
			get { return imageCatalogue; }
		}

		#endregion

		[PartOfCompositeEntity]
		public ITemplateLayoutInformationCollection LayoutInformation
		{
			get 
			{ 
				return layoutInformation; 
			}
		}

		private string templateFolder        = string.Empty;
		/// <summary>
		/// Thumbnail and full sizes (defaults 70 and 210) reach the image constraint singletons
		/// only when ActivateImageConstraints is called; setting them changes nothing else.
		/// </summary>
		private int    thumbnailImageSize    = 70;
				
		public int ThumbnailImageSize
		{
			get { return thumbnailImageSize; }
			set	{ thumbnailImageSize = value; }
		}

		private int    fullImageSize    = 210;

		public int FullImageSize
		{
			get { return fullImageSize; }
			set	{ fullImageSize = value; }
		}

		private int    simpleThumbnailsPerLine    = 5;
        
		public int SimpleThumbnailsPerLine
		{
			get { return simpleThumbnailsPerLine; }
			set	{ simpleThumbnailsPerLine = value; }
		}
						
		private int    productThumbnailsPerLine    = 2;

		public int ProductThumbnailsPerLine
		{
			get { return productThumbnailsPerLine; }
			set	{ productThumbnailsPerLine = value; }
		}
						
		private IPageGenerator pageGenerator = null;

		public IPageGenerator PageGenerator
		{
			get 
			{ 
				return pageGenerator;
			}
		}

		public XmlResolver XsltImportResolver
		{
			get 
			{ 
				return xsltImportResolver;
			}
		}

		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		[PartOfCompositeEntity]
		public ColourSchema ColourSchema
		{
			get 
			{ 
				return colourSchema; 
			}
		}

		public IContentBlockPatternCollection ContentBlockPatterns
		{
			get 
			{ 
				return contentBlockPatterns; 
			}
		}

		public IWebpagePatternCollection WebpagePatterns
		{
			get 
			{ 
				return webpagePatterns; 
			}
		}

		public IScheme StyleScheme
		{
			get 
			{
				// Built on first read: an existing CSS file wins, otherwise CSS is generated from
				// the scheme file; the colour adjustment is applied once here and later reads
				// return the same object.
				if (styleScheme == null)
				{
					if (File.Exists(Files.CssFileName))
					{
						styleScheme = new Scheme2(new FileInfo(Files.CssFileName));
					}
					else
					{
						Scheme scheme = new Scheme(Files.StylesSchemeFileName);
						styleScheme = new Scheme2(scheme.GenerateCss());
					}

					// styleScheme is already set, so the StyleScheme reads inside
					// ApplyAdjustmentToStyleScheme return it instead of building it again.
					ApplyAdjustmentToStyleScheme();
				}

				return styleScheme;
			}
		}

		public string TemplateFolder
		{
			get 
			{ 
				return templateFolder; 
			}
		}

		/// <summary>
		/// Hooked to the resolver in InitTemplate: each relative URI is passed through
		/// xsltVariants.MapUri before resolution, so variants can redirect XSLT imports.
		/// </summary>
		private void xsltImportResolver_ResolveRelativeUri(object sender, ResolveRelativeUriEventArgs e)
		{
			e.RelativeUri = xsltVariants.MapUri(e.RelativeUri);
		}

		public Template2(string templateFolder, bool isTemporaryFolder, string templateName)
		{
			this.templateFolder = templateFolder;
			TemplateName = templateName;
			this.isTemporaryFolder = isTemporaryFolder;
			
			// An empty folder falls back to the core template folder followed directly by the
			// template name, with no separator added here.
			if (StringUtils.IsEmpty(templateFolder))
			{
                this.templateFolder = string.Format("{0}{1}", LocationUtils.CoreTemplateFolder, TemplateName);
			}
					
			// Runs after templateFolder and TemplateName are set, because InitTemplate rejects an
			// empty name and CreateTemplateFiles builds file locations from TemplateFolder.
			InitTemplate();
		}

		/// <summary>
		/// destructor
		/// </summary>
		~Template2()
		{
			Dispose();
		}
		
		private void InitTemplate()
		{
			// Both factory types are looked up by name and constructed with this template as
			// argument; this happens before the name check and before the template XML is read.
			Type contentBlockFactoryType = ReflectionUtils.RequireType(ContentBlockFactoryClassName);
			Type webpageFactoryType      = ReflectionUtils.RequireType(WebpageFactoryClassName);

			colourSchema                 = new ColourSchema(0, 30, 60);
			layoutInformation            = new TemplateLayoutInformationCollection();
			contentBlockFactory          = (IContentBlockFactory) ReflectionUtils.CreateObject(contentBlockFactoryType, this);
			webpageFactory               = (IWebpageFactory)      ReflectionUtils.CreateObject(webpageFactoryType, this);

			if (StringUtils.IsEmpty(TemplateName))
			{
				throw new Exception("Template name is empty");
			}
					
			// Reads the template XML into this object; the colour schema, layout information and
			// factories were created above, before this load.
			EntityDumpHelper.LoadObject(this, Files.XmlFileName);

			pageGenerator       = new PageGenerator(this);
			imageCatalogue      = new ImageCatalogue(Files.AttachedImageFiles.BaseFolder);
			webpagePatterns     = WebpagePatternCollection.Load(this,"DefaultWebpagePatterns");
			contentBlockPatterns= ContentBlockPatternCollection.Load(this, "DefaultContentBlockPatterns");

			// Runs before the resolver is built; FilterContentBlockPatterns drops non-container
			// patterns that have no template layout information.
			FilterWebpagePatterns();
			FilterContentBlockPatterns();

			// Three XSLT search paths: the template's own XSLT folder, then the webpage pattern
			// and content block pattern XSLT paths.
			XsltImportResolverBuilder xsltImportResolverBuilder = new XsltImportResolverBuilder();
			xsltImportResolverBuilder.AddXsltPath(Files.XsltFolderName);
			xsltImportResolverBuilder.AddXsltPath(webpagePatterns.XsltPath);
			xsltImportResolverBuilder.AddXsltPath(contentBlockPatterns.XsltPath);

			xsltImportResolver = xsltImportResolverBuilder.Result;
			xsltImportResolver.ResolveRelativeUri += new ResolveRelativeUriEventHandler(xsltImportResolver_ResolveRelativeUri);
		}

		protected StreamWriter CreateXmlWriter(string localname)
		{
			// Resolves the local name through the import resolver, so the variant mapping applies,
			// then deletes any existing file so FileMode.CreateNew can create it; the caller owns
			// the returned writer and must close it.
			string fileName = FileUtils.FileNameFromUri(XsltImportResolver.ResolveUri(null, localname));
			File.Delete(fileName);
			Stream       stream = new FileStream(fileName, FileMode.CreateNew);
			return new StreamWriter(stream, System.Text.Encoding.UTF8);
		}

		private void ApplyAdjustmentToStyleScheme()
		{
			// Without a colour schema there is no adjustment to compute, and the style scheme is
			// not built.
			if (colourSchema == null)
			{
				return ;
			}
			
			// Example: applied 20 and a relative adjustment of 50 give Adjust(30) and
			// appliedAdjustment 50; a Scheme is first Reset with appliedAdjustment cleared, so it
			// receives the full 50.
			int adjustment = ColourSchema.GetRelativeAdjustment(ColourSchema.CurrentSchemaName);

			if (StyleScheme is Scheme)  
			{
				StyleScheme.Reset();
				appliedAdjustment = 0;
			}

			// a Scheme2 keeps its (customised) CSS: only the change from the shift it carries is applied
			StyleScheme.Adjust(adjustment - appliedAdjustment);
			appliedAdjustment = adjustment;
		}

		/// <summary>
		/// Applies the current colour adjustment and then raises TemplateChanged; ApplyStyleChanges
		/// only raises the event.
		/// </summary>
		public void ApplyColorScheme()
		{
			ApplyAdjustmentToStyleScheme();
			NotifyTemplateChanged();
		}
		
		public void ApplyStyleChanges()
		{
			NotifyTemplateChanged();
		}
				
		public ZalmeLin.Framework.CommonUtils.Zip.IFilesOperation CreateCopyTemplateFilesOperation(string websiteFolder)
		{
			return new CopyTemplateFilesOperation(websiteFolder, this);
		}

		/// <summary>
		/// Raises the template changed event.
		/// </summary>
		protected virtual void OnTemplateChanged(EventArgs e)
		{
			if (templateChangedHandler != null) templateChangedHandler(this, e);
		}

		/// <summary>
		/// Notifies listeners that the template changed
		/// </summary>
		protected void NotifyTemplateChanged()
		{
			OnTemplateChanged(EventArgs.Empty);
		}

		public ILayoutBuilder CreateLayoutBuilder()
		{
			return new LayoutBuilder2(this);
		}

		public TemplateInformation CreateTemplateInformation()
		{
			// Snapshot for ApplyTemplateInfo: the CSS is generated from the current, already
			// adjusted style scheme, which is built here if it does not exist yet.
			return new TemplateInformation(TemplateName, TemplateVersion, TemplateSchemaName, TemplateSchemaVersion, ColourSchema.CreateColourSchemaInformation(), StyleScheme.GenerateCss());
		}

		public void ApplyTemplateInfo(TemplateInformation info)	
		{
			// Colour information is restored first, so the adjustment below uses the restored
			// schema.
			if (colourSchema != null) 
			{
				colourSchema.ApplyColourSchemaInformation(info.ColourSchemaInformation);
			}
			
			ApplyAdjustmentToStyleScheme();

			// A Scheme2 is replaced by the saved CSS text while appliedAdjustment stays at the
			// value just applied, so that CSS is treated as already carrying the shift; a Scheme
			// is instead converted to a Scheme2 from its own generated CSS, and info.CssText is
			// not used.
			if (styleScheme is Scheme2)
			{
				Scheme2 css = new Scheme2(info.CssText);
				styleScheme = css;
			}
			else
			{
				Scheme2 css = new Scheme2();
				css.Parse(((Scheme)styleScheme).GenerateCss());
				styleScheme = css;
			}

			ApplyStyleChanges();
		}
		
		public bool CompatibleWith(ITemplate other)
		{
			// Compatible means the same number of content block patterns, with every pattern here
			// finding a same-named pattern in the other that it accepts; any exception during
			// lookup or comparison is logged at debug level and counts as incompatible.
			if (ContentBlockPatterns.Count != other.ContentBlockPatterns.Count)
			{
				return false;
			}

			try
			{
				foreach (IContentBlockPattern pattern1 in ContentBlockPatterns)
				{
					IContentBlockPattern pattern2 = other.ContentBlockPatterns[pattern1.Name];
					if (!pattern1.CompatibleWith(pattern2))
					{
						return false;
					}
				}

				return true;
			} 
			catch (Exception e)
			{
				Logger.DebugException("CompatibleWith Checking failed", e);
				return false;
			}
		}
			
		public override bool Equals(object obj)
		{
			// Equality depends on TemplateName alone and holds only against objects implementing
			// ITemplate.
			return (
				(obj is ITemplate)
				&& 
					(TemplateName == ((ITemplateDescriptor)obj).TemplateName)
				);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		private void FilterWebpagePatterns()
		{
		}
		
		private void FilterContentBlockPatterns()
		{
			// Matches are collected first and removed in a second loop, so the collection is not
			// changed while it is being enumerated.
			ArrayList	filteredPatterns = new ArrayList(ContentBlockPatterns.Count);
			foreach (IContentBlockPattern pattern in ContentBlockPatterns)
			{
				// Removed: patterns that are not containers and whose template layout information
				// is the shared null instance.
				if (!pattern.CoreLayoutInformation.Container &&
					pattern.TemplateLayoutInformation == ZalmeLin.TemplateManagement.Layout.TemplateLayoutInformation.NullTemplateLayoutInformation)
				{
					filteredPatterns.Add(pattern);
				}
			}

			foreach (IContentBlockPattern pattern in filteredPatterns)
			{
				ContentBlockPatterns.Remove(pattern);
			}
		}
				
		public void ActivateImageConstraints()
		{
			SmartImageConstraintCollection.Instance.UpdateConstraints(ThumbnailImageSize, FullImageSize);
			MediaImageConstraintCollection.Instance.UpdateConstraints(ThumbnailImageSize, FullImageSize);
		}

		public IContentBlockPattern GetPatternByPatternName(string patternName)
		{
			// Linear search by exact name; the first match is returned, or null when none matches.
			foreach (IContentBlockPattern pattern in ContentBlockPatterns)
			{
				if (pattern.Name == patternName)
				{
					return pattern;
				}
			}

			return null;
		}

		public override void Dispose()
		{
			// Repeated calls return at once; isDisposed is set only at the end, so a call stopped
			// by an exception runs again in full on the next call.
			if (isDisposed) 
			{ 
				return; 
			}

			base.Dispose();

			if (styleScheme != null)
			{
				styleScheme.Dispose();
			}

			if (contentBlockPatterns != null) contentBlockPatterns.Clear();
			if (webpagePatterns != null) webpagePatterns.Clear();
			if (imageCatalogue != null) imageCatalogue.Dispose();
			if (pageGenerator != null) pageGenerator.Reset();
			if (layoutInformation != null) layoutInformation.Clear();
			xsltVariants.Clear();
			
			// Only a temporary folder is deleted, recursively.
			if (isTemporaryFolder && Directory.Exists(templateFolder))
			{
				Directory.Delete(templateFolder, true);
			}

			isDisposed = true;
		}
		public bool IsDisposed
		{
			get{ return isDisposed; }
		}

		protected override Image GetPreviewImage()
		{
			Image image = null;

			try
			{
				// The file is copied into memory and the Bitmap copies the decoded image, so the
				// returned image needs neither stream once both are closed; an Image from
				// Image.FromStream otherwise needs its stream kept open.
				using (FileStream stream = new FileStream(Files.PreviewFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					using (MemoryStream tempStream = new MemoryStream()) 
					{ 
						FileUtils.CopyStreamToStream(stream, tempStream);
						
						tempStream.Seek(0, SeekOrigin.Begin);
						using (Image source = Image.FromStream(tempStream))
						{
							image = new Bitmap(source);
						}

						tempStream.Close(); 
					}
					
					stream.Close();
				}
			} 
			catch (Exception e)
			{
				// Any failure, including a missing file, is logged and replaced by a blank white
				// 100 by 100 bitmap, so callers always get an image.
				Logger.WarnException("Preview not found. \"" + Files.PreviewFileName + "\".", e);
				image = new Bitmap(100, 100);

				using (Graphics g = Graphics.FromImage(image)) 
				{
					g.FillRectangle(Brushes.White, 0, 0, 100, 100);
				}
			}

			return image;
		}

		protected override TemplateFiles CreateTemplateFiles()
		{
			// File locations for this template are built from TemplateFolder.
			return new TemplateFiles(TemplateFolder);
		}
	}
}
