/*
 * A content block that owns a collection of child blocks and extends each tree-wide operation to
 * them, usually after doing its own part. This covers XML output, gathering pattern names, layout
 * and XSLT collection, parent updates, template assignment, traversal, and clone and edit
 * notifications. The recursion through child containers makes every operation reach the whole
 * subtree.
 */
using System.Collections;
using System.Xml;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.Relations;
using ZalmeLin.TemplateManagement;

using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ContentBlockContainer : ContentBlock, IContentBlockContainer
	{
		private ContentBlockCollection children;

		public ContentBlockContainer()
			: base() {
			children = new ContentBlockCollection(this);
		}

		[PartOfCompositeEntity]
		public IContentBlockCollection Children { get { return children; } }

		#region XML

		public override XmlElement DataToXml(ICmsGeneratorContext context) {

			XmlElement result = base.DataToXml(context);

			// Each child's XML is nested inside this block's element, so the output mirrors the
			// depth of the tree.
			foreach (ContentBlock child in Children) {
				XmlUtils.AppendElement(result, child.DataToXml(context));
			}

			return result;
		}

		#endregion

		#region PatternUsage implements

		public override IList GetNamesOfUsedPatterns()
		{
			// The capacity is only a starting size. The list gathers this block's names plus every
			// descendant's, and duplicates are kept.
			ArrayList result = new ArrayList(Children.Count);
			result.AddRange(base.GetNamesOfUsedPatterns());
			foreach (ContentBlock child in Children)
			{
				result.AddRange(child.GetNamesOfUsedPatterns());
			}

			return result;
		}

		#endregion

		public override void CollectLayoutInformation(ILayoutInformationCollector collector)
		{
			// Begin and End must pair, so that items collected by the children in between nest
			// under this container's item.
			collector.BeginItem(LayoutItemDescription);
			foreach (ContentBlock child in Children)
			{
				child.CollectLayoutInformation(collector);
			}
			collector.EndItem();
		}

		public override void CollectDynamicXslt(ContentBlockXsltCollector collector, ContentBlockXsltGenerationTypes generationType)
		{
			base.CollectDynamicXslt(collector, generationType);

			foreach (ContentBlock cb in children)
			{
				cb.CollectDynamicXslt(collector, generationType);
			}
		}

		protected internal override void UpdateParentInformation()
		{
			base.UpdateParentInformation();

			// A virtual call made during base construction would find children still null, because
			// it is assigned only in this class's constructor body.
			if (children != null)
			{
				foreach (ContentBlock child in children)
				{
					child.UpdateParentInformation();
				}
			}
		}

		[IgnoreStoring]
		public override ITemplate Template
		{
			get
			{
				return base.Template;
			}
			set
			{
				base.Template = value;
				foreach (IContentBlock child in children)
				{
					// Children get the value read back through the getter, so they receive
					// whatever the base stored.
					child.Template = Template;
				}
			}
		}

		public override bool Traverse(IContentBlockHandler handler)
		{
			// Returns false as soon as any handler call declines, and the remaining siblings are
			// skipped.
			if (!base.Traverse(handler))
			{
				return false;
			}
			foreach (IContentBlock child in children)
			{
				if (!child.Traverse(handler))
				{
					return false;
				}
			}

			return true;
		}

		public override void AfterWebpageCloned() {
			base.AfterWebpageCloned();

			foreach (IContentBlock child in children) {
				child.AfterWebpageCloned();
			}
		}

		public override void NotifyBeforeEdit()
		{
			base.NotifyBeforeEdit();
			foreach (IContentBlock child in children)
			{
				child.NotifyBeforeEdit();
			}
		}
	}
}
