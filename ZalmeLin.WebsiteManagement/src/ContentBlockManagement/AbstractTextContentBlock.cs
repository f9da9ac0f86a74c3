/*
 * Base for blocks that carry a title and an HTML text. The block's name is derived, but only when
 * the block has a Parent: it is the title if set, otherwise the first three words of the text's
 * plain content, otherwise the base name. The Title setter always refreshes the name, while the
 * Text setter refreshes it only when the title is empty. DataToXml writes the title and the HTML
 * text, and the media hooks process media references inside the text.
 */
#region Using directives

using System;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.MediaLibraryService;

#endregion


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
    public abstract class AbstractTextContentBlock : ContentBlockWithAttachedImages
	{
		private string text;
		private string title;

		public AbstractTextContentBlock()
		{
			// Default text and title for a new block.
			text = "Page Section Text";
			title = "Page Section Title";
		}

		/// <summary>
		/// Get/Set Text
		/// </summary>
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
				
				// With a title set, the name does not depend on the text, so no refresh is needed.
				if (StringUtils.IsEmpty(Title))
				{
					RefreshName();
				}
			}
		}

		/// <summary>
		/// Get/Set Title
		/// </summary>
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
				RefreshName();
			}
		}

		protected override string GenerateName()
		{
			// Without a parent, the name always comes from the base class.
			if (this.Parent != null)
			{
				if (!StringUtils.IsEmpty(Title))
				{
					return title;				
				}

				string result = GetFirstWordsOfText(3);
				if (! StringUtils.IsEmpty(result))
				{
					return result;
				}
			}

			return base.GenerateName();
		}

		private string GetFirstWordsOfText(int amount)
		{
			if (StringUtils.IsEmpty(Text))
			{
				return string.Empty;
			}

			// The text is parsed as XHTML, and InnerText drops the markup, so "<p>Hello big world
			// again</p>" becomes "Hello big world again".
			System.Xml.XmlDocument doc = XmlUtils.CreateXHtml(Text);
			string content = doc.InnerText;

			// separate the text into words
			string[] words = content.Split(' ');

			// take as much words as asked
			string result = string.Empty;
			for (int i = 0; i < amount; i++)
			{
				// Text with fewer words than asked stops early; "Hello world" with amount 3 gives
				// "Hello world".
				if (i >= words.Length)
				{
					break;
				}
				result += words[i] + " ";
			}

			// Removes the space appended after the last word, turning "Hello big world " into
			// "Hello big world".
			return result.Trim();
		}

		public override System.Xml.XmlElement DataToXml(ICmsGeneratorContext context)
		{
			System.Xml.XmlElement structureProperties = base.DataToXml(context);

			structureProperties.AppendTextElement("title", this.Title);
			structureProperties.AppendHtml("text", this.Text, context);

			return structureProperties;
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

			// Runs after the base step, so the clone has its new id before its text's media usages
			// are duplicated.
			Text = DuplicateMediaUsages(Text);
		}

		protected override void PrepareManagedHtmlTextToEdit(ICmsGeneratorContext cmsGenerationContext)
		{
			base.PrepareManagedHtmlTextToEdit(cmsGenerationContext);

			Text = cmsGenerationContext.RefreshManagedHtmlValues(Text);
		}
	}
}
