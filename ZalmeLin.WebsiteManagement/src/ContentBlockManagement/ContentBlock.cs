/*
 * One section of a page. A block knows its pattern (through the template and its PatternName), its
 * container (the [ParentEntity] set by the ContentBlockCollection) and, through the container
 * chain, its page and website. DataToXml writes the element named after the pattern with the
 * block's id, which the pattern's XSLT turns into HTML. Aggregated blocks are parts of a block
 * (the image of a text section): they share the block's template, page and media owner.
 */
using System;
using System.Collections;
using System.Xml;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ContentBlock : EntityObject, IContentBlock
	{
		protected static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ContentBlock));

		#region Fields
		private string id;
		private string patternName;
		/// <summary>
		/// Null means the name has not been worked out yet; the Name getter then computes it on
		/// first read.
		/// </summary>
		private string name = null;
		private ITemplate template = null;
		private ContentBlockContainer parent = null;
		/// <summary>
		/// Set only by CreateAggregatedBlock; when it is not null, Pattern and FindWebpage go
		/// through the aggregating block instead of the container.
		/// </summary>
		private ContentBlock aggregatingBlock = null;
		/// <summary>
		/// A cached copy of the page, refreshed by UpdateParentInformation whenever the parent
		/// changes.
		/// </summary>
		private Webpage webpage = null;
		private ArrayList aggregatedBlocks = new ArrayList();
		private LayoutItemDescription layoutItemDescription = null;
		#endregion

		#region Ctor
		public ContentBlock()
		{
			// Each new block gets a fresh id; AfterWebpageCloned gives copied non-container blocks
			// another one.
			id = NamingUtils.CreateId();
		}
		#endregion

		#region Properties
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		public string PatternName
		{
			get { return patternName; }
			set
			{
				patternName = value;
				// The display name depends on the pattern, so each setter that changes it
				// (PatternName, Template, ParentContainer) recomputes the name.
				RefreshName();
			}
		}

		public string Name
		{
			get
			{
				if (name == null)
				{
					RefreshName();
				}
				return name;
			}
		}

		[IgnoreStoring]
		public virtual ITemplate Template
		{
			get { return template; }
			set
			{
				template = value;
				// Aggregated blocks take the same template as their aggregating block, and each
				// recomputes its own name.
				foreach (ContentBlock block in aggregatedBlocks)
				{
					block.Template = value;
				}
				RefreshName();
			}
		}

		public IContentBlockPattern Pattern
		{
			get
			{
				if (Template == null || StringUtils.IsEmpty(PatternName))
				{
					return null;
				}
				// Aggregated blocks get a pattern built by CreateAggregatedPattern rather than one
				// taken from the template's pattern collection.
				if (aggregatingBlock != null)
				{
					return Template.ContentBlockPatterns.CreateAggregatedPattern(PatternName);
				}
				return Template.ContentBlockPatterns[PatternName];
			}
		}

		[ParentEntity]
		public ContentBlockContainer ParentContainer
		{
			get { return parent; }
			set
			{
				parent = value;
				// The page is found again before the name is refreshed, and SetWebpage passes it
				// on to the aggregated blocks.
				UpdateParentInformation();
				RefreshName();
			}
		}

		public IContentBlockContainer Parent
		{
			get { return parent; }
		}

		public int Index
		{
			// -1 when the block has no container.
			get { return parent == null ? -1 : parent.Children.IndexOf(this); }
		}

		public Webpage Webpage
		{
			get { return webpage; }
		}

		public Website Website
		{
			get { return webpage == null ? null : (Website)webpage.Website; }
		}

		public LayoutItemDescription LayoutItemDescription
		{
			get
			{
				if (layoutItemDescription == null)
				{
					layoutItemDescription = new LayoutItemDescription(this);
				}
				return layoutItemDescription;
			}
		}

		/// <summary>
		/// The id written to the page data and used as the media owner id.
		/// </summary>
		public string XsltId
		{
			get { return CalcContentBlockId(); }
		}

		public bool IsShoppingCartPresent
		{
			get { return Website != null && Website.IsShoppingCartPresent; }
		}

		public bool IsDeliveryAddressPresent
		{
			get { return Website != null && Website.IsDeliveryAddressPresent; }
		}

		public int ProductThumbnailsPerLine
		{
			// Assumes the template is a Template2; the cast throws on any other template type.
			get { return ((Template2)Template).ProductThumbnailsPerLine; }
		}

		public int SimpleThumbnailsPerLine
		{
			get { return ((Template2)Template).SimpleThumbnailsPerLine; }
		}
		#endregion

		#region Modification
		public void Remove()
		{
			if (parent != null)
			{
				// Does nothing when the block is in no container.
				parent.Children.Remove(this);
			}
		}

		protected ContentBlock CreateAggregatedBlock(Type blockType)
		{
			ContentBlock result = (ContentBlock)ReflectionUtils.CreateObject(blockType);
			// aggregatingBlock is set before Template, so the name the Template setter computes
			// already uses the aggregated pattern. The page arrives later, when this block's
			// SetWebpage runs.
			result.aggregatingBlock = this;
			result.Template = Template;
			aggregatedBlocks.Add(result);
			return result;
		}

		public void RefreshName()
		{
			name = GenerateName();
		}

		protected virtual string GenerateName()
		{
			IContentBlockPattern pattern = null;
			// A pattern lookup that throws is logged at debug level only, and the name falls back
			// to the pattern name.
			try
			{
				pattern = Pattern;
			}
			catch (Exception e)
			{
				Logger.Debug("No pattern for block {0}: {1}", patternName, e.Message);
			}
			if (pattern != null && !StringUtils.IsEmpty(pattern.DisplayName))
			{
				return pattern.DisplayName;
			}
			// For example, pattern name "category-info" with no display name gives
			// "category-info"; a null pattern name gives an empty string.
			return patternName == null ? string.Empty : patternName;
		}

		protected virtual string CalcContentBlockId()
		{
			// XsltId and the media owner id come from here, so an override changes both.
			return Id;
		}
		#endregion

		#region Parent information
		protected internal virtual void UpdateParentInformation()
		{
			SetWebpage(FindWebpage());
		}

		protected virtual Webpage FindWebpage()
		{
			// Aggregated blocks have no container of their own and take the page of the block that
			// aggregates them.
			if (aggregatingBlock != null)
			{
				return aggregatingBlock.Webpage;
			}
			return parent == null ? null : parent.Webpage;
		}

		protected virtual void SetWebpage(Webpage webpage)
		{
			this.webpage = webpage;
			// Each aggregated block then reads this block's new page through its FindWebpage.
			foreach (ContentBlock block in aggregatedBlocks)
			{
				block.UpdateParentInformation();
			}
		}
		#endregion

		#region Generation
		public virtual XmlElement DataToXml(ICmsGeneratorContext context)
		{
			// The element carries the pattern's name and the XsltId, the same id the configuration
			// element in CollectDynamicXslt uses.
			XmlElement result = XmlUtils.CreateElement(PatternName);
			XmlUtils.AddAttributes(result, "id", XsltId);
			return result;
		}

		public virtual IList GetNamesOfUsedPatterns()
		{
			ArrayList result = new ArrayList();
			result.Add(PatternName);
			return result;
		}

		public virtual void CollectLayoutInformation(ILayoutInformationCollector collector)
		{
			collector.BeginItem(LayoutItemDescription);
			collector.EndItem();
		}

		/// <summary>
		/// A block whose pattern has a dynamic XSLT adds the XSLT made for its own configuration.
		/// </summary>
		public virtual void CollectDynamicXslt(ContentBlockXsltCollector collector, ContentBlockXsltGenerationTypes generationType)
		{
			IContentBlockPattern pattern = Pattern;
			// Blocks without a pattern, or whose pattern has static XSLT, add nothing.
			if (pattern == null || !pattern.IsDynamicXslt)
			{
				return;
			}
			ContentBlockConfigurationParts parts = new ContentBlockConfigurationParts();
			// The base methods add nothing; subclasses such as the brands block add their layout
			// choices through overrides.
			CollectConfigurationParts(parts);
			ContentBlockConfigurationData data = new ContentBlockConfigurationData();
			CollectConfigurationData(data);

			XmlElement configuration = XmlUtils.CreateElement("configuration");
			XmlUtils.AddAttributes(configuration, "id", XsltId, "pattern", PatternName);
			XmlUtils.AppendElement(configuration, parts.ToXml());
			XmlUtils.AppendElement(configuration, data.ToXml());
			// The second argument is true only for ServerProxy generation.
			collector.Add(pattern.CreateContentBlockXslt(configuration, generationType == ContentBlockXsltGenerationTypes.ServerProxy));
		}

		protected virtual void CollectConfigurationParts(ContentBlockConfigurationParts parts)
		{
		}

		protected virtual void CollectConfigurationData(ContentBlockConfigurationData data)
		{
		}
		#endregion

		#region Traverse, copy, edit
		public virtual bool Traverse(IContentBlockHandler handler)
		{
			return handler.Handle(this);
		}

		/// <summary>
		/// A copied page gets new block ids; containers keep theirs, because blocks are placed by
		/// their container's id.
		/// </summary>
		public virtual void AfterWebpageCloned()
		{
			if (!(this is IContentBlockContainer))
			{
				Id = NamingUtils.CreateId();
			}
			// Runs for containers too, after any new id has been set.
			AfterClonedObjectGetNewId();
		}

		protected virtual void AfterClonedObjectGetNewId()
		{
		}

		public virtual void NotifyBeforeEdit()
		{
		}
		#endregion

		public override string ToString()
		{
			// For example "category-info" followed by a space and the block's id.
			return PatternName + " " + Id;
		}
	}
}
