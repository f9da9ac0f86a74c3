/*
 * Adds a date to the text block. DataToXml writes the date as text and writes an "image-align"
 * element after the base output, using the same left/right mapping.
 */
#region Using directives

using System;

using ZalmeLin.Framework.CmsService;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.CommonUtils;
#endregion


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.NewsSection
{
	public class NewsContentBlock : TextContentBlock
	{
		private DateTime date = DateTime.Now;

		public NewsContentBlock() : base()
		{
			// The date is the moment the block is created, until Date is set.
			date = DateTime.Now;
		}

		public DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
			}
		}

		public override System.Xml.XmlElement DataToXml(ICmsGeneratorContext context)
		{
			System.Xml.XmlElement structureProperties = base.DataToXml(context);

			structureProperties.AppendTextElement("date", DateToString());
			structureProperties.AppendTextElement("image-align", this.ImageAlign == MediaEditorData.Align.Left ? "left" : "right");

			return structureProperties;
		}

		protected string DateToString()
		{
			// DateTime.ToString() formats with the current culture, so the exported text depends
			// on the machine's regional settings.
			return Date.ToString();
		}
	}
}
