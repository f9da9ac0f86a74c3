/*
 * Entity describing how a content block of a given pattern may be laid out. It holds the block id,
 * allowed locations, container type, ordering constraint and child limit.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement.Layout
{
	public class TemplateLayoutInformation : EntityObject, ITemplateLayoutInformation
	{
		/// <summary>
		/// One shared instance returned for patterns that have no entry. Its setters still work, so
		/// changes to it affect every such lookup.
		/// </summary>
		public static readonly TemplateLayoutInformation NullTemplateLayoutInformation = new TemplateLayoutInformation();

		private string patternName = null;
		private string contentBlockId = null;
		private ContentBlockLocationCollection avaliableLocations = new ContentBlockLocationCollection();
		private ContainerTypes containerType = ContainerTypes.YBox;
		private ContentConstrains contentConstrains = ContentConstrains.FreeOrder;
		/// <summary>
		/// Defaults to -1.
		/// </summary>
		private int maximumChildCount = -1; 

		public TemplateLayoutInformation()
		{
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

		public string ContentBlockId
		{
			get
			{
				return contentBlockId;
			}
			set
			{
				contentBlockId = value;
			}
		}

		/// <summary>
		/// There is no setter: the location list is created with the object and stored as part of
		/// it.
		/// </summary>
		[PartOfCompositeEntity]
		public ContentBlockLocationCollection AvaliableLocations
		{
			get
			{
				return avaliableLocations;
			}
		}

		public ContainerTypes ContainerType
		{
			get
			{
				return containerType;
			}
			set
			{
				containerType = value;
			}
		}

		public ContentConstrains ContentConstrains
		{
			get
			{
				return contentConstrains;
			}
			set
			{
				contentConstrains = value;
			}
		}

		public int MaximumChildCount
		{
			get
			{
				return maximumChildCount;
			}
			set
			{
				maximumChildCount = value;
			}
		}
	}
}
