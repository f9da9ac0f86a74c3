using System.Collections;
using System.Xml;

using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.CmsService;


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CopyrightSection
{
    public class CopyrightContentBlock : AbstractSharedContentBlock
	{
        public CopyrightContentBlock()
		{
			// This goes through SetSharedValue, so it overwrites the shared text when a website is
			// present and does nothing otherwise.
			Text = "Copyright";
		}

		private string SharedId = "copyright";

		[IgnoreStoring()]
		public string Text
		{
			get
			{
				return (string)GetSharedValue("Text");
			}
			set
			{
                SetSharedValue("Text", value);
			}
		}

		public override XmlElement DataToXml(ICmsGeneratorContext context)
		{
			XmlElement xmlElement = base.DataToXml(context);			
			XmlUtils.AppendHtml(xmlElement, "text", Text, context);
			return xmlElement;
		}

		public override IList GetNamesOfUsedPatterns()
		{
			ArrayList patterns = new ArrayList();
			patterns.AddRange(base.GetNamesOfUsedPatterns());
			return patterns;
		}
		
				
		protected override void CollectAliveMediaUsages(MediaUsageIdCollection mediaUsagesIds)
		{
			base.CollectAliveMediaUsages(mediaUsagesIds);			
			mediaUsagesIds.AddRange(MediaUtils.GetMediaUsagesIds(Text));

		}
		
		protected override void AfterClonedObjectGetNewId()
		{
			base.AfterClonedObjectGetNewId();
			// Replaces Text with the result of duplicating the media usages it references, which
			// writes it back to the shared value.
			Text = DuplicateMediaUsages(Text);
		}

		public override string SharedBlockId
		{
			get
			{
				return SharedId;
			}
		}
		
		protected override void PrepareManagedHtmlTextToEdit(ICmsGeneratorContext cmsGenerationContext)
		{
			base.PrepareManagedHtmlTextToEdit(cmsGenerationContext);			
			this.Text = cmsGenerationContext.RefreshManagedHtmlValues(this.Text);
		}			
	}
}
