/*
 * Provides a text block with an attached image: the constructor creates an aggregated
 * ImageContentBlock with the pattern name "image". ImageId forwards to that image block, while
 * ImageAlign is stored here. DataToXml adds an "image-align" element and nests the image block's
 * own XML. GetNamesOfUsedPatterns merges in the image's pattern names. The media hooks register
 * the image usage and duplicate it when the block is cloned.
 */
#region Using directives

using System.Collections;

using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;

#endregion

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection
{
	public class TextContentBlock : AbstractTextContentBlock
	{
		private ImageContentBlock image = null;

		private MediaEditorData.Align imageAlign = MediaEditorData.Align.Left;

		public TextContentBlock() : base()
		{
			image = (ImageContentBlock)CreateAggregatedBlock(typeof(ImageContentBlock));
			// The image block's XML is generated with the "image" pattern.
			image.PatternName = "image";
		}

		public ImageContentBlock ImageBlock
		{
			get
			{
				return image;
			}
		}

		public string ImageId
		{
			get
			{
				// Only the getter checks for a missing image block; the setter assumes the
				// constructor created one.
				if (image == null)
				{
					return null;
				}

				return image.ImageId;
			}
			set
			{
				image.ImageId = value;
			}
		}

		public override System.Xml.XmlElement DataToXml(ICmsGeneratorContext context)
		{
			System.Xml.XmlElement structureProperties = base.DataToXml(context);

			// Only Left is written as "left"; every other alignment value is written as "right".
			structureProperties.AppendTextElement("image-align", this.ImageAlign == MediaEditorData.Align.Left ? "left" : "right");
			structureProperties.AppendElement(ImageBlock.DataToXml(context));

			return structureProperties;
		}

		public override IList GetNamesOfUsedPatterns()
		{
			ArrayList names = new ArrayList();

			names.AddRange(base.GetNamesOfUsedPatterns());
			// Pattern names from the aggregated image are included, so the image's pattern is
			// reported along with the text block's own.
			names.AddRange(image.GetNamesOfUsedPatterns());

			return names;
		}

		public MediaEditorData.Align ImageAlign
		{
			get
			{
				return imageAlign;
			}
			set
			{
				imageAlign = value;
			}
		}

		protected override void CollectAliveMediaUsages(MediaUsageIdCollection mediaUsagesIds)
		{
			base.CollectAliveMediaUsages(mediaUsagesIds);

			mediaUsagesIds.Add(ImageId);
		}

		protected override void AfterClonedObjectGetNewId()
		{
			base.AfterClonedObjectGetNewId();

			// An empty id means no image is attached, so there is nothing to duplicate.
			if (!StringUtils.IsEmpty(ImageId))
			{
				using (IMediaLibraryEditingScope scope = MediaLibrary.CreateEditingScope())
				{
					// Within a disposed editing scope, the usage is duplicated for this block, and
					// the new usage id replaces the old one on the clone.
					ImageId = scope.Usages[ImageId].Duplicate(this).Id;
				}
			}
		}
	}
}
