/*
 * Holds a logo block's HTML text, which is read and written only through GetSharedValue and
 * SetSharedValue under the shared id "logo". DataToXml appends that text as an HTML "text" element
 * to the base output. Collecting media usages, cloning and preparing for editing each process the
 * media references embedded in the same HTML.
 */
#region Using directives

using System.Collections;
using System.Xml;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Relations;

#endregion


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.LogoSection
{
	public class LogoContentBlock : AbstractSharedContentBlock
	{
		private const string SHARED_ID = "logo";

		public LogoContentBlock()
		{
			// The default goes through the shared setter, so it lands in the shared value too.
			Text = "Your Logo";
		}

		/// <summary>
		/// Marked IgnoreStoring because the value lives in the shared store, not in a field of this
		/// block.
		/// </summary>
		[IgnoreStoring]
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
			XmlElement structureProperties = base.DataToXml(context);

			structureProperties.AppendHtml("text", Text, context);
			
			return structureProperties;
		}

		public override IList GetNamesOfUsedPatterns()
		{
			ArrayList names = new ArrayList();

			names.AddRange(base.GetNamesOfUsedPatterns());

			return names;
		}

		protected override void CollectAliveMediaUsages(MediaUsageIdCollection mediaUsagesIds)
		{
			base.CollectAliveMediaUsages(mediaUsagesIds);

			// Media referenced inside the HTML text are counted as in use by this block.
			mediaUsagesIds.AddRange(MediaUtils.GetMediaUsagesIds(Text));
		}

		protected override void AfterClonedObjectGetNewId()
		{
			base.AfterClonedObjectGetNewId();

			// Runs after the base step, so the clone already has its new id when its text's media
			// usages are duplicated.
			Text = DuplicateMediaUsages(Text);
		}

		public override string SharedBlockId
		{
			get
			{
				return SHARED_ID;
			}
		}

		protected override void PrepareManagedHtmlTextToEdit(ICmsGeneratorContext cmsGenerationContext)
		{
			base.PrepareManagedHtmlTextToEdit(cmsGenerationContext);

			Text = cmsGenerationContext.RefreshManagedHtmlValues(Text);
		}
	}
}
