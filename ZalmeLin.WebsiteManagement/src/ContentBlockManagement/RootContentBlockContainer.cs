/*
 * The top container of a webpage's block tree. It is bound to its webpage, builds the page layout
 * from its children, and finds a block by pattern name or id by traversing the tree with a finder
 * and returning the finder's result.
 */
using ZalmeLin.Framework.Relations;
using ZalmeLin.TemplateManagement;

using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class RootContentBlockContainer : ContentBlockContainer, IRootContentBlockContainer
	{
		public RootContentBlockContainer() {}

		protected override Webpage FindWebpage()
		{
			return Webpage;
		}

		[ParentEntity]
		public IWebpage OwnerWebpage
		{
			get { return Webpage; }
			set
			{
				SetWebpage((Webpage)value);
				// Once the webpage is set, parent information is refreshed down the whole tree.
				UpdateParentInformation();
			}
		}

		public ZalmeLin.TemplateManagement.LayoutControl.RootLayoutItemContainer CreateLayout()
		{
			try {
				ILayoutBuilder builder = Template.CreateLayoutBuilder();
				builder.Start(LayoutItemDescription);
				// This override adds no item for the root itself, so its children become top-level
				// items under the description given to Start.
				CollectLayoutInformation(builder);
				return builder.End();
			} catch (System.Exception ex) {
				// The failure is logged and then rethrown with its original stack.
				Logger.WarnException("CreateLayout Failed", ex);
				throw;
			}
		}

		public override void CollectLayoutInformation(ILayoutInformationCollector collector)
		{
			// Unlike the base container, no Begin/EndItem pair wraps the children here.
			foreach (ContentBlock child in Children)
			{
				child.CollectLayoutInformation(collector);
			}
		}

		public IContentBlock FindContentBlockByPatternName(string patternName)
		{
			ByPatternNameContentBlockFinder finder = new ByPatternNameContentBlockFinder(patternName);
			
			Traverse(finder);

			return finder.Result;
		}

		public IContentBlock FindContentBlockById(string id)
		{
			ByIdContentBlockFinder finder = new ByIdContentBlockFinder(id);

			Traverse(finder);

			return finder.Result;
		}
	}
}
